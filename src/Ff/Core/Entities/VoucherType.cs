/*
 * Numbers the nine voucher kinds; values 1 to 6 match DocumentType's values.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum VoucherType
		{
		Invoice = 1,

		CreditNote = 2,

		SalesOrder = 3,

		Quote = 4,

		DeliveryNote = 5,

		Reminder = 6,

		Correction = 7,

		Payment = 8,

		CashDiscount = 9,
		}
	}
