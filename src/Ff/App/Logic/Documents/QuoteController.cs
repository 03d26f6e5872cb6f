/*
 * Drives the quote editing screen on top of the shared sales-document controller. Whenever a quote
 * loads or its customer changes, it rebuilds the delivery-address chooser from that customer's
 * addresses. Addresses and payment terms the user picks are written back to the quote as
 * snapshots. Tool clicks are recorded for usage tracking, and three keys create a sales order,
 * invoice or delivery note from the quote and open it through the shell before every key is passed
 * to the base controller. Status changes must be confirmed by the user and run in a transaction,
 * and the view is reset to the old status if the user refuses or the transaction fails.
 */
using System;
using Alrato.Ff.Core.Entities;
using DataObjects.NET;
using Alrato.Data.Entities;
using System.Windows.Forms;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.Shared;
using DataObject = DataObjects.NET.DataObject;

namespace Alrato.Ff.App.Logic.Documents
{
    public class QuoteController : SalesDocumentController
    {
        public QuoteController(IQuoteView view)
            : base(view)
        {
            // Selects the quote layout set on the view when the controller is constructed.
            view.SetDocumentLayoutType(DocumentLayoutTypes.QuoteLayouts);
        }
        public new IQuoteView View { get { return (IQuoteView)base.View; } }
        /// <summary>
        /// Reports Quote as the entity type this controller edits, so the SelectedObject casts
        /// below expect a Quote.
        /// </summary>
        public override Type ObjectType
        {
            get
            {
                return typeof(Quote);
            }
        }

        /// <summary>
        /// With no quote selected, SetCustomer is skipped and the chooser gets a null address list
        /// and a null current address. A quote without a customer still sets the current address
        /// but gets a null list. The handler passed in sends the user's pick back to
        /// UseDeliveryAddress.
        /// </summary>
        private void LoadDeliveryAddress()
        {
            Quote quote = (Quote)SelectedObject;
            Address deliveryAddress = quote != null ? quote.DeliveryAddress : null;
            if (quote != null)
            {
                View.DeliveryAddressChooser.SetCustomer(quote.Customer);
            }
            View.DeliveryAddressChooser.Load(quote != null && quote.Customer != null ? quote.Customer.Addresses : null, deliveryAddress, new AddressChooserController.UseAddressHandler(UseDeliveryAddress));
        }

        /// <summary>
        /// Stores the GetSnapshot result on the quote, not the chosen address itself. A null
        /// address clears the delivery address, and nothing happens when no quote is selected.
        /// </summary>
        private void UseDeliveryAddress(Address address)
        {
            Quote quote = (Quote)SelectedObject;
            if (quote != null)
            {
                quote.DeliveryAddress = address != null ? address.GetSnapshot() : null;
            }
        }

        /// <summary>
        /// The chooser is refreshed after base loading on every object load.
        /// </summary>
        protected override void OnLoadObject(DataObject obj)
        {
            base.OnLoadObject(obj);
            LoadDeliveryAddress();
        }

        /// <summary>
        /// Refreshing here makes the chooser's address list follow the newly set customer.
        /// </summary>
        protected override void OnCustomerSet(Customer customer)
        {
            base.OnCustomerSet(customer);
            LoadDeliveryAddress();
        }

        public override string NewObjectCaption
        {
            get { return Strings.NewQuoteText; }
        }

        public override NumberSeriesType NumberSeriesUsage
        {
            get { return NumberSeriesType.Quote; }
        }

        protected override Alrato.Ff.App.Api.ApplicationContext CurrentApplicationContext
        {
            get { return Alrato.Ff.App.Api.ApplicationContext.Quote; }
        } 

        /// <summary>
        /// Ignored when either the terms or the selected quote is null; otherwise the quote keeps a
        /// snapshot of the terms.
        /// </summary>
        public void PaymentTermsSelected(PaymentTerms paymentTerms)
        {
            if (paymentTerms != null && SelectedObject != null)
                ((Quote)SelectedObject).PaymentTerms = paymentTerms.GetSnapshot();
        }

