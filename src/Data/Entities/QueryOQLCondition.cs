/*
 * Represents a query condition whose filter is raw OQL text instead of a field, operator and
 * value. The text comes in through Value or an OnCreate overload and goes out through OQLString,
 * which supplies an always-true predicate when the text is empty. In-memory checks always pass, so
 * real filtering happens only when the owning query runs. Changing the OQL property raises the
 * query-changed notification before the base setter runs.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Query;

namespace Alrato.Data.Entities
{
	public abstract class QueryOQLCondition : QueryCondition, IQueryOQLCondition
	{
		[Nullable(false)]
		public abstract string OQL{get; set;}


		public override string FieldName
		{
			get
			{
				return "OQL";
			}
		}

		public override bool SupportsOQL
		{
			get
			{
				return true;
			}
		}

		public override object Value
		{
			get
			{
				return (OQL);
			}
			set
			{
				// A null value is stored as the empty string, which OQLString then turns into "1 =
				// 1".
				OQL=value==null ? "" : value.ToString();
			}
		}

		public override bool Validates(DataObject o)
		{
			return true;
		}

		public override List<Operator> SupportedOperators
		{
			get
			{
				return new List<Operator>(new Operator[]{Operator.Custom});
			}
		}

		public override bool Validate(DataObject o, bool forceCheck)
		{
			if ( !forceCheck )
			{
				return (Validates(o));
			}

			if ( this.Query is Query )
			{
				Query q=this.Query as Query;
				// A forced check re-runs the owning query with this condition, restricted to this
				// object's ID; exactly one hit means the object satisfies the OQL.
				return (q.Execute("ID = " + o.ID,this).Count == 1);
			}
			else
			{
				throw new Exception("Cannot run Validates with force check on a nonpersistent query.");
			}
		}

		public override string OQLString
		{
			get
			{
				if ( OQL == null || OQL == String.Empty )
				{
					return "1 = 1";
				}
				else
				{
					return OQL;
				}
			}
		}

        public override List<QueryParameter> OQLParameters
        {
            get { return new List<QueryParameter>(); }
        }

        protected override void OnCreate(IQueryConditionOwner owner)
        {
        	// Creation without OQL is rejected, so callers must use an overload that supplies the
        	// text or a template.
        	throw new InvalidOperationException("Please provide OQL");
        }

        protected virtual void OnCreate(IQueryConditionOwner owner, string oql)
        {
            OQL = oql;
            base.OnCreate(owner);
        }

        protected virtual void OnCreate(IQueryConditionOwner owner, IQueryOQLCondition template)
        {
            if (template == null) throw new ArgumentNullException("template");
            OQL = template.OQL;
            base.OnCreate(owner, template);
        }

		public override string ToString()
		{
			return "OQL: " + OQL;
		}

		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			if ( name == "OQL" )
			{
				OnQueryChanged(this, new QueryChangedArgs(this,name));
			}
			base.OnSetProperty(name, culture, value);
		}
	}
}
