/*
 * Bit flags for document layout kinds that can be combined with bitwise OR.
 */
using System;

namespace Alrato.Ff.Core.Entities
	{
	[Flags]
	public enum DocumentLayoutTypes : int
		{
		None = 0,
		DocumentLayouts = 1,
		InvoiceLayouts = 2,
		CreditNoteLayouts = 4,
		QuoteLayouts = 8,
		SalesOrderLayouts = 16,
		DeliveryNoteLayouts = 32,
		ReminderLayouts = 64,
		CancellationNoteLayouts = 128,
		PaymentLayouts = 256,
		/// <summary>
		/// Holds every flag but DocumentLayouts: 2+4+8+16+32+64+128+256 = 510, and All adds 1 to
		/// give 511.
		/// </summary>
		NonAbstract = InvoiceLayouts | CreditNoteLayouts | QuoteLayouts | SalesOrderLayouts | ReminderLayouts | CancellationNoteLayouts | DeliveryNoteLayouts | PaymentLayouts,
		All = NonAbstract | DocumentLayouts
		}
	}
