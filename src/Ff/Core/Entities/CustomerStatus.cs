/*
 * Customer states: Active is zero and Inactive is -1.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum CustomerStatus
		{
		Active = 0,
		Inactive = -1
		}
	}
