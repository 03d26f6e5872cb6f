using System;
using System.Collections;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;
using Alrato.Data.Services;
using Alrato.Data.Query;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Alrato.Data.Entities {
	/// <summary>
	/// Marks a property with the field names to order by; the names are kept in the order they are
	/// passed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class OrderByFieldsAttribute : Attribute {
		private readonly StringCollection fields;

		[MethodImpl (MethodImplOptions.NoInlining)]
		public OrderByFieldsAttribute(params string[] fields) {
			this.fields = new StringCollection();
			// A call with no arguments yields an empty collection, since params then passes an
			// empty array.
			this.fields.AddRange(fields);
		}

		/// <summary>
		/// The same mutable collection is returned each time, so callers that change it change the
		/// attribute's list.
		/// </summary>
		public StringCollection Fields {
			[MethodImpl (MethodImplOptions.NoInlining)]
			get { return fields; }
		}
	}

}
namespace Alrato.Data.Entities 
{
	// QueryCondition class
	[Abstract]
	[NotVersionized]
    public abstract class QueryCondition : DataObject , Alrato.Data.Query.IQueryCondition
	{
		#region Properties

		
		/// <summary>
		/// Gets or sets <see cref="Owner"/> property value.
		/// </summary>
		[Nullable(false)]
		public abstract IQueryConditionOwner Owner { get; set; }

		/// <summary>
		/// Gets or sets <see cref="Operator"/> property value.
		/// </summary>
		public abstract Alrato.Data.Query.Operator Operator { get; set; }

		/// <summary>
		/// Gets or sets <see cref="Reverse"/> property value.
		/// </summary>
		public abstract bool Reverse { get; set; }

		/// <summary>
		/// Gets or sets <see cref="Hidden"/> property value.
		/// </summary>
		public abstract bool Hidden { get; set; }

		/// <summary>
		/// Gets or sets <see cref="Disabled"/> property value.
		/// </summary>
		public abstract bool Disabled { get; set; }

		/// <summary>
		/// Gets or sets <see cref="Key"/> property value.
		/// </summary>
		[Length(50)]
		public abstract string Key { get; set; }		
	
		/// <summary>
		/// Gets or sets <see cref="Value"/> property value.
		/// </summary>
		[NotPersistent]
		public abstract object Value { get; set; }
		
		/// <summary>
		/// Gets <see cref="FieldName"/> property value.
		/// </summary>
		[NotPersistent]
		public abstract string FieldName { get; }

		[NotPersistent]
		public abstract string OQLString { get; }

		[NotPersistent]
		public abstract List<QueryParameter> OQLParameters { get; }

		[NotPersistent]
		public abstract List<Alrato.Data.Query.Operator> SupportedOperators { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Checks the provided instance against the condition.
		/// </summary>
		/// <param name="o">The instance to test against.</param>
		public abstract bool Validates(DataObject o);

        #region IQueryCondition Members

        /// <summary>
        /// The interface setter casts, so assigning an owner that is not an entity
        /// IQueryConditionOwner throws InvalidCastException.
        /// </summary>
        Alrato.Data.Query.IQueryConditionOwner IQueryCondition.Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Owner;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Owner = (IQueryConditionOwner)value;
            }
        }

        /// <summary>
        /// The field query to which this condition is an indirect child of.
        /// </summary>
        [NotPersistent]
        public virtual Alrato.Data.Query.IQuery Query
        {
            // Walks up through nested condition owners until one is an IQuery; returns null if the
            // chain ends or reaches an owner that is neither a query nor a condition.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Alrato.Data.Query.IQueryConditionOwner owner = this.Owner;
                while (owner != null)
                {
                    if (owner is Alrato.Data.Query.IQuery)
                        return (Alrato.Data.Query.IQuery)owner;
                    if (owner is Alrato.Data.Query.IQueryCondition)
                        owner = ((Alrato.Data.Query.IQueryCondition)owner).Owner;
                    else
                        break;
                }
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether this query condition supports OQL.
        /// </summary>
        /// <value>
        /// 	<c>true</c>Supports OQL.; <c>false</c> otherwise.
        /// </value>
        [NotPersistent]
        public virtual bool SupportsOQL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="QueryCondition"/>
        /// needs server side validation after the query.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if server side validation after OQL is needed;
        /// <c>false</c> otherwise.
        /// </value>
        [NotPersistent]
        public virtual bool NeedsValidation
        {
            // By default a condition needs a check after the query exactly when it cannot be
            // expressed in OQL.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return !this.SupportsOQL;
            }
        }

