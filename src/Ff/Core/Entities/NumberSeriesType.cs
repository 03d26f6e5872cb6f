/*
 * Bit flags naming what a number series numbers; the values can be combined.
 */
namespace Alrato.Ff.Core.Entities
	{
	using System;

	[Flags]
	public enum NumberSeriesType
		{
		None = 0,

		Invoice = 1, 

		CreditNote = 2, 

		SalesOrder = 4, 

		Quote = 8, 

		DeliveryNote = 16, 

		Customer = 32,

		Reminder = 64,

		Payment = 128,

		Correction = 256,

		CashDiscount = 512
		}
	}
