using System;
using System.Collections.Generic;
using DataObjects.NET;

namespace Alrato.Data.Query {
	/// <summary>
	/// A <see cref="IQueryCondition"/> which takes OQL as it's condition.
	/// </summary>
	public class QueryOQLCondition
		: QueryCondition,
		  IQueryOQLCondition {
		private string oql;

		/// <summary>
		/// Instantiates a new OQL query condition from the given
		/// <see cref="IQueryOQLCondition">template</see>.
		/// </summary>
		/// <param name="template">The template to load from.</param>
		public QueryOQLCondition(IQueryOQLCondition template)
			: base(template) {
			this.oql = template.OQL;
		}

		/// <summary>
		/// Instantiates a new OQL query condition with the given OQL.
		/// </summary>
		/// <param name="oql">The OQL to use.</param>
		public QueryOQLCondition(string oql)
			: base(Operator.Custom) {
			this.oql = oql;
		}

		/// <summary>
		/// Calls the Value property.
		/// </summary>
		public string OQL {
			get { return this.oql; }
			// Goes through Value so that changing OQL also raises QueryChanged.
			set { this.Value = value; }
		}

		/// <summary>
		/// Overrides the OQL.  Also raises the QueryChanged event.
		/// </summary>
		public override object Value {
			get { return this.oql; }
			set {
				// A value that is not a string throws InvalidCastException; null is allowed and is
				// later treated as "1 = 1".
				this.oql = (string)value;
				OnQueryChanged(this, new QueryChangedArgs(this, "Value"));
			}
		}

		/// <summary>
		/// Always returns <c>true</c> because OQL is totally internal to
		/// DataObjects.
		/// </summary>
		public override bool SupportsOQL {
			// Raw OQL is passed to the query unchanged, so it never needs record-by-record
			// validation under the base NeedsValidation rule.
			get { return true; }
		}

		/// <summary>
		/// Always returns "OQL".
		/// </summary>
		public override string FieldName {
			get { return "OQL"; }
		}

		public override List<Operator> SupportedOperators {
			get {
				List<Operator> operators = new List<Operator>();
				operators.Add(Operator.Custom);
				return operators;
			}
		}

		/// <summary>
		/// Returns the OQL.
		/// </summary>
		public override string OQLString {
			get {
				// Null or empty text becomes an always-true clause, so a group that wraps it in
				// "(...)" still produces valid OQL.
				if(String.IsNullOrEmpty(oql)) {
					return "1 = 1";
				}
				else {
					return oql;
				}
			}
		}

		/// <summary>
		/// Returns an empty <see cref="List{QueryParameter}"/>.
		/// </summary>
		public override List<QueryParameter> OQLParameters {
			// The OQL text is used as given, with no bound parameters; any values have to be
			// written into the string itself.
			get { return new List<QueryParameter>(); }
		}

		/// <summary>
		/// Returns "OQL: " concatenated with <see cref="OQL"/>.
		/// </summary>
		public override string ToString() {
			return "OQL: " + this.OQL;
		}
	}
}
