/*
 * Number series page exposing ten EntityNumberSeriesController properties, one for each kind:
 * customers, invoices, credit notes, quotes, sales orders, delivery notes, reminders, payments,
 * corrections and cash discounts.
 */
namespace Alrato.Ff.App.Logic.Settings
{
	public interface INumberSeriesView : IView
	{
		EntityNumberSeriesController CustomerNumberSeries { get; }
		EntityNumberSeriesController InvoiceNumberSeries { get; }
		EntityNumberSeriesController CreditNoteNumberSeries { get; }
		EntityNumberSeriesController QuoteNumberSeries { get; }
		EntityNumberSeriesController SalesOrderNumberSeries { get; }
		EntityNumberSeriesController DeliveryNoteNumberSeries { get; }
		EntityNumberSeriesController ReminderNumberSeries { get; }
		EntityNumberSeriesController PaymentNumberSeries { get; }
		EntityNumberSeriesController CorrectionNumberSeries { get; }
		EntityNumberSeriesController CashDiscountNumberSeries { get; }
	}
}
