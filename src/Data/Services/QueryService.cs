using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Query;
using DataObjects.NET.ObjectModel;
using System.Text.RegularExpressions;
using Alrato.Data.Entities;
using DataObjects.NET.Security;
using QueryCondition = Alrato.Data.Entities.QueryCondition;
using IQueryConditionOwner = Alrato.Data.Entities.IQueryConditionOwner;
using QueryFieldCondition = Alrato.Data.Entities.QueryFieldCondition;
using QueryOQLCondition = Alrato.Data.Entities.QueryOQLCondition;
using QueryConditionGroup = Alrato.Data.Entities.QueryConditionGroup;

namespace Alrato.Data.Services
{
	/// <summary>
	/// Data service for queries
	/// </summary>
	public abstract class QueryService : DataService
	{
		#region Public Methods

		#region ExecuteSearch
		#region ExecuteSearch(query) +2
		
		/// <summary>
		/// Executes a query
		/// </summary>
		/// <param name="query">The query that holds the conditions</param>
		/// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		[Transactional(TransactionMode.TransactionRequired)]
		public virtual QueryResult ExecuteSearch(IQuery query)
		{
            int resultCount;
			return this.ExecuteSearch(query, null, null, 0, -1, false, out resultCount, null);
		}

		/// <summary>
		/// Executes a query
		/// </summary>
		/// <param name="query">The query that holds the conditions</param>
		/// <param name="queryResultChanged">A callback for live results</param>
		/// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		[Transactional(TransactionMode.TransactionRequired)]
		public virtual QueryResult ExecuteSearch(IQuery query, QueryResultChangedDelegate queryResultChanged)
		{
            int resultCount;
            return this.ExecuteSearch(query, null, null, 0, -1, false, out resultCount, queryResultChanged);
		}

		#endregion
		#region ExecuteSearch(query, startIndex, count, approxResultCount, resultCount) +1

		/// <summary>
		/// Executes a query
		/// </summary>
		/// <param name="query">The query that holds the conditions</param>
		/// <param name="startIndex">Zero-based index of the first object to return</param>
		/// <param name="count">How many objects to return</param>
		/// <param name="approxResultCount">Specifies wether the result count should be exact</param>
		/// <param name="resultCount">The count of objects meeting the query conditions</param>
		/// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		[Transactional(TransactionMode.TransactionRequired)]
		public virtual QueryResult ExecuteSearch(IQuery query, int startIndex, int count, bool approxResultCount, out int resultCount)
		{
			return this.ExecuteSearch(query, null, null, startIndex, count, approxResultCount, out resultCount, null);
		}

		#endregion
		#region ExecuteSearch(query, filter) +1

		/// <summary>
		/// Executes a query
		/// </summary>
		/// <param name="query">The query that holds the conditions</param>
		/// <param name="filter">Overrides the filter query from query</param>
		/// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		[Transactional(TransactionMode.TransactionRequired)]
		public virtual QueryResult ExecuteSearch(IQuery query, string filter)
		{
            int resultCount;
			return this.ExecuteSearch(query, filter, null, 0, -1, false, out resultCount, null);
		}

		#endregion
		#region ExecuteSearch(query, singleCondition) +2

		/// <summary>
		/// Executes a query
		/// </summary>
		/// <param name="query">The query that holds the conditions</param>
		/// <param name="singleCondition">A condition to execute if the query shouldn't execute all conditions</param>
		/// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		[Transactional(TransactionMode.TransactionRequired)]
        public virtual QueryResult ExecuteSearch(IQuery query, IQueryCondition singleCondition)
		{
            int resultCount;
			return this.ExecuteSearch(query, null, singleCondition, 0, -1, false, out resultCount, null);
		}

		/// <summary>
		/// Executes a query
		/// </summary>
        /// <param name="query">The query to execute</param>
        /// <param name="filter">Overrides the filter query from query</param>
        /// <param name="singleCondition">A condition to execute if the query shouldn't execute all conditions</param>
        /// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		[Transactional(TransactionMode.TransactionRequired)]
        public virtual QueryResult ExecuteSearch(IQuery query, string filter, IQueryCondition singleCondition)
		{
            int resultCount;
            return this.ExecuteSearch(query, filter, singleCondition, 0, -1, false, out resultCount, null);
		}

