/*
 * Document states: Cancelled is -1, Draft is 0 and Sent is 1.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum DocumentStatus
		{
		Cancelled = -1,
		Draft = 0,
		Sent
		}
	}
