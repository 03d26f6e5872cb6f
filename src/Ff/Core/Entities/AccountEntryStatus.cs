/*
 * Lists account entry states, with Cancelled below zero and Draft at zero.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum AccountEntryStatus
		{
		Cancelled = -1,
		Draft = 0,
		Open = 1,
		Closed = 2,
		OpenOrClosed = 3,
		Overdue = 4
		}
	}
