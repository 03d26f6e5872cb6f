/*
 * Tags each of the ten number-series editors in the view with the series type it manages when the
 * control loads, so each editor handles one kind of numbering, such as customers, invoices or
 * credit notes. All assignments run in one ExecTransactionally call.
 */
using System;

using Alrato.Ff.Core.Entities;

using DataObjects.NET;


namespace Alrato.Ff.App.Logic.Settings
{
    public class NumberSeriesController : ControlControllerBase
    {
        public NumberSeriesController(INumberSeriesView view)
            : base(view)
        {
        }

        #region View

        public INumberSeriesView View
        {
            get { return (INumberSeriesView)base.View; }
        }

        #endregion

        public override void OnLoad(EventArgs e)
        {
            // The usages are assigned before base.OnLoad runs, so they are already in place when
            // the base load step executes.
            ExecTransactionally(
                delegate
                    {
                        View.CustomerNumberSeries.NumberSeriesUsage = NumberSeriesType.Customer;
                        View.InvoiceNumberSeries.NumberSeriesUsage = NumberSeriesType.Invoice;
                        View.CreditNoteNumberSeries.NumberSeriesUsage = NumberSeriesType.CreditNote;
                        View.QuoteNumberSeries.NumberSeriesUsage = NumberSeriesType.Quote;
                        View.SalesOrderNumberSeries.NumberSeriesUsage = NumberSeriesType.SalesOrder;
                        View.DeliveryNoteNumberSeries.NumberSeriesUsage = NumberSeriesType.DeliveryNote;
                        View.ReminderNumberSeries.NumberSeriesUsage = NumberSeriesType.Reminder;
                        View.PaymentNumberSeries.NumberSeriesUsage = NumberSeriesType.Payment;
                        View.CorrectionNumberSeries.NumberSeriesUsage = NumberSeriesType.Correction;
                        View.CashDiscountNumberSeries.NumberSeriesUsage = NumberSeriesType.CashDiscount;
                    });
            base.OnLoad(e);
        }
    }
}
