using DataObjects.NET.ObjectModel;

namespace Alrato.Data.Query
{
	/// <summary>
	/// A condition that compares one field of the queried type with a value.
	/// </summary>
	public interface IQueryFieldCondition : IQueryCondition
	{
		string Field { get; set; }

		Field FieldObject { get; }
	}
}
