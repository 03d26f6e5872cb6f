using DataObjects.NET;

namespace Alrato.Data.Entities
{
	/// <summary>
	/// Persistent owner of stored query conditions (a stored query or condition group); the
	/// conditions reference it through their Owner property.
	/// </summary>
	public interface IQueryConditionOwner : Alrato.Data.Query.IQueryConditionOwner, IDataObject
	{
	}
}