		/// <summary>
		/// Gets test/dependecies to see, if this query condition has any dependecies <see cref="GetDependentObjects"/>
		/// </summary>
		/// <returns>List of types that this query is dependet on</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<DataObjects.NET.ObjectModel.Type> GetDependentTypes()
		{
			return new List<DataObjects.NET.ObjectModel.Type>();
		}

		/// <summary>
		/// Gets dependecies, if this query condition has any 
		/// </summary>
		/// <param name="obj">Object where to search dependecies</param>
		/// <returns>QueryResult with dependecies.</returns>
		[MethodImpl (MethodImplOptions.NoInlining)]
        public virtual QueryResult GetDependentObjects(DataObject obj)
		{
			return this.Session.CreateQueryResult();
		}

		/// <summary>
		/// Validates the specified object agains this QueryCondition.
		/// </summary>
		/// <param name="o">The object to validate.</param>
		/// <param name="forceCheck">If <c>true</c> server side validation is forces, even if
		/// <see cref="SupportsOQL"/> is <c>true</c>.</param>
		/// <returns><c>true</c> if the object validates against this condition, <c>false</c> otherwise.</returns>
		[MethodImpl (MethodImplOptions.NoInlining)]
        public virtual bool Validate(DataObject o, bool forceCheck)
		{
			// Without forceCheck the object is tested in memory; with it a search restricted to
			// this object's ID runs on the server.
			if (!forceCheck)
				return Validates(o);
			// Throws NullReferenceException if this condition has no IQuery above it, because
			// Query is then null.
			QueryService service = this.Query.Session.GetService <QueryService>();
			SessionBoundCollectionBase result = 
					service.ExecuteSearch(this.Query, "ID = " + o.ID, this);
			// The search is filtered by a single ID, so one hit means the object passes and zero
			// means it fails.
			return result.Count == 1;
		}

		/// <summary>
		/// Initializes the specified <see cref="QueryResult"/>.
		/// </summary>
		/// <param name="qr">The <see cref="QueryResult"/> to initialize.</param>
		[MethodImpl (MethodImplOptions.NoInlining)]
        public virtual void Initialize(QueryResult qr)
		{
		}

        /// <summary>
        /// Called when this <see cref="DataObject"/> is created.
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        protected override void OnCreate()
        {
            // The parameterless create path is blocked, so every condition must be created with an
            // owner.
            throw new InvalidOperationException("Please give query as constructor parameter");
        }

        /// <summary>
        /// Called when this <see cref="DataObject"/> is created.
        /// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(IQueryConditionOwner owner)
        {
			OnCreate_SetOwner(owner);
        }

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void OnCreate_SetOwner(IQueryConditionOwner owner)
		{
			// Owner is declared non-nullable, so a null owner is rejected before it is stored.
			if (owner == null)
				throw new ArgumentNullException("owner");
			this.Owner = owner;
		}

		/// <summary>
		/// Called when this <see cref="DataObject"/> is created.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(IQueryConditionOwner owner, Alrato.Data.Query.IQueryCondition template)
        {
			// Key and Disabled are not copied from the template; only Operator, Value, Reverse and
			// Hidden are.
			if (template == null)
				throw new ArgumentNullException("template");
			Operator = template.Operator;
			Value = template.Value;
			Reverse = template.Reverse;
			Hidden = template.Hidden;
			// The owner is set last, after the copied values, and is still checked for null.
			this.OnCreate_SetOwner (owner);
		}

		#region groupings
		public override DataObject SecurityParent
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				// Security checks are switched off while reading Owner, so resolving the security
				// parent cannot itself fail on access rights; without an owner the session's query
				// container is used.
				using (CreateSecurityDisabler())
					return Owner == null ? ServiceShortcuts.GetSecurityService(base.Session).QueryContainer : (DataObject)Owner;
			}
		}
		#endregion

		#endregion

		#region EventHandlers

		/// <summary>
		/// Called when the query this condition belongs to has been changed.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        public virtual void OnQueryChanged(object sender, QueryChangedArgs args)
		{
			// Change notices bubble up through owners until they reach one that is not a
			// condition.
			if (Owner != null)
				Owner.OnQueryChanged(sender, args);
		}

		/// <summary>
		/// Called when a property value is changed on this instance.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// Only Reverse and Operator raise a query-change notice here; other properties, such
			// as Value, do not.
			if (name == "Reverse" || name == "Operator")
				this.OnQueryChanged (this, new QueryChangedArgs (this, name));

			base.OnSetProperty(name, culture, value);			
		}

		#endregion
	}

}
namespace Alrato.Data.Entities
{

