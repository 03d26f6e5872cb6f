using System;
using System.Collections.Generic;
using System.Text;
using DataObjects.NET;
using Alrato.Data.Services;

namespace Alrato.Data.Query {
	/// <summary>
	/// A <see cref="IQueryCondition">query condition</see> which contains
	/// a number of other query conditions.
	/// </summary>
	public class QueryConditionGroup
		: QueryCondition,
		IQueryConditionGroup {
		private IQueryConditionList conditions;
		private QueryConditionGroupMode mode;

		/// <summary>
		/// Instantiates a new query condition group loaded with the given
		/// <see cref="IQueryConditionGroup">query condition group
		/// template</see>.
		/// </summary>
		/// <param name="template">The template to load from.</param>
		public QueryConditionGroup(IQueryConditionGroup template)
			: base(template) {
			// The list is created with this group as owner before any conditions are copied into
			// it.
			this.conditions = new IQueryConditionList(this);
			this.mode = template.Mode;
			// Each template condition is rebuilt through the factory, so the copy does not share
			// condition objects with the template.
			this.CopyConditionsFrom(template);
		}

		/// <summary>
		/// Instantiates a new query condition group with the given
		/// <see cref="QueryConditionGroupMode">mode</see>.
		/// </summary>
		/// <param name="mode">The group mode to use.</param>
		public QueryConditionGroup(QueryConditionGroupMode mode)
			: base(Operator.Custom) {
			this.conditions = new IQueryConditionList(this);
			this.mode = mode;
		}

		/// <summary>
		/// Instantiates a new query condition group with the given
		/// <see cref="QueryConditionGroupMode">mode</see> and the given
		/// <see cref="IQueryCondition">subconditions</see>.
		/// </summary>
		/// <param name="mode">The group mode to use.</param>
		/// <param name="subconditions">The subconditions to use.</param>
		public QueryConditionGroup(
			QueryConditionGroupMode mode,
			IEnumerable<IQueryCondition> subconditions
		) : this(mode) {
			foreach(IQueryCondition subcondition in subconditions) {
				this.conditions.Add(subcondition);
			}
		}

		/// <summary>
		/// The list of <see cref="IQueryCondition">conditions</see> contained
		/// by this condition group.
		/// </summary>
		public IQueryConditionList Conditions {
			get { return this.conditions; }
		}

		/// <summary>
		/// The list of all <see cref="Conditions">conditions</see> which are
		/// not <see cref="QueryCondition.Hidden">hidden</see>.
		/// </summary>
		public List<IQueryCondition> VisibleConditions {
			// Built anew on every read; changing the returned list leaves Conditions unchanged.
			get {
				List<IQueryCondition> visible = new List<IQueryCondition>();
				foreach(IQueryCondition condition in this.Conditions) {
					if(condition.Hidden == false) {
						visible.Add(condition);
					}
				}
				return visible;
			}
		}

		public QueryConditionGroupMode Mode {
			get { return this.mode; }
			set {
				this.mode = value;
				OnQueryChanged(this, new QueryChangedArgs(this, "Mode"));
			}
		}

		/// <summary>
		/// Copies a number of <see cref="IQueryCondition">conditions</see>
		/// from the given <see cref="IQueryConditionOwner">owner</see> to
		/// the <see cref="Conditions">conditions</see> of this group.
		/// </summary>
		/// <param name="template">
		/// The <see cref="IQueryConditionOwner">owner</see> whose
		/// <see cref="Conditions">conditions</see> you would like to copy.
		/// </param>
		public void CopyConditionsFrom(IQueryConditionOwner template) {
			foreach(IQueryCondition condition in template.Conditions) {
				this.Conditions.Add(
					QueryConditionFactory.CreateQueryCondition(condition)
				);
			}
		}

		/// <summary>
		/// Adds a condition of the given Type to this condition group.
		/// </summary>
		public T AddCondition<T>(params object[] conditionParameters)
			where T : class, IQueryCondition {
			T condition =
				QueryConditionFactory.CreateQueryCondition<T>(conditionParameters);
			this.Conditions.Add(condition);
			OnQueryChanged(
				this,
				new QueryChangedArgs(condition)
				);
			return condition;
		}

		/// <summary>
		/// Tries to find a condition in this query's <see cref="Conditions"/>
		/// with the <see cref="IQueryCondition.Key"/>.
		/// </summary>
		/// <param name="key">The key of the condition you are looking for.
		/// </param>
		/// <returns>An <see cref="IQueryCondition"/> if the condition is
		/// found, or <c>null</c> if it is not.</returns>
		public virtual IQueryCondition GetConditionByKey(string key) {
			// The cast assumes every member derives from QueryCondition; keys are compared with
			// ==, so a null key matches the first condition that has no key.
			foreach(QueryCondition condition in Conditions) {
				if(condition.Key == key) {
					return condition;
				}
			}
			return null;
		}

		#region overrides
		/// <summary>
		/// Always returns <c>null</c> because a condition group cannot have
		/// one value.
		/// </summary>
		public override object Value {
			get { return null; }
			set { }
		}

		/// <summary>
		/// Calls the static method of the same name.
		/// </summary>
		public override bool SupportsOQL {
			get { return QueryConditionGroup.GetSupportsOQL(this); }
		}

		/// <summary>
		/// Always returns "QueryConditionGroup".
		/// </summary>
		public override string FieldName {
			get { return "QueryConditionGroup"; }
		}

		public override List<Operator> SupportedOperators {
			get {
				List<Operator> operators = new List<Operator>();
				operators.Add(Operator.Custom);
				return operators;
			}
		}

		public override bool Validates(DataObject o) {
			return Validate(this, o);
		}

		/// <summary>
		/// Calls the static method GetOQLString.
		/// </summary>
		public override string OQLString {
			get { return QueryConditionGroup.GetOQLString(this); }
		}

		/// <summary>
		/// Calls the static method GetOQLParameters.
		/// </summary>
		public override List<QueryParameter> OQLParameters {
			get { return QueryConditionGroup.GetOQLParameters(this); }
		}

		/// <summary>
		/// Calls the static method ToString.
		/// </summary>
		public override string ToString() {
			return ToString(this);
		}

		public override bool NeedsValidation {
			get { return QueryConditionGroup.GetNeedsValidation(this); }
		}
		#endregion

		#region static methods
		public static bool GetSupportsOQL(IQueryConditionGroup c) {
			// An And group can always emit OQL because GetOQLString skips members without OQL,
			// giving a looser filter that validation then narrows. Or-style groups cannot drop a
			// member this way, so every member must support OQL.
			if(c.Mode != QueryConditionGroupMode.And) {
				return GetSupportsFullOQL(c);
			}
			else {
				return true;
			}
		}

		public static bool GetSupportsFullOQL(IQueryConditionGroup c) {
			bool supportsOQL = true;
			foreach(IQueryCondition condition in c.Conditions) {
				// Non-short-circuit & still reads SupportsOQL on every member; an empty group
				// yields true.
				supportsOQL = supportsOQL & condition.SupportsOQL;
			}
			return supportsOQL;
		}

		/// <summary>
		/// OnlyOne has no OQL form of its own and is written with "or", which matches rows where
		/// more than one member holds; GetNeedsValidation always flags OnlyOne so the exact check
		/// is done later.
		/// </summary>
		public static string GetOQLString(IQueryConditionGroup c) {
			StringBuilder oql = new StringBuilder();
			bool first = true;
			foreach(IQueryCondition condition in c.Conditions) {
				// Disabled members and members without OQL are left out, and GetOQLParameters
				// applies the same filter so parameters stay aligned with the text.
				if(!condition.Disabled && condition.SupportsOQL) {
					if(first) {
						first = false;
					}
					else {
						oql.Append(
							(c.Mode == QueryConditionGroupMode.And) ? " and" : " or"
							);
					}
					oql.Append(" (" + condition.OQLString + ")");
				}
			}
			if(oql.Length > 0) {
				return oql.ToString();
			}
			else {
				// If no member contributes, an always-true clause keeps the surrounding "(...)"
				// valid instead of leaving it empty.
				return "1 = 1";
			}
		}

		public static List<QueryParameter> GetOQLParameters(IQueryConditionGroup c) {
			List<QueryParameter> parameters = new List<QueryParameter>();
			foreach(IQueryCondition condition in c.Conditions) {
				if(!condition.Disabled && condition.SupportsOQL) {
					parameters.AddRange(condition.OQLParameters);
				}
			}
			return parameters;
		}

		public static bool GetNeedsValidation(IQueryConditionGroup c) {
			// OQL can only express the "or" part of OnlyOne, so results always have to be
			// rechecked.
			if(c.Mode == QueryConditionGroupMode.OnlyOne) {
				return true;
			}
			foreach(IQueryCondition condition in c.Conditions) {
				if(condition.NeedsValidation) {
					return true;
				}
			}
			return false;
		}

		public static bool Validate(IQueryConditionGroup c, DataObject o) {
			// Disabled members are ignored. And returns at the first failure, AtLeastOne at the
			// first success, and OnlyOne at a second success. With no enabled members, And gives
			// true and the other modes give false.
			bool atLeastOneTrue = false;
			foreach(IQueryCondition condition in c.Conditions) {
				if(!condition.Disabled) {
					bool isValid = condition.Validates(o);
					if(c.Mode == QueryConditionGroupMode.And && isValid == false) {
						return false;
					}
					else if(c.Mode == QueryConditionGroupMode.AtLeastOne && isValid) {
						return true;
					}
					else if(c.Mode == QueryConditionGroupMode.OnlyOne && isValid) {
						// First match for OnlyOne; a later match means more than one holds, so the
						// check fails.
						if(atLeastOneTrue == false) {
							atLeastOneTrue = true;
						}
						else {
							return false;
						}
					}
				}
			}
			switch(c.Mode) {
				case QueryConditionGroupMode.And:
					return true;
				case QueryConditionGroupMode.AtLeastOne:
					return false;
				case QueryConditionGroupMode.OnlyOne:
					return atLeastOneTrue;
			}
			// Reached only for a mode that the switch does not list.
			return false;
		}

		public static string ToString(IQueryConditionGroup c) {
			return
				Settings.GetEnumAlias(c.Mode) + ": (" +
				Utils.JoinObject(c.Conditions, ", ", "-") + ")";
		}
		#endregion
	}
}
