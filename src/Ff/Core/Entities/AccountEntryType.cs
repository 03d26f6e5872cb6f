/*
 * Numbers each kind of account entry from 1 to 7.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum AccountEntryType : int
		{
		Invoice = 1,
		CreditNote = 2,
		Reminder = 3,
		Payment = 4,
		CashDiscount = 5,
		Correction = 6,
		CancellationNote = 7
		}
	}