	// QueryConditionGroup class
	public abstract class QueryConditionGroup : QueryCondition, IQueryConditionOwner, Alrato.Data.Query.IQueryConditionGroup
	{
		#region Properties

		
		/// <summary>
		/// Gets or sets <see cref="Mode"/> property value.
		/// </summary>
		public abstract Alrato.Data.Query.QueryConditionGroupMode Mode { get; set; }

		/// <summary>
		/// Gets <see cref="Conditions"/> property value.
		/// </summary>
		[ChangesTracking(ChangesTrackingMode.RuntimeOnly)]
		[ItemType(typeof (QueryCondition))]
		[Contained(true)]
		[PairTo(typeof(QueryCondition), "Owner")]
		public abstract DataObjectCollection<QueryCondition> Conditions { get; }

		/// <summary>
		/// Gets <see cref="FieldName"/> property value.
		/// </summary>
        public override string FieldName
        {
			// A fixed name, because a group is not tied to a single field.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get 
			{
				return "QueryConditionGroup";
			}
		}

		/// <summary>
		/// Gets a value indicating whether this query condition supports OQL.
		/// </summary>
		/// <value>
		/// 	<c>true</c>Supports OQL.; <c>false</c> otherwise.
		/// </value>
		public override bool SupportsOQL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Alrato.Data.Query.QueryConditionGroup.GetSupportsOQL(this);
			}
		}

		/// <summary>
		/// A group holds no value of its own: reads always return null and writes are ignored.
		/// </summary>
		public override object Value
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the <see cref="T:IQueryCondition"/> by key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><see cref="IQueryCondition"/> found or <code>null</code> otherwise</returns>
		[MethodImpl (MethodImplOptions.NoInlining)]
        public virtual Alrato.Data.Query.IQueryCondition GetConditionByKey(string key)
		{
            // Returns the first condition whose Key matches; other conditions with the same key
            // are never returned. A null key matches conditions whose Key is null.
            foreach (QueryCondition cond in this.Conditions)
            {
                if (cond.Key == key) return cond;
            }
			return null;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
        public override bool Validates(DataObject o)
		{
			return Alrato.Data.Query.QueryConditionGroup.Validate(this, o);
		}

        /// <summary>
        /// Whether a check is needed depends on the child conditions and is decided by the shared
        /// group helper.
        /// </summary>
        public override bool NeedsValidation
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get 
			{
				return Alrato.Data.Query.QueryConditionGroup.GetNeedsValidation(this);
			}
		}

		/// <summary>
		/// Gets the supported operators.
		/// </summary>
		/// <value>The supported operators.</value>
        public override List<Alrato.Data.Query.Operator> SupportedOperators
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get 
			{
				// A group offers only the Custom operator.
				return new List<Alrato.Data.Query.Operator>(new Alrato.Data.Query.Operator[] { Alrato.Data.Query.Operator.Custom });
			}
		}

        #region IQueryConditionOwner Members

        Alrato.Data.Query.IQueryConditionList Alrato.Data.Query.IQueryConditionOwner.Conditions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Builds a new list on every call; AddWithNoRegistering fills it with the children
                // without adding them to the group again, so changing the list does not change
                // Conditions.
                Alrato.Data.Query.IQueryConditionList list = new Alrato.Data.Query.IQueryConditionList(this);
                foreach (QueryCondition condition in this.Conditions)
                {
                    list.AddWithNoRegistering(condition);
                }
                return list;
            }
        }


		#endregion

		/// <summary>
		/// Gets a list of visible conditions.
		/// </summary>
		/// <remarks>
		/// Conditiones that are not hidden and are not in the process of being removed.
		/// </remarks>
		[NotPersistent]
		public virtual List<Alrato.Data.Query.IQueryCondition> VisibleConditions
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get 
			{
				List<Alrato.Data.Query.IQueryCondition> list = new List<Alrato.Data.Query.IQueryCondition>();
				foreach (QueryCondition condition in this.Conditions)
				{
					// Conditions that are hidden or being removed are left out.
					if (condition.Hidden == false && condition.IsRemoving == false)
						list.Add(condition);
				}
				return list;
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.TransactionRequired)]
        public T AddCondition<T>(params object[] conditionParameters) 
            where T : class, Alrato.Data.Query.IQueryCondition
        {
            T ret;
			// The work runs in its own new transaction, so a failure rolls back only the condition
			// being added.
			TransactionController tc = 
		        base.Session.CreateTransactionController(TransactionMode.NewTransactionRequired);
            try
            {
                QueryService qs = base.Session.GetService<QueryService>();
                ret = qs.CreateQueryCondition<T>(this, conditionParameters);
                this.OnQueryChanged(this, new QueryChangedArgs(ret));
                tc.Commit();
            }
            catch (Exception ex)
            {
                tc.Rollback(ex);
                // The original error is kept as the inner exception, and the message names the
                // requested condition type.
                throw new Exception("Failed to add condition of type " +
                    typeof(T).FullName, ex);
            }
            return ret;
        }
		#endregion

        #region EventHandlers

        [MethodImpl (MethodImplOptions.NoInlining)]
        protected override void OnPropertyContentChanged(string name, Culture culture, object value)
        {
			// Any change to collection content, such as adding or removing a condition, is
			// reported as a change to "Conditions".
			this.OnQueryChanged (this, new QueryChangedArgs (this, "Conditions"));
			base.OnPropertyContentChanged(name, culture, value);
		}

		#endregion

		public override string OQLString
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get 
			{
				return Alrato.Data.Query.QueryConditionGroup.GetOQLString(this);
			}
		}
		
		public override List<QueryParameter> OQLParameters
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get 
			{
				return Alrato.Data.Query.QueryConditionGroup.GetOQLParameters(this);
			}
		}
		#region OnCreate()
		/// <summary>
        /// Called when this <see cref="DataObject"/> is created.
        /// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        protected override void OnCreate(IQueryConditionOwner owner)
        {
			// A group cannot be created from an owner alone; it must also be given a mode.
			throw new InvalidOperationException("Please provide OQL");
        }

        /// <summary>
        /// Called when this <see cref="DataObject"/> is created.
        /// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(IQueryConditionOwner owner, Alrato.Data.Query.QueryConditionGroupMode mode)
        {
			// The owner is stored before Mode is set.
			base.OnCreate(owner);
			this.Mode = mode;
		}

		/// <summary>
		/// Called when this <see cref="DataObject"/> is created.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(
			IQueryConditionOwner owner, Alrato.Data.Query.QueryConditionGroupMode mode, IEnumerable<Alrato.Data.Query.IQueryCondition> subconditions
		)
		{
			OnCreate(owner, mode);
			foreach (Alrato.Data.Query.IQueryCondition cond in subconditions)
			{
				// Only persistent conditions can be children; the first other type stops the loop,
				// leaving earlier conditions already added.
				if (cond is QueryCondition)
					this.Conditions.Add((QueryCondition)cond);
				else
					throw new Exception("Cannot add conditions of type " + 
						cond.GetType().FullName + " to a online QueryConditionGroup.");
			}
		}

		/// <summary>
		/// Called when this <see cref="DataObject"/> is created.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(
            IQueryConditionOwner owner, Alrato.Data.Query.IQueryConditionGroup template)
		{
			if (template == null)
				throw new ArgumentNullException("template");
			// Children are copied before the base call sets the owner and the other copied values.
			this.Mode = template.Mode;
			this.CopyConditionsFrom(template);
			base.OnCreate(owner, template);
		}

        /// <summary>
        /// Each template condition is copied through QueryService with this group as owner;
        /// conditions already in the group are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CopyConditionsFrom(Alrato.Data.Query.IQueryConditionOwner template)
        {
            foreach (Alrato.Data.Query.IQueryCondition cond in template.Conditions)
            {
                this.Conditions.Add(
                    base.Session.GetService<QueryService>().CreateQueryCondition(
                        this, cond));
            }
        }
		#endregion

		#region ToString
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Alrato.Data.Query.QueryConditionGroup.ToString(this);
		}
		#endregion
	}
}
namespace Alrato.Data.Entities
{