		#endregion
		#region ExecuteSearch(query, filter, singleCondition, startIndex, count, approxResultCount, resultCount, queryResultChanged) +0

		/// <summary>
		/// Executes a query
		/// </summary>
        /// <param name="query">The query that holds the conditions</param>
        /// <param name="filter">Overrides the filter query from query</param>
        /// <param name="singleCondition">A condition to execute if the query shouldn't execute all conditions</param>
		/// <param name="startIndex">Zero-based index of the first object to return</param>
		/// <param name="count">How many objects to return</param>
		/// <param name="approxResultCount">Specifies wether the result count should be exact</param>
		/// <param name="resultCount">The count of objects meeting the query conditions</param>
		/// <param name="queryResultChanged">A callback used for live results</param>
		/// <returns>A query result as <see cref="DataObjects.QueryResult"/></returns>
		public virtual QueryResult ExecuteSearch(IQuery query, string filter, IQueryCondition singleCondition, int startIndex, int count, bool approxResultCount, out int resultCount, QueryResultChangedDelegate queryResultChanged)
		{
			resultCount = 0;
            Exception exception = null;
			try
			{
                // This line is only for IQuery compatibility. We have to check for IQuery because the Context has no business interface and therefor cannot set it.
                if (query is Alrato.Data.Query.Query) ((Alrato.Data.Query.Query)query).Session = this.Session;
				query.OnBeforeExecute();
				if (query.ObjectType == null) return new QueryResult(this.Session);

				// Create the OQL Query with its conditions and parameters
				DataObjects.NET.Query oqlQuery = this.Session.CreateQuery(query.GetOQLString(filter, singleCondition));
				foreach (QueryParameter queryParam in query.GetOQLParameters(singleCondition))
					oqlQuery.Parameters.Add(queryParam);

				// Execute the OQL Query
				int commandTimeout = this.Session.CommandTimeout;
				QueryResult result;
				try
				{
					try { this.Session.CommandTimeout = 120; }
					catch { }
					
                    if (query.CacheTimeout != TimeSpan.Zero)
                        result = new CacheableQuery(oqlQuery, query.CacheTimeout).Execute();
                    else
                        result = oqlQuery.Execute(null,
                        QueryOptions.EnableQueryCachingGlobally);
				}
				finally
				{
					this.Session.CommandTimeout = commandTimeout;
					query.DoCancelCheck();
				}
				query.DoCancelCheck();

				// Pre-Filter all conditions that don't support OQL and can't be skipped
                if (singleCondition == null)
                {
                    foreach (IQueryCondition conditionTemplate in query.Conditions)
                        conditionTemplate.Initialize(result);
                }
                else
                {
                    singleCondition.Initialize(result);
                }
				List<IQueryCondition> notSkipCachedConditions = new List<IQueryCondition>();
				foreach (IQueryCondition condition in query.Conditions)
					if (!condition.Disabled && condition.NeedsValidation)
						notSkipCachedConditions.Add(condition);
				bool singleNSC = (singleCondition != null) ? singleCondition.NeedsValidation : false;
				QueryResult finalResult = new QueryResult(this.Session);

				// Iterate all query results and validate all conditions
				foreach (DataObject dataObject in result)
				{
					if (approxResultCount && count > -1 && startIndex + count == finalResult.Count)
					{
						resultCount += result.Count - result.IndexOf(dataObject);
						break;
					}
					query.DoCancelCheck();
					if (dataObject.IsAllowed(DataObjects.NET.Security.Permissions.ReadPermission.Value))
					{
						bool isValid = true;
                        if (singleCondition == null)
                        {
                            foreach (IQueryCondition condition in notSkipCachedConditions)
                            {
                                if (!condition.Validates(dataObject))
                                {
                                    isValid = false;
                                    break;
                                }
                            }
                        }
                        else if (singleNSC)
                        {
                            isValid = singleCondition.Validates(dataObject);
                        }
						ValidateObjectArgs e = new ValidateObjectArgs(dataObject, isValid);
						query.OnValidateObjectOnExecuteSearch(e);
						isValid = e.IsValid;
						if (isValid)
						{
							resultCount++;
							finalResult.Add(dataObject);
							if (queryResultChanged != null) queryResultChanged(finalResult, dataObject);
						}
					}
				}
				for (int index = 0; index < startIndex && finalResult.Count > 0; index++)
					finalResult.RemoveAt(0);
				if (count > -1)
					while (finalResult.Count > count)
						finalResult.RemoveAt(count);
				return finalResult;
			}
			catch (Exception e)
			{
				exception = e;
				throw;
			}
			finally
			{
				query.OnAfterExecute(exception);
			}
		}