        /// <summary>
        /// Keys starting with "Action_" are all tracked under one shared name, and other keys are
        /// tracked under their own value. Every key, including the three handled here, still
        /// reaches base.OnToolClick after the switch.
        /// </summary>
        public override void OnToolClick(string key)
        {
            // Tracking:
            if (key.StartsWith("Action_"))
                TrackerbirdHelper.FeatureTrack("QuoteTool", "CustomAction");
            else
                TrackerbirdHelper.FeatureTrack("QuoteTool", key.Clone().ToString());

            switch (key)
            {
                case "CreateSalesOrder":
                    // A null number series from GetNumberSeries means nothing is created or
                    // opened.
                    NumberSeries numberSeries = GetNumberSeries(NumberSeriesType.SalesOrder, Strings.NewSalesOrderText);
                    if (numberSeries != null)
                    {
                        Quote quote = (Quote)SelectedDocument;
                        ShellController.OpenVoucher(quote.CreateSalesOrder(numberSeries));
                    }
                    break;

                case "CreateInvoice":
                    NumberSeries invoiceNumberSeries = GetNumberSeries(NumberSeriesType.Invoice, Strings.NewInvoiceText);
                    if (invoiceNumberSeries != null)
                    {
                        Quote quote = (Quote)SelectedDocument;
                        // The status is read before creation so a change caused by CreateInvoice
                        // can be detected and reported to the user afterwards.
                        var oldStatus = quote.QuoteStatus;
                        ShellController.OpenVoucher(quote.CreateInvoice(invoiceNumberSeries));

                        if (oldStatus != quote.QuoteStatus)
                        {
                            var subject = String.Format(Strings.StatusOfDocumentChanged, quote.Name, Alrato.Data.Settings.GetEnumAlias(quote.QuoteStatus));
                            MessageBox.Show(subject, Strings.SetStatusWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    break;

                case "CreateDeliveryNote":
                    NumberSeries deliveryNoteNumberSeries = GetNumberSeries(NumberSeriesType.DeliveryNote, Strings.NewDeliveryNoteText);
                    if (deliveryNoteNumberSeries != null)
                    {
                        Quote quote = (Quote)SelectedDocument;
                        // Same status check as for invoices: a change caused by creating the
                        // delivery note is reported in an information box.
                        var oldStatus = quote.QuoteStatus;
                        ShellController.OpenVoucher(quote.CreateDeliveryNote(deliveryNoteNumberSeries));

                        if (oldStatus != quote.QuoteStatus)
                        {
                            var subject = String.Format(Strings.StatusOfDocumentChanged, quote.Name, Alrato.Data.Settings.GetEnumAlias(quote.QuoteStatus));
                            MessageBox.Show(subject, Strings.SetStatusWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    break;
            }
            base.OnToolClick(key);
        }

        /// <summary>
        /// Does nothing when no quote is selected or the requested status equals the current one.
        /// If the user answers No, or the transactional update fails, the view is set back to the
        /// old status. On success the view keeps the status the user chose.
        /// </summary>
        public void SetQuoteStatus(QuotesStatus status)
        {
            var oldStatus = GetQuoteStatus();
            Quote quote = (Quote)SelectedDocument;
            if (quote != null && status != oldStatus)
            {
                DialogResult dr = MessageBox.Show(View, Strings.SetStatusWarningText,
                        Strings.SetStatusWarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    Session.TransactionalOperation execTransact = new Session.TransactionalOperation(delegate { quote.QuoteStatus = status; });
                    var executedOk = TryExecTransactionally(execTransact);
                    if (!executedOk)
                    {
                        View.SetStatus(oldStatus);
                        return;
                    }
                }
                else
                    View.SetStatus(oldStatus);
            }
        }

        /// <summary>
        /// Dereferences SelectedDocument directly, so a quote must be selected before calling this.
        /// </summary>
        public QuotesStatus GetQuoteStatus()
        {
            Quote quote = (Quote)SelectedDocument;
            return (quote.QuoteStatus);
        }
    }
}