	/// <summary>
	/// A typed wrapper over a stored collection of SortedColumn values.
	/// </summary>
	public class SortedColumnCollection : GenericValueTypeCollection<SortedColumn>
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public SortedColumnCollection(ValueTypeCollection collection)
			: base(collection)
		{
		}
	}
}
#region StringStruct
namespace Alrato.Data.Entities
{
	/// <summary>
	/// Provides a non-nullable string property
	/// </summary>
	public struct StringStruct {
		/// <summary>
		/// The field is stored under the column name "Value" and may be null there; the property
		/// never returns null.
		/// </summary>
		[DbName ("Value")]
        [Nullable]
		private string value;

		[MethodImpl (MethodImplOptions.NoInlining)]
		public StringStruct (string value) {
			this.value = value;
		}

		public string Value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.value ?? (this.value = ""); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.value = value ?? ""; }
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override bool Equals (object obj) {
			String str1 = this.Value;
			// A StringStruct is equal to another StringStruct or a plain string holding the same
			// text; "" never equals null.
			Object str2 = ((obj is StringStruct) ? ((StringStruct) obj).Value : obj);
			
			return Object.Equals (str1, str2);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override int GetHashCode () { return this.Value.GetHashCode (); }

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override string ToString () { return this.Value;	}
	}
}
#endregion