		#endregion
		#endregion
		#region GetOQLString +2

		/// <summary>
		/// Generates the OQL query string for the given query object
		/// </summary>
		/// <param name="query">The query</param>
		/// <param name="filter">Overrides the filter query from query</param>
		/// <returns>A valid OQL query string</returns>
		public static string GetOQLString(IQuery query, string filter)
		{
			return GetOQLString(query, filter, null);
		}

		/// <summary>
		/// Generates the OQL query string for the given query object
		/// </summary>
		/// <param name="query">The query</param>
		/// <param name="filter">Overrides the filter query from query</param>
		/// <param name="singleCondition">A condition to execute if the query shouldn't execute all conditions</param>
		/// <returns>A valid OQL query string</returns>
		public static string GetOQLString(IQuery query, string filter, IQueryCondition singleCondition)
		{
			string oql = "Select distinct " + query.ObjectType.Name + " as $query_object";
			bool bFirst = true;
			if (!string.IsNullOrEmpty(filter))
			{
				oql = oql + " Where (" + filter + ")";
				bFirst = false;
			}
			if (singleCondition != null)
			{
				AddConditionToOql(ref oql, ref bFirst, singleCondition);
			}
            else
            {
                if (query is Entities.Query) ((Entities.Query)query).Conditions.Preload();
                foreach (IQueryCondition con in query.Conditions)
                    if (!con.Disabled)
                        AddConditionToOql(ref oql, ref bFirst, con);
            }
			if (!String.IsNullOrEmpty(query.OrderBy))
				oql = oql + " Order By " + query.OrderBy;
			return oql;
		}

		private static void AddConditionToOql(ref string oql, ref bool bFirst, IQueryCondition con)
		{
			if (con.SupportsOQL)
			{
				if (bFirst)
				{
					oql = oql + " Where";
					bFirst = false;
				}
				else
				{
					oql = oql + " And";
				}
				if (con.Reverse)
					oql = oql + " not";
				oql = oql + " (" + con.OQLString + ")";
			}
		}

		#endregion
		#region GetOQLParameters +2

		/// <summary>
		/// Retrieves the OQL Paramters for the given query
		/// </summary>
		/// <param name="query">The query to retrieve the parameters for</param>
		/// <param name="singleCondition">A condition to execute if the query shouldn't execute all conditions</param>
		/// <returns>A list of OQL Paramters for the query object command parameters</returns>
		public static List<QueryParameter> GetOQLParameters(IQuery query, IQueryCondition singleCondition)
		{
			if (singleCondition == null) return GetOQLParameters(query);
			return singleCondition.OQLParameters;
		}

		/// <summary>
		/// Retrieves the OQL Paramters for the given query
		/// </summary>
		/// <param name="query">The query to retrieve the parameters for</param>
		/// <returns>A list of OQL Paramters for the query object command parameters</returns>
		public static List<QueryParameter> GetOQLParameters(IQuery query)
		{
			List<QueryParameter> parameters = new List<QueryParameter>();
			if (query is Entities.Query) ((Entities.Query)query).Conditions.Preload();
			foreach (IQueryCondition con in query.Conditions)
				if (!con.Disabled && con.SupportsOQL)
					parameters.AddRange(con.OQLParameters);
			return parameters;
		}

		#endregion
		#region Validate(query, o)

