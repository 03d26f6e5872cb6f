/*
 * Order in which a sorted column is sorted: ascending or descending.
 */
namespace Alrato.Data.Query
{
	public enum SortDirection
	{
		Ascending,
		Descending
	}
}
