using System.Collections.Generic;
using DataObjects.NET;

namespace Alrato.Data.Query
{
	/// <summary>
	/// One condition of a query, either kept in memory or stored as an entity.
	/// </summary>
	public interface IQueryCondition
	{
		long ID { get; }

		IQueryConditionOwner Owner { get; set; }

		IQuery Query { get; }

		Operator Operator { get; set; }

		object Value { get; set; }

		bool Reverse { get; set; }

		bool Hidden { get; set; }

		bool Disabled { get; set; }

		string Key { get; set; }

		string FieldName { get; }

		bool SupportsOQL { get; }

		bool NeedsValidation { get; }

		string OQLString { get; }

		List<QueryParameter> OQLParameters { get; }

		List<Operator> SupportedOperators { get; }

		bool Validates(DataObject o);

		void Initialize(QueryResult qr);

		void OnQueryChanged(object sender, QueryChangedArgs args);
	}
}
