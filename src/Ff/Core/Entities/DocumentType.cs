/*
 * Numbers the seven document kinds from 1 upward.
 */
namespace Alrato.Ff.Core.Entities
	{
	public enum DocumentType
		{
		Invoice = 1,

		CreditNote = 2,

		SalesOrder = 3,

		Quote = 4,

		DeliveryNote = 5, 

		Reminder = 6,

		CancellationNote = 7
		}
	}