		/// <summary>
		/// Validates the query instance created in this context against the specified object
		/// </summary>
		/// <returns><b>true</b> if the object validates with the query's filters, else <b>false</b></returns>
		public static bool Validate(IQuery query, DataObject o)
		{
			if ((o.Type != query.ObjectType && !o.Type.IsDescendantOf(query.ObjectType)) || !o.IsAllowed(DataObjects.NET.Security.Permissions.ReadPermission.Value)) return false;
			foreach (IQueryCondition condition in query.Conditions)
			{
				if (!condition.Disabled && !condition.Validates(o))
					return false;
			}
			return true;
		}

		#endregion
		#region CreateNew

		/// <summary>
		/// Raised when a new query condition needs to be created. Set <see cref="DataObjects.QueryService.QueryConditionFactoryEventArgs">QueryConditionFactoryEventArgs.NewCondition</see> to a valid <see cref="QueryCondition"/> object to tell the <see cref="QueryService"/> to skip its own creation logic.
		/// </summary>
        public static event EventHandler<QueryConditionFactoryEventArgs> CreateNew;

		/// <summary>
		/// Creates a new <see cref="Alrato.Data.Query.IQueryCondition">query condition</see>
		/// </summary>
		/// <param name="owner">Query condition owner</param>
		/// <param name="template">A query condition used as a template to create the new condition</param>
		/// <returns>A new condition equal to the template in the current context</returns>
		public virtual QueryCondition CreateQueryCondition(IQueryConditionOwner owner, IQueryCondition template)
		{
			if (CreateNew != null)
			{
				QueryConditionFactoryEventArgs e = new QueryConditionFactoryEventArgs(this.Session, owner, template);
                CreateNew(null, e);
				if (e.NewCondition != null)
				{
					return e.NewCondition;
				}
			}
            if (template is IQueryFieldCondition) return this.Session.CreateObject<QueryFieldCondition>(owner, template);
            if (template is IQueryOQLCondition) return this.Session.CreateObject<QueryOQLCondition>(owner, template);
            if (template is IQueryConditionGroup) return this.Session.CreateObject<QueryConditionGroup>(owner, template);
			return null;
		}

        /// <summary>
        /// Creates a new <see cref="Alrato.Data.Query.IQueryCondition">query condition</see>
        /// </summary>
        /// <param name="owner">Query condition owner</param>
        /// <param name="conditionParameters">Any additional constructor parameters</param>
        /// <returns>A new condition equal to the template in the current context</returns>
        [Transactional(TransactionMode.TransactionRequired)]
        public virtual T CreateQueryCondition<T>(Entities.IQueryConditionOwner owner, params object[] conditionParameters) where T : class, IQueryCondition
        {
            TransactionController controller = this.Session.CreateTransactionController(TransactionMode.NewTransactionRequired);
            Exception exception = null;
            try
            {
                object[] parameters = new object[conditionParameters.Length + 1];
                parameters[0] = owner;
                conditionParameters.CopyTo(parameters, 1);

                System.Type type = typeof(T);
                if (CreateNew != null)
                {
                    QueryConditionFactoryEventArgs e = new QueryConditionFactoryEventArgs(this.Session, type, parameters);
                    CreateNew(null, e);
                    if (e.NewCondition is T)
                        return e.NewCondition as T;
                }
                if (type == typeof(IQueryFieldCondition)) return this.Session.CreateObject<QueryFieldCondition>(parameters) as T;
                if (type == typeof(IQueryOQLCondition)) return this.Session.CreateObject<QueryOQLCondition>(parameters) as T;
                if (type == typeof(IQueryConditionGroup)) return this.Session.CreateObject<QueryConditionGroup>(parameters) as T;
                return null;
            }
            catch (Exception e)
            {
                exception = e;
                throw;
            }
            finally
            {
                controller.CommitOrRollback(exception);
            }
        }

		#endregion
		#region GetOQLOperator

		/// <summary>
		/// Translates an <see cref="Operator"/> to a OQL statement
		/// </summary>
		/// <param name="op">The Operator</param>
		/// <returns>An OQL statement fragment</returns>
		public static string GetOQLOperator(Operator op)
		{
			if(op == Operator.Equal)
				return "=";
			else if(op == Operator.NotEqual)
				return "<>";
			else if(op == Operator.Like || op == Operator.Contains)
				return " LIKE ";
			else if(op == Operator.GreaterThan)
				return ">";
			else if(op == Operator.GreaterThanOrEqual)
				return ">=";
			else if(op == Operator.LessThan)
				return "<";
			else if(op == Operator.LessThanOrEqual)
				return "<=";
			return null;
		}

