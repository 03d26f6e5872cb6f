/*
 * Registers a customer payment from a form where the user picks a customer and open account
 * entries, and keeps the amount and the selection in step in both directions. Changing the
 * selection recomputes the amount, and typing an amount asks AccountService for a matching
 * selection; isCalculating stops each handler from retriggering the other. OnOkClick handles four
 * cases: nothing selected, only payments selected, an exact match, or a difference that opens a
 * second dialog. For a difference, AssignDifferences_OnOk finishes the work on the shared entries
 * list. Once a payment exists, the user can print or preview its receipt.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using PerpetuumSoft.Reporting.DOM;

namespace Alrato.Ff.App.Logic.Journal
{
    public class RegisterPaymentController : ControlControllerBase
    {
        #region Fields

        /// <summary>
        /// Re-entrancy guard, true while either recalculation handler is writing to the view, so
        /// the change it causes in the other direction returns at once.
        /// </summary>
        bool isCalculating;
        /// <summary>
        /// Set just before CloseForm so selection changes raised while the form closes don't
        /// recalculate the amount.
        /// </summary>
        bool isClosing;

        #region Dialog helpers

        /// <summary>
        /// Set by OnOkClick when it opens the difference dialog, then read back by
        /// AssignDifferences_OnOk when that dialog reports OK.
        /// </summary>
        IRegisterPaymentAssignDifferenceView assignEntriesView;
        /// <summary>
        /// Selected entries copied by OnOkClick; AssignDifferences_OnOk appends discounts and the
        /// new payment to this same list before closing the entries.
        /// </summary>
        List<IAccountEntry> entries;

        #endregion

        #endregion

        #region Constructors

        public RegisterPaymentController(IRegisterPaymentView view)
            : base(view)
        {
        }

        #endregion

        #region Properties

        public new IRegisterPaymentView View
        {
            get { return (IRegisterPaymentView)base.View; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Shows only the chosen customer's open entries and wires selection and customer changes
        /// before the base load runs.
        /// </summary>
        public override void OnLoad(EventArgs e)
        {
            View.AccountEntries.Customer = View.CustomerChooser.SelectedCustomer;
            View.AccountEntries.EntryStatusFilter = AccountEntryStatus.Open;

            View.AccountEntries.View.SelectedItemsChanged += View_OnSelectedItemsChanged;

            View.CustomerChooser.CustomerSet += CustomerChooser_OnCustomerSet;

            View.Date = DateTime.Today;

            base.OnLoad(e);
        }

        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);

            var baseCurrency = companyProfile.BaseCurrency;
            View.SetCurrencyFormat(baseCurrency.FormatString, baseCurrency.EditMask);
        }

        /// <summary>
        /// Sets the amount to the sum of the selected entries plus their rounding sum. For example,
        /// a sum of 120.00 with a rounding sum of 0.02 gives 120.02. A negative total is shown as
        /// 0. An empty selection leaves the amount untouched.
        /// </summary>
        void View_OnSelectedItemsChanged(object sender, EventArgs e)
        {
            if (isCalculating)
                return;
            if (isClosing)
                return;
            if (View.AccountEntries.View.SelectedItems.Count == 0)
                return;

            isCalculating = true;

            try
            {
                // This local shadows the entries field, so the list used by the OK path is not
                // changed here.
                var entries = Alrato.Data.Utils.CastEnumerable<IAccountEntry>(View.AccountEntries.View.SelectedItems);

                var sum = Session.GetService<AccountService>().SumOfAccountEntries(entries, false) + AccountService.GetRoundingSum(entries);

                // Writes only on a real difference, so an equal amount raises no needless change
                // in the view.
                if (sum != View.Amount)
                {
                    View.Amount = sum;
                }

                if (View.Amount < 0)
                {
                    View.Amount = 0;
                }
            }
            finally
            {
                isCalculating = false;
            }
        }

        void CustomerChooser_OnCustomerSet(Customer customer)
        {
            View.AccountEntries.Customer = customer;
        }

        #endregion

        #region Commands

        /// <summary>
        /// The amount check uses the raw sum of the selected entries, or that sum plus the rounding
        /// sum, so a selection that is off only by rounding still counts as an exact match.
        /// </summary>
        public void OnOkClick()
        {
            IEnumerable<IAccountEntry> selectedEntries = Alrato.Data.Utils.CastEnumerable<IAccountEntry>(View.AccountEntries.View.SelectedItems);

            Payment newPayment = null;

            AccountService accountService = Session.GetService<AccountService>();

            // Copied into the field so the difference dialog's OK handler can add entries to the
            // list OnOkClick later searches.
            entries = new List<IAccountEntry>(selectedEntries);

            decimal sum = accountService.SumOfAccountEntries(entries, false);

            // wrong payment -- exit here
            if (View.Amount < 0 && entries.Count == 0)
            {
                return;
            }

            // With nothing selected, the payment is created on its own and no entry is closed.
            if (entries.Count == 0 && sum == 0)
            {
                newPayment = CreatePayment();

                isClosing = true;
                CloseForm();
            }

            else if (entries.TrueForAll(X => X is Payment))
            {
                // Every selected entry is already a payment; after confirmation a standalone
                // payment is created and no entries are closed.
                DialogResult res = MessageBox.Show(View, Dialogs.OnlyPaymentsSelected,
                                                   Dialogs.OnlyPaymentsSelectedCaption, MessageBoxButtons.OKCancel,
                                                   MessageBoxIcon.Asterisk);
                if (res == DialogResult.Cancel)
                    return;

                if (res == DialogResult.OK)
                {
                    newPayment = CreatePayment();

                    isClosing = true;
                    CloseForm();
                }
            }
            else if ((sum == View.Amount) || (sum + AccountService.GetRoundingSum(entries) == View.Amount))
            {
                // Exact match. A payment is added only when the selection sums above zero, e.g.
                // invoices totalling 100 paid with 100. It is then closed together with them in
                // one transaction. When credits make the sum zero or negative, the entries are
                // closed with no new payment.
                var transOp = new Session.TransactionalOperation(() =>
                {
                    if (sum > 0)
                    {
                        newPayment = CreatePayment();
                        entries.Add(newPayment);
                    }

                    accountService.CloseEntries(entries, true);
                });

                // isClosing is set and the form closed only when the transaction succeeds, so no
                // selection-change recalculation runs while the form is closing after a
                // successful save.
                if (!TryExecTransactionally(transOp, true))
                    return;

                isClosing = true;
                CloseForm();
            }
            else
            {
                // create payment partially and assign differences
                IControlFormView window = ShellController.BootStrapper.CreateViewInWindow<IRegisterPaymentAssignDifferenceView>(out assignEntriesView);

                // The difference dialog lets the user assign the gap between the entries' sum and
                // the typed amount, such as cash discounts per invoice.
                RegisterPaymentAssignDifferenceController assign = assignEntriesView.Controller;

                assign.Load(entries, View.Amount);

                assign.Ok += AssignDifferences_OnOk;
                // Cancel only closes the dialog; this form and its selection stay as they were.
                assign.Cancel += (sender, e) => window.Close();

                // Modal, so the lines below run only after the dialog has closed, and after
                // AssignDifferences_OnOk if OK was chosen.
                window.ShowDialog(View);

                // The handler cannot return its payment, so it is recovered as the most recently
                // created Payment in the shared list.
                newPayment = entries.Where(X => X is Payment).OrderBy(x => x.DateCreated).LastOrDefault() as Payment;
            }

            // The receipt prompt's Yes prints directly and OK opens a preview; any other answer
            // does nothing.
            if (newPayment != null)
            {
                DialogResult result = ShellController.BootStrapper.ShowPaymentReceiptMessage(DismissableMessageHelper.Keys.PaymentReceiptDialog);
                if (result == DialogResult.Yes)
                {
                    Print(newPayment);
                }

                if (result == DialogResult.OK)
                {
                    ShowPrintPreview(newPayment);
                }
            }
        }

        /// <summary>
        /// Runs as one transaction. It adds a cash discount for each invoice with a nonzero
        /// discount and recomputes the balance. If the balance is still positive, it creates the
        /// payment and recomputes again. When a correction entry is requested or the balance is
        /// exactly zero, every entry is closed; otherwise they are closed partially.
        /// </summary>
        void AssignDifferences_OnOk(object sender, EventArgs e)
        {
            Payment newPayment = null;
            TryExecTransactionally(new Session.TransactionalOperation(() =>
            {
                AccountService accountService = Session.GetService<AccountService>();

                foreach (var entry in assignEntriesView.Controller.InvoiceEntries)
                {
                    if (entry.DiscountAmount != 0)
                    {
                        entries.Add(Create.CashDiscount(entry.Entry as Invoice,
                                                        entry.DiscountAmount));
                    }
                }

                decimal rest = accountService.SumOfAccountEntries(entries, false);

                if (rest > 0)
                {
                    newPayment = CreatePayment();

                    entries.Add(newPayment);

                    rest = accountService.SumOfAccountEntries(entries, false);
                }

                if (assignEntriesView.CreateCorrectionEntry || rest == 0)
                    accountService.CloseEntries(entries, true);

                else
                    accountService.ClosePartialEntries(entries);

                // Both dialogs are closed inside the transactional operation, after the entries
                // have been closed.
                assignEntriesView.Controller.CloseForm();

                isClosing = true;
                CloseForm();
            }), true);
        }

        /// <summary>
        /// Throws CustomerIsNotSetException without a selected customer; otherwise it uses the
        /// view's date, amount and note.
        /// </summary>
        Payment CreatePayment()
        {
            var customer = View.CustomerChooser.SelectedCustomer;
            if (customer == null)
                throw new CustomerIsNotSetException();

            TrackerbirdHelper.FeatureTrack("Pay", "PaymentCreated");

            return Create.Payment(customer, View.Date, View.Amount, View.Note);
        }

        public void OnCancel()
        {
            CloseForm();
        }

        /// <summary>
        /// Selects the entries the service suggests for the typed amount. The guard makes the
        /// resulting selection change leave the typed amount alone.
        /// </summary>
        public void OnAmountChanged()
        {
            if (isCalculating)
                return;

            isCalculating = true;

            try
            {
                var customer = View.AccountEntries.Customer;

                if (customer != null)
                {
                    var suggestion = Session.GetService<AccountService>().SuggestPayment(customer, View.Amount);

                    if (suggestion != null)
                    {
                        var entries = new List<Voucher>();

                        foreach (var spe in suggestion)
                        {
                            // Suggestions carry their entry, which is cast to Voucher because
                            // SelectItems takes the grid's item type.
                            entries.Add((Voucher)spe.Entry);
                        }

                        View.AccountEntries.View.SelectItems(entries);
                    }
                }
            }
            finally
            {
                isCalculating = false;
            }
        }

        public void OnClearSelectedEntries()
        {
            View.AccountEntries.ClearSelectedItems();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Prints the receipt only if the print dialog is confirmed. When the receipt is already
        /// Sent and PDF saving is on, it also writes the same rendered document as a PDF to the
        /// archive path, creating the folder first. Attachments are appended when that setting is
        /// on.
        /// </summary>
        public void Print(Payment payment)
        {
            TrackerbirdHelper.FeatureTrack("PaymentController", "PaymentPrinted");

            PrinterSettings settings;
            bool dialogOK = ShellController.ShowPrintDialog(out settings);

            if (dialogOK)
            {
                var paymentReceipt = payment.PaymentReceipt;
                var reportProperties = new ReportProperties(RenderTarget.Printer);
                PerpetuumSoft.Reporting.DOM.Document document = null;
                document = Session.GetService<ReportingService>().RenderDocument(paymentReceipt, reportProperties);

                ReportingUtils.PrintDocument(document, settings);
                TrackerbirdHelper.FeatureTrack("Layout", paymentReceipt.DocumentLayout.TemplateResolved);

                if ((paymentReceipt.Status == DocumentStatus.Sent) && UserSettings.Default.SavePDFs)
                {
                    string suggested = VoucherHelper.SuggestedFilename(paymentReceipt);
                    string suggestedWithPath = PdfArchivingHelper.GetActualPdfBackupFilePath(suggested + ".pdf");

                    if (!Directory.Exists(Directory.GetParent(suggestedWithPath).FullName))
                        Directory.CreateDirectory(Directory.GetParent(suggestedWithPath).FullName);

                    if (UserSettings.Default.PrintAttachmentsWithDocument)
                    {
                        DocumentAttachmentHelper.AppendAttachmentsToFile(Context, paymentReceipt, ReportingUtils.GetPdf(document), suggestedWithPath);
                    }
                    else
                        File.WriteAllBytes(suggestedWithPath, ReportingUtils.GetPdf(document));
                }
            }
        }

        public virtual void ShowPrintPreview(Payment payment)
        {
            TrackerbirdHelper.FeatureTrack("PaymentController", "PaymentPrintPreviewed");

            PaymentReceipt document = payment.PaymentReceipt;
            ReportingService reportingService = Session.GetService<ReportingService>();

            // Passes a render callback rather than a finished document, so the preview can render
            // the receipt for whatever target type it requests.
            ShellController.ShowPrintPreview(type => reportingService.RenderDocument(document,
                                                                                     new ReportProperties(type, consistent: UserSettings.Default.ConsistentReportQuantity)),
                                             VoucherHelper.SuggestedFilename(document));
        }

        #endregion
    }
}
