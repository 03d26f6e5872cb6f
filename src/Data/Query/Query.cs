/*
 * Builds a search over one object type in a DataObjects.NET session from an order-by text and a
 * list of conditions, and hands execution, OQL text and parameter building and per-object
 * validation to Services.QueryService, passing the query itself. Setting ObjectType or OrderBy,
 * and adding a condition through AddCondition, raise QueryChanged. Copies made from a template get
 * new condition objects from QueryConditionFactory, which first lets a static CreateNew handler
 * supply a replacement and otherwise builds the standard class matching the template's interface.
 * While a search runs, OnBeforeExecute and OnAfterExecute bracket it, CancelExecute only marks a
 * cancel in between, and DoCancelCheck turns that mark into a SearchCancelledException.
 */
using DataObjects.NET;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Query
{
	[Serializable]
	public class Query : IQuery
	{
		/// <summary>
		/// Created in the private constructor with this query as its owner; readonly, so only the
		/// list's contents ever change.
		/// </summary>
		private readonly IQueryConditionList conditions;
		private TimeSpan cacheTimeout;
		/// <summary>
		/// Set only by CancelExecute while isSearching is true, and cleared by both OnBeforeExecute
		/// and OnAfterExecute, so a cancel applies only to the run in progress.
		/// </summary>
		private bool cancelled = false;
		/// <summary>
		/// Carried into the SearchCancelledException; it is not cleared on reset, but it is read
		/// only while cancelled is true.
		/// </summary>
		private string cancelMessage;
		private bool isSearching = false;
		private DataObjects.NET.ObjectModel.Type objectType;
		private string orderBy = null;
		private Session session;

		/// <summary>
		/// The value comes from the object's int hash code widened to long.
		/// </summary>
		public long ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.GetHashCode();
			}
		}

		/// <summary>
		/// Chains to the private constructor first, so the session and the condition list exist
		/// before the ObjectType setter raises QueryChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Query(Session session, DataObjects.NET.ObjectModel.Type type)
			: this(session)
		{
			this.ObjectType = type;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Query(Session session)
		{
			this.Session = session;

			conditions = new IQueryConditionList(this);
		}

		/// <summary>
		/// The CLR type is mapped to the session's model type through session.Types, so session
		/// must be non-null before any constructor body runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Query(Session session, System.Type type)
			: this(session, session.Types[type])
		{
		}

		/// <summary>
		/// The copy is bound to the template's own session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Query(IQuery template)
			: this(template.Session, template)
		{
		}

		/// <summary>
		/// ObjectType and OrderBy go through their setters and raise QueryChanged, but no handler
		/// can be attached yet while the constructor runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Query(Session session, IQuery template)
			: this(session)
		{
			this.ObjectType = template.ObjectType;
			this.OrderBy = template.OrderBy;
			this.CopyConditionsFrom(template);
		}

		/// <summary>
		/// Each template condition is rebuilt by QueryConditionFactory, so this query holds its own
		/// objects unless a CreateNew handler returns an existing one; unlike AddCondition, this
		/// method raises no QueryChanged itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyConditionsFrom(IQueryConditionOwner template)
		{
			foreach (IQueryCondition qc in template.Conditions)
				this.Conditions.Add(QueryConditionFactory.CreateQueryCondition(qc));
		}

		public DataObjects.NET.ObjectModel.Type ObjectType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return objectType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				objectType = value;
				OnQueryChanged(this, new QueryChangedArgs("ObjectType"));
			}
		}

		public string OrderBy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return orderBy; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				orderBy = value;
				OnQueryChanged(this, new QueryChangedArgs("OrderBy"));
			}
		}

		public TimeSpan CacheTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return cacheTimeout; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { cacheTimeout = value; }
		}

		/// <summary>
		/// Handlers attached here can overrule the service's verdict in Validates.
		/// </summary>
		public event EventHandler<ValidateObjectArgs> ValidateObject;

		/// <summary>
		/// Raised in this class only through OnValidateObjectOnExecuteSearch.
		/// </summary>
		public event EventHandler<ValidateObjectArgs> ValidateObjectOnExecuteSearch;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnValidateObjectOnExecuteSearch(ValidateObjectArgs args)
		{
			if (ValidateObjectOnExecuteSearch != null)
				ValidateObjectOnExecuteSearch(this, args);
		}

		/// <summary>
		/// Returns all Conditions which are visible (IQueryCondition.Hidden == false).
		/// </summary>
		public List<IQueryCondition> VisibleConditions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new list on every call, so adding to or removing from it leaves Conditions
				// unchanged.
				List<IQueryCondition> result = new List<IQueryCondition>();
				foreach (IQueryCondition qc in Conditions)
					if (!qc.Hidden)
						result.Add(qc);
				return result;
			}
		}

		/// <summary>
		/// T must be exactly one of the three interfaces the factory checks; any other T yields
		/// null unless a CreateNew handler supplies one. For example,
		/// AddCondition&lt;IQueryFieldCondition&gt;("Name", Operator.Equal, "x") builds a
		/// three-argument QueryFieldCondition. The condition is added before QueryChanged fires, so
		/// handlers already find it in Conditions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T AddCondition<T>(params object[] conditionParameters) where T : class, IQueryCondition
		{
			T c = QueryConditionFactory.CreateQueryCondition<T>(conditionParameters);
			Conditions.Add(c);
			OnQueryChanged(this, new QueryChangedArgs(c));
			return c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IQueryCondition GetConditionByKey(string key)
		{
			// Each item is cast to QueryCondition; the first one with a matching key wins, and
			// null comes back when none matches.
			foreach (QueryCondition c in this.Conditions)
				if (c.Key == key)
					return c;
			return null;
		}

		/// <summary>
		/// The OQL helpers call static QueryService members, while Execute resolves a service
		/// instance from the session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetOQLString(string filter, IQueryCondition singleCondition)
		{
			return Services.QueryService.GetOQLString(this, filter, singleCondition);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetOQLString(string filter)
		{
			return Services.QueryService.GetOQLString(this, filter);
		}

		public IQueryConditionList Conditions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return conditions; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataObjects.NET.QueryResult Execute()
		{
			return Session.GetService<Services.QueryService>().ExecuteSearch(this);
		}

		/// <summary>
		/// Pages the search from startIndex for count items; resultCount is set by the service, and
		/// approxResultCount is passed through for it to use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataObjects.NET.QueryResult Execute(int startIndex, int count, bool approxResultCount, out int resultCount)
		{
			return Session.GetService<Services.QueryService>().ExecuteSearch(this, startIndex, count, approxResultCount, out resultCount);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<QueryParameter> GetOQLParameters(IQueryCondition singleCondition)
		{
			return Services.QueryService.GetOQLParameters(this, singleCondition);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<QueryParameter> GetOQLParameters()
		{
			return Services.QueryService.GetOQLParameters(this);
		}

		/// <summary>
		/// With handlers attached, the service's verdict seeds args.IsValid and each handler may
		/// change it; the value left after the last handler is returned. Without handlers the
		/// service's verdict is returned directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Validates(DataObject o)
		{
			if (ValidateObject != null)
			{
				ValidateObjectArgs args = new ValidateObjectArgs(o, Services.QueryService.Validate(this, o));
				ValidateObject(this, args);
				return args.IsValid;
			}
			else
				return Services.QueryService.Validate(this, o);
		}

		public Session Session
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return session; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { session = value; }
		}

		/// <summary>
		/// Sets the IsSearching flag to true until either Query.OnAfterExecute is called or until an exception it thrown
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnBeforeExecute()
		{
			// Clearing cancelled first means a cancel only affects the run that starts here.
			cancelled = false;
			isSearching = true;
		}

		/// <summary>
		/// Clears both flags whether the run succeeded or failed, so CancelExecute does nothing
		/// until the next OnBeforeExecute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnAfterExecute(Exception exception)
		{
			cancelled = false;
			isSearching = false;
		}

		/// <summary>
		/// Throws a SearchCancelledException if Query.Execute was cancelled with Query.CancelExecute
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoCancelCheck()
		{
			if (cancelled == true)
			{
				throw new Exceptions.SearchCancelledException(cancelMessage);
			}
		}

		/// <summary>
		/// Ignored while no search is running; a second call during the same run replaces the
		/// earlier message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CancelExecute(string message)
		{
			if (isSearching)
			{
				cancelled = true;
				cancelMessage = message;
			}
		}

		public event EventHandler<QueryChangedArgs> QueryChanged;

		/// <summary>
		/// The sender is forwarded as given, not replaced by this query, so callers choose which
		/// object reports the change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnQueryChanged(object sender, QueryChangedArgs args)
		{
			if (this.QueryChanged != null)
				this.QueryChanged(sender, args);
		}

		/// <summary>
		/// Gives, for example, "Person query" when the short name is Person.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			if (ObjectType == null)
				return base.ToString();
			else
				return ObjectType.ShortName + " query";
		}
	}

	/// <summary>
	/// Carries a property name, a condition, or both; whichever the chosen constructor leaves unset
	/// stays null. AddCondition sends only the condition, so ChangedProperty is null, while the
	/// ObjectType setter sends only "ObjectType".
	/// </summary>
	public class QueryChangedArgs : EventArgs
	{
		private readonly IQueryCondition changedCondition;
		private readonly string changedProperty;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryChangedArgs(string changedProperty)
			: base()
		{
			this.changedProperty = changedProperty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryChangedArgs(IQueryCondition changedCondition)
			: base()
		{
			this.changedCondition = changedCondition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryChangedArgs(IQueryCondition changedCondition, string changedProperty)
			: base()
		{
			this.changedCondition = changedCondition;
			this.changedProperty = changedProperty;
		}

		/// <summary>
		/// Returns the created condition (easier than retrieving it from Query.Conditions[Query.Conditions.Count - 1])
		/// </summary>
		public IQueryCondition ChangedCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return changedCondition; }
		}

		/// <summary>
		/// IQueryCondition changed (e.g. Operator, Field or Value).
		/// </summary>
		public string ChangedProperty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return changedProperty; }
		}
	}

	/// <summary>
	/// Both overloads give CreateNew handlers the first chance and fall back to the standard
	/// condition classes.
	/// </summary>
	public class QueryConditionFactory
	{
		/// <summary>
		/// Static, so one handler list serves every query in the process; handlers receive a null
		/// sender.
		/// </summary>
		public static event EventHandler<QueryConditionFactoryEventArgs> CreateNew;

		/// <summary>
		/// The interface checks run in the order field, OQL, group, so a template implementing more
		/// than one is copied as the first match; with no match and no handler result, null is
		/// returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IQueryCondition CreateQueryCondition(IQueryCondition template)
		{
			//try the firing event to see if the target is interested in replaceing the Factory
			if (CreateNew != null)
			{
				QueryConditionFactoryEventArgs e = new QueryConditionFactoryEventArgs(template);
				CreateNew(null, e);
				if (e.NewCondition != null)
					return e.NewCondition;
			}

			//else use standard implementation
			if (template is IQueryFieldCondition)
				return new QueryFieldCondition(template as IQueryFieldCondition);
			if (template is IQueryOQLCondition)
				return new QueryOQLCondition(template as IQueryOQLCondition);
			if (template is IQueryConditionGroup)
				return new QueryConditionGroup(template as IQueryConditionGroup);
			return null;
		}

		/// <summary>
		/// A handler's result is used only when it is a T; otherwise the standard branches run. For
		/// field conditions, 1 parameter copies a template, 2 give field and operator, and 3 add a
		/// value; any other count falls through to null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T CreateQueryCondition<T>(params object[] conditionParameters) where T : class, IQueryCondition
		{
			// System.Type of the requested interface, compared by equality, so a concrete class as
			// T matches no branch.
			Type t = typeof(T);

			//try the firing event to see if the target is interested in replaceing the Factory
			if (CreateNew != null)
			{
				QueryConditionFactoryEventArgs e = new QueryConditionFactoryEventArgs(t, conditionParameters);
				CreateNew(null, e);
				if (e.NewCondition is T)
					return e.NewCondition as T;
			}

			//else use standard implementation
			if (t == typeof(IQueryFieldCondition))
			{
				if (conditionParameters.Length == 1)
					return new QueryFieldCondition((IQueryFieldCondition)conditionParameters[0]) as T;
				else if (conditionParameters.Length == 2)
					return new QueryFieldCondition((string)conditionParameters[0], (Operator)conditionParameters[1]) as T;
				else if (conditionParameters.Length == 3)
					return new QueryFieldCondition((string)conditionParameters[0], (Operator)conditionParameters[1], conditionParameters[2]) as T;
			}
			else if (t == typeof(IQueryOQLCondition))
			{
				// The first parameter is read without a length check, so an empty parameter array
				// throws IndexOutOfRangeException; a string builds from OQL text, and anything
				// else is cast to a template to copy.
				if (conditionParameters[0] is string)
					return new QueryOQLCondition((string)conditionParameters[0]) as T;
				else
					return new QueryOQLCondition((IQueryOQLCondition)conditionParameters[0]) as T;
			}
			else if (t == typeof(IQueryConditionGroup))
			{
				// One parameter gives only the group mode; otherwise the second parameter is cast
				// to the conditions to include.
				if (conditionParameters.Length == 1)
					return new QueryConditionGroup((QueryConditionGroupMode)conditionParameters[0]) as T;
				else
					return new QueryConditionGroup((QueryConditionGroupMode)conditionParameters[0], (IEnumerable<IQueryCondition>)conditionParameters[1]) as T;
			}
			return null;
		}
	}

	/// <summary>
	/// Filled in one of two shapes: Template for copy requests, or Type and Parameters for generic
	/// creation. NewCondition is the only member a handler writes.
	/// </summary>
	public class QueryConditionFactoryEventArgs : EventArgs
	{
		private readonly object[] parameters;
		private readonly IQueryCondition template;
		private readonly Type type;
		private IQueryCondition result;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryConditionFactoryEventArgs(IQueryCondition template)
			: base()
		{
			this.template = template;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryConditionFactoryEventArgs(Type type, object[] parameters)
			: base()
		{
			this.type = type;
			this.parameters = parameters;
		}

		public IQueryCondition Template
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return template; }
		}

		public Type Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return type; }
		}

		public object[] Parameters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return parameters; }
		}

		public IQueryCondition NewCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return result; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { result = value; }
		}
	}
}