		#endregion
		#region ValidateValues

		/// <summary>
		/// Validates comparison result of two objects against a given operator
		/// </summary>
		/// <param name="objValue">First object</param>
		/// <param name="queryValue">Second object</param>
		/// <param name="op">Validation operator</param>
		public static bool ValidateValues(object objValue, object queryValue, Operator op)
		{
			if (objValue == null || queryValue == null)
			{
				if (op == Operator.Equal || op == Operator.GreaterThanOrEqual || op == Operator.LessThanOrEqual || op == Operator.GreaterThanOrEqual || op == Operator.LessThanOrEqual)
					return (objValue == queryValue);
				if (op == Operator.NotEqual)
					return (objValue != queryValue);
				return false;
			}
			if (objValue is long && queryValue is DataObject)
				queryValue = ((DataObject)queryValue).ID;
			if (objValue.GetType() != queryValue.GetType())
				queryValue = TypedData.ConvertValue(queryValue, objValue.GetType());
			
			if (objValue is string && queryValue is string)
			{
				objValue = ((string)objValue).ToLower();
				queryValue = ((string)queryValue).ToLower();
				if (op == Operator.Contains)
					return ((string)objValue).Contains((string)queryValue);
			}
			if (op == Operator.Equal || op == Operator.NotEqual)
			{
				if (objValue is byte[])
				{
					bool result = (queryValue is byte[] && ((byte[])objValue).Length == ((byte[])queryValue).Length);
					if (result) result = System.Linq.Enumerable.SequenceEqual((byte[])objValue, (byte[])queryValue);
					return result ^ (op == Operator.NotEqual);
				}
				return objValue.Equals(queryValue) ^ (op == Operator.NotEqual);
			}
			else if (op == Operator.RegExp)
			{
				Match m = Regex.Match(objValue.ToString(), queryValue.ToString());
				return (m.Success);
			}
			else if (objValue is IComparable && objValue.GetType() == queryValue.GetType())
			{
				switch (op)
				{
					case Operator.LessThan:
						return ((IComparable)objValue).CompareTo(queryValue) < 0;
					case Operator.LessThanOrEqual:
						return ((IComparable)objValue).CompareTo(queryValue) < 0 || object.Equals(queryValue, objValue);
					case Operator.GreaterThanOrEqual:
						return ((IComparable)objValue).CompareTo(queryValue) > 0 || object.Equals(queryValue, objValue);
					case Operator.GreaterThan:
						return ((IComparable)objValue).CompareTo(queryValue) > 0;
				}
			}
			return false;
		}

		#endregion
		#region GetValidOperators

		/// <summary>
		/// Gets a list of Operators that are valid for a given data type
		/// </summary>
		/// <param name="dataType">Data Type</param>
		/// <returns>List of valid Operators</returns>
		public static List<Operator> GetValidOperators(TypedDataType dataType)
		{
			List<Operator> result = new List<Operator>();
			result.Add(Operator.Equal);
			result.Add(Operator.NotEqual);

			switch (dataType)
			{
				case TypedDataType.String:
					result.Add(Operator.LessThan);
					result.Add(Operator.LessThanOrEqual);
					result.Add(Operator.GreaterThanOrEqual);
					result.Add(Operator.GreaterThan);
					result.Add(Operator.Like);
					result.Add(Operator.RegExp);
					result.Add(Operator.Contains);
					break;
				case TypedDataType.DateTime:
				case TypedDataType.Integer:
				case TypedDataType.Decimal:
					result.Add(Operator.LessThan);
					result.Add(Operator.LessThanOrEqual);
					result.Add(Operator.GreaterThanOrEqual);
					result.Add(Operator.GreaterThan);
					break;
			}

			return result;
		}

		#endregion
		#region GetQueryableFields

