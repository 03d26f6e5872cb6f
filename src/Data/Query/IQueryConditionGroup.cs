/*
 * Condition that also owns conditions, combined according to Mode.
 */
namespace Alrato.Data.Query
{
	public interface IQueryConditionGroup : IQueryCondition, IQueryConditionOwner
	{
		QueryConditionGroupMode Mode { get; set; }
	}
}
