/*
 * Compares one field of the owning query's object type against a value with an operator, and
 * produces the matching OQL fragment, its parameter and an in-memory check. The static helpers
 * take IQueryFieldCondition so they serve any implementation; the instance overrides just pass
 * this to them. The field name is resolved against Query.ObjectType into a Field, and the OQL text
 * and the parameter list are linked through the same "@val" plus condition ID name.
 */
using Alrato.Data.Entities;
using Alrato.Data.Exceptions;
using Alrato.Data.Query;
using Alrato.Data.Services;
using DataObjects.NET;
using DataObjects.NET.ObjectModel;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alrato.Data.Query
{
    public class QueryFieldCondition : QueryCondition, IQueryFieldCondition
    {
		/// <summary>
		/// The raw field name; FieldName turns it into a display alias.
		/// </summary>
		private string field;
		private object value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryFieldCondition(IQueryFieldCondition template)
			: base(template)
		{
			this.Field = template.Field;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryFieldCondition(string field, Operator o)
			: base(o)
		{
			// The constructors write the backing fields directly, so they raise no QueryChanged
			// and skip the value conversion done by the Value setter.
			this.field = field;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QueryFieldCondition(string field, Operator o, object value)
			: this(field, o)
		{
			this.value = value;
		}

		public string Field
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return field; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				field = value;
				OnQueryChanged(this, new QueryChangedArgs(this, "Value"));
			}
		}

		public override string FieldName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The alias is looked up only when the condition belongs to a query that has an
				// object type; otherwise the raw name is returned.
				if (Query != null && Query.ObjectType != null)
					return Settings.GetPropertyAlias(Query.ObjectType.SourceType, field);
				else
					return field;
			}
		}

		public virtual Field FieldObject
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A non-empty Field requires Query and its ObjectType to be set, since both are
				// dereferenced without checks.
				if (!string.IsNullOrEmpty(Field))
					return Query.ObjectType.Fields[this.Field];
				else
					return null;
			}
		}

		public override object Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// When the field resolves, the value is converted to the field's source type
				// before it is stored; otherwise it is stored as given.
				if (FieldObject != null)
					this.value = TypedData.ConvertValue(value, FieldObject.SourceType);
				else
					this.value = value;
				OnQueryChanged(this, new QueryChangedArgs(this, "Value"));
			}
		}

		public override bool SupportsOQL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetSupportsOQL(this);
			}
		}

		public override string OQLString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetOQLString(this);
			}
		}

		public override List<QueryParameter> OQLParameters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetOQLParameters(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Validates(DataObject o)
		{
			return Validates(this, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return ToString(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetSupportsOQL(IQueryFieldCondition c)
		{
			bool result = true;
			// True only when the field's data type is not Object, or it is an enum, and the
			// operator is not RegExp; for example, an enum field with Equal passes, while a
			// non-enum Object field fails.
			result = result && ((TypedData.GetDataType(c.FieldObject) != TypedDataType.Object) || c.FieldObject.SourceType.IsEnum);
			result = result && (c.Operator != Operator.RegExp); //regexp not supported in OQL
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Operator> GetValidOperators(Field f)
		{
			return QueryService.GetValidOperators(TypedData.GetDataType(f));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetOQLString(IQueryFieldCondition c)
		{
			string expression;
			// A DbName of "parent" in any letter case maps to the fixed Parent path; other names
			// are embedded as they are.
			if ((c.FieldObject).DbName.ToLower() == "parent")
				expression = @"{$query_object.Parent}";
			else
				expression = "{$query_object." + (c.FieldObject).DbName + "}";

			// A null value on a nullable field with Equal or NotEqual becomes IS NULL or IS NOT
			// NULL and references no parameter. Otherwise, with ID 7 and DbName Age, the text is
			// "{$query_object.Age} <operator> @val7".
			if (c.Value == null && c.FieldObject.Nullable)
				if (c.Operator == Operator.NotEqual || c.Operator == Operator.Equal)
					return expression + @" IS " + (c.Operator == Operator.NotEqual ? "NOT " : "") + @"NULL";
			return expression + " " + QueryService.GetOQLOperator(c.Operator) + " @val" + c.ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<QueryParameter> GetOQLParameters(IQueryFieldCondition c)
		{
			List<QueryParameter> p = new List<QueryParameter>();
			// Contains wraps the value for a LIKE match: "ab" becomes "%ab%", and a null value
			// gives "%%".
			if (c.Operator == Operator.Contains) //string contains
			{
				p.Add(new QueryParameter("@val" + c.ID, "%" + c.Value + "%"));
			}
			else if (TypedData.GetDataType(c.FieldObject) == TypedDataType.DataObject && c.Value is DataObject)
			{
				p.Add(new QueryParameter("@val" + c.ID, c.Value == null ? 0 : (c.Value as DataObject).ID));
			}
			else
			{
				p.Add(new QueryParameter("@val" + c.ID, c.Value));
			}
			return p;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Validates(IQueryFieldCondition c, DataObject o)
		{
			// Reads the field's property from the object by reflection; the XOR with Reverse
			// inverts the comparison, so a match with Reverse set returns false.
			return QueryService.ValidateValues(c.FieldObject.PropertyInfo.GetValue(o, null), c.Value, c.Operator) ^ c.Reverse;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToString(IQueryFieldCondition c)
		{
			// Produces text such as "Name Equals x", using aliases for the field, the operator and
			// any enum value, and "<null>" when there is no value.
			string template = "{0} {1} {2}";
			string f = c.FieldName;
			string o = Settings.GetEnumAlias(c.Operator);
			string v;
			if (c.Value != null)
			{
				if (c.Value is Enum)
					v = Settings.GetEnumAlias(c.Value as Enum);
				else
					v = c.Value.ToString();
			}
			else
				v = "<null>";
			return string.Format(template, f, o, v);
		}
	}
}