		public virtual List<Field> GetQueryableFields(DataObjects.NET.ObjectModel.Type objectType)
		{
			if (objectType == null) throw new ArgumentNullException("objectType");
			List<Field> filterFields = new List<Field>();
			foreach (Field field in objectType.Fields)
				if (field.GetAttribute(typeof(QueryableAttribute)) != null)
					filterFields.Add(field);
			if (objectType.SourceType == typeof(DataObjects.NET.Security.Principal) || objectType.SourceType.IsSubclassOf(typeof(DataObjects.NET.Security.Principal)))
				filterFields.Add(objectType.Fields["Name"]);
			return filterFields;
		}

		#endregion

		#endregion
		#region QueryResultChangedDelegate

		public delegate void QueryResultChangedDelegate(QueryResult queryResult, DataObject addedObject);

		#endregion
	}

	/// <summary>
	/// <see cref="System.EventArgs"/> used for 
	/// the <see cref="DataObjects.QueryService.CreateQueryCondition(IQueryConditionOwner, Alrato.Data.Query.IQueryCondition)">QueryService.CreateQueryCondition</see> method
	/// </summary>
	public class QueryConditionFactoryEventArgs : EventArgs
	{
		private readonly IQueryConditionOwner owner;
		private readonly object[] parameters;
		private readonly DataObjects.NET.Session session;
		private readonly IQueryCondition template;
		private readonly System.Type type;
        private QueryCondition newCondition;

		#region Constructor(session, owner, template)
		
		/// <summary>
		/// Creates a new instance of this class and fills it with data
		/// </summary>
		/// <param name="session">Session of the event</param>
		/// <param name="owner">The query condition owner for the new condition</param>
		/// <param name="template">The template for the new query condition</param>
        public QueryConditionFactoryEventArgs(DataObjects.NET.Session session, IQueryConditionOwner owner, IQueryCondition template)
		{
			this.owner = owner;
			this.session = session;
			this.template = template;
		}
		
		#endregion
		#region Constructor(session, type, parameters) +1
		
		/// <summary>
		/// Creates a new instance of this class and fills it with data
		/// </summary>
		/// <param name="session">Session of the event</param>
		/// <param name="parameters">The constructor parameters used to create the new condition</param>
		/// <param name="type">The type of the new condition</param>
		public QueryConditionFactoryEventArgs(DataObjects.NET.Session session, System.Type type, object[] parameters)
		{
			this.session = session;
			this.type = type;
			this.parameters = parameters;
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets the owner of the query condition to create from <see cref="DataObjects.QueryService.CreateQueryCondition(IQueryConditionOwner, Alrato.Data.Query.IQueryCondition)">QueryService.CreateQueryCondition(IQueryConditionOwner, Alrato.Data.Query.IQueryCondition)</see>
		/// </summary>
		public IQueryConditionOwner Owner { get { return owner; } }

		/// <summary>
		/// Gets the <see cref="DataObjects.QueryService">DataService</see> session
		/// </summary>
		public DataObjects.NET.Session Session { get { return session; } }

		/// <summary>
		/// Gets the template query condition from <see cref="DataObjects.QueryService.CreateQueryCondition(IQueryConditionOwner, Alrato.Data.Query.IQueryCondition)">QueryService.CreateQueryCondition(IQueryConditionOwner, Alrato.Data.Query.IQueryCondition)</see>
		/// </summary>
		public IQueryCondition Template { get { return template; } }

		/// <summary>
		/// Gets the type of the query condition to create from <see cref="DataObjects.QueryService.CreateQueryCondition{T}(IQueryConditionOwner, object[])">DataServices.CreateQueryCondition&lt;T&gt;(IQueryConditionOwner, object[])</see>
		/// </summary>
		public System.Type Type { get { return type; } }

		/// <summary>
		/// Gets the additional constructor parameters from <see cref="DataObjects.QueryService.CreateQueryCondition{T}(IQueryConditionOwner, object[])">DataServices.CreateQueryCondition&lt;T&gt;(IQueryConditionOwner, object[])</see>
		/// </summary>
		public object[] Parameters { get { return parameters; } }

		/// <summary>
		/// The newly created query condition
		/// </summary>
        public QueryCondition NewCondition
		{
			get { return newCondition; }
			set { newCondition = value; }
		}

		#endregion
	}
}
