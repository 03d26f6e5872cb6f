/*
 * Abstract base for a single query condition: it holds the operator, the reverse, hidden and
 * disabled flags, a key, and a link to the owner (a query or a condition group) that lists it.
 * Setting Owner keeps the old and new owners' Conditions lists in step with the link. Changes to
 * Operator and Reverse go through OnQueryChanged, which passes them to the owner, so they bubble
 * up the chain of owners. Query climbs that same chain to find the enclosing IQuery.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using Alrato.Data.Services;

namespace Alrato.Data.Query {
	/// <summary>
	/// Contains the information for a single condition in a
	/// <see cref="IQuery">query</see>.
	/// </summary>
	[Serializable]
	public abstract class QueryCondition
		: IQueryCondition
	{
		private IQueryConditionOwner owner;
		private Operator _operator;
		private bool reverse = false;
		private bool hidden = false;
		private bool disabled = false;
		private string key = null;
		private bool isSettingOwner;

		/// <summary>
		/// Instantiates a new query condition with the given
		/// <see cref="Alrato.Data.Query.Operator"/>.
		/// </summary>
		/// <param name="o">The operator to use.</param>
		protected QueryCondition(Operator o) {
			this._operator = o;
		}

		/// <summary>
		/// Instantiates a new query condition loaded with the given
		/// template.
		/// </summary>
		/// <param name="template">The template to load from.
		/// </param>
		protected QueryCondition(IQueryCondition template) {
			if(template == null) {
				throw new ArgumentNullException("template");
			}
			// Only Operator, Value, Reverse and Hidden are copied; Disabled and Key keep their
			// defaults. Owner is still null here, so the change notification goes nowhere.
			this.Operator = template.Operator;
			this.Value = template.Value;
			this.Reverse = template.Reverse;
			this.Hidden = template.Hidden;
		}

		public long ID {
			get { return GetHashCode(); }
		}

		public virtual bool Hidden {
			get { return this.hidden; }
			set {
				hidden = value;
			}
		}
		
		public virtual bool Disabled {
			get { return this.disabled; }
			set {
				disabled = value;
			}
		}

		public string Key {
			get { return this.key; }
			set { key = value; }
		}

		public abstract string FieldName { get; }

		public virtual Operator Operator {
			get {
				return this._operator;
			}
			set {
				this._operator = value;
				OnQueryChanged(this, new QueryChangedArgs(this, "Operator"));
			}
		}

		public abstract object Value { get; set; }

		public virtual List<QueryParameter> OQLParameters {
			get { return new List<QueryParameter>(); }
		}

		public virtual string OQLString {
			get { return ""; }
		}

		public IQueryConditionOwner Owner {
			get {
				return owner;
			}
			set {
				// The flag turns any nested Owner assignment during the list updates into a no-op,
				// so the list and this setter cannot recurse into each other.
				if(owner != value && !isSettingOwner) {
					isSettingOwner = true;
					try {
						// The condition leaves the old list before it joins the new one, so it is
						// never listed under two owners. The Contains checks stop it being added
						// twice.
						if(owner != null && owner.Conditions.Contains(this)) {
							owner.Conditions.Remove(this);
						}
						this.owner = value;
						if(owner != null && !owner.Conditions.Contains(this)) {
							owner.Conditions.Add(this);
						}
					}
					finally {
						isSettingOwner = false;
					}
				}
			}
		}

		public IQuery Query {
			get {
				IQueryConditionOwner owner = this.Owner;
				// For a condition in a group that sits in a query, the loop goes from the group to
				// the group's owner, the query, and returns it. A null owner, or one of any other
				// kind, gives null.
				while(true) {
					if(owner is IQuery) {
						return (IQuery)owner;
					}
					else if(owner is IQueryCondition) {
						owner = ((IQueryCondition)owner).Owner;
					}
					else {
						break;
					}
				}
				return null;
			}
		}

		public virtual bool Reverse {
			get { return reverse; }
			set {
				reverse = value;
				OnQueryChanged(this, new QueryChangedArgs(this, "Reverse"));
			}
		}

		public virtual bool SupportsOQL {
			get { return true; }
		}

		public virtual bool NeedsValidation {
			get { return !this.SupportsOQL; }
		}

		public virtual List<Operator> SupportedOperators {
			get { return new List<Operator>(); }
		}

		public virtual void Initialize(QueryResult qr) { }
		
		public virtual bool Validates(DataObject o) {
		// A query, a session and a non-null object are required. The search is limited to the
		// object's ID, so it passes only if exactly one row comes back.
		return this.Query.Session.GetService<QueryService>().ExecuteSearch(Query, "ID = " + o.ID, this).Count == 1;
		}

		public virtual void OnQueryChanged(object sender, QueryChangedArgs args) {
			// An unowned condition drops the notification.
			if(owner != null) {
				owner.OnQueryChanged(sender, args);
			}
		}
	}
}
