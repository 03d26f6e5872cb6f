/*
 * Drives the totals panel of a sales document. LoadDocument remembers the document and locks the
 * panel when there is no document or the document is locked. It then fills one of three layouts
 * chosen by VAT mode, and ApplyDepositFunctionality adds deposit and outstanding figures for
 * invoices only. Discount edits from the panel are written straight into the remembered document.
 */
using Alrato.Ff.Core.Entities;
using System.Linq;

namespace Alrato.Ff.App.Logic.Documents
{
    public class SalesDocumentSummaryController : ControlControllerBase
    {
        /// <summary>
        /// Last document passed to LoadDocument; OnDiscountChanged writes into it and ignores input
        /// while it is null.
        /// </summary>
        private SalesDocument currentDocument;

        public SalesDocumentSummaryController(ISalesDocumentSummaryView view) : base(view) { }
        public new ISalesDocumentSummaryView View
        {
            get { return (ISalesDocumentSummaryView)base.View; }
        }

        public void LoadDocument(SalesDocument document)
        {
            currentDocument = document;
            // A null document is treated as locked, so the view is locked whenever nothing is
            // loaded.
            View.SetLocked(document != null ? document.IsLocked : true);
            if (document == null)
            {
                // Clears the panel by showing the net layout with all five figures at zero.
                View.ShowNet(0, 0, 0, 0, 0);
            }
            else
            {
                // The document's currency supplies the format and edit mask, so a document without
                // a currency fails here.
                View.SetCurrencyFormat(document.Currency.FormatString, document.Currency.EditMask);
                if (currentDocument.VatMode == VatMode.Net)
                {
                    View.ShowNet(
                        document.NetTotalBeforeDiscount,
                        document.Discount,
                        currentDocument.NetTotal,
                        currentDocument.VatTotal,
                        currentDocument.GrossTotal);
                }
                else if (currentDocument.VatMode == VatMode.Gross)
                {
                    View.ShowGross(
                        document.GrossTotalBeforeDiscount,
                        document.Discount,
                        currentDocument.GrossTotal,
                        currentDocument.VatTotal);
                }
                else
                {
                    // Any VAT mode other than Net or Gross ends up in this branch, which shows no
                    // VAT total.
                    View.ShowNoVat(
                        document.GrossTotalBeforeDiscount,
                        document.Discount,
                        currentDocument.GrossTotal);
                }
                ApplyDepositFunctionality(currentDocument);
            }
        }

        public void OnDiscountChanged(decimal discount)
        {
            if (currentDocument != null)
            {
                currentDocument.Discount = discount;
            }
        }

        /// <summary>
        /// Uses the parameter, not the field of the same name. Documents that are not invoices hide
        /// both the deposit and outstanding figures.
        /// </summary>
        public void ApplyDepositFunctionality(SalesDocument currentDocument)
        {
            var currentInvoice = currentDocument as Invoice;
            if (currentInvoice != null)
            {
                if (currentInvoice.RegisteredDeposits.Any())
                {
                    View.ShowDeposit(currentInvoice.TotalDepositedAmount, true);
                    // The outstanding amount is reduced by deposits and clamped at zero, for
                    // example 100 − 120 shows 0.
                    decimal outstandingAmount = (currentInvoice.OutstandingAmount - currentInvoice.TotalDepositedAmount);
                    outstandingAmount = outstandingAmount >= 0 ? outstandingAmount : 0;
                    View.ShowOutstanding(outstandingAmount);
                }
                else
                {
                    View.HideDeposit();
                    View.HideOutstanding();
                }

                // For sent or cancelled invoices this overrides whatever was shown above. The
                // deposit becomes GrossTotal − OutstandingAmount, for example 500 − 200 shows 300.
                // The raw OutstandingAmount is shown with no deposit deduction and no clamping.
                if (currentInvoice.Status == DocumentStatus.Sent || currentInvoice.Status == DocumentStatus.Cancelled)
                {
                    View.ShowDeposit(currentInvoice.GrossTotal - currentInvoice.OutstandingAmount , false);
                    View.ShowOutstanding(currentInvoice.OutstandingAmount);
                }
            }
            else
            {
                View.HideDeposit();
                View.HideOutstanding();
            }
        }

        public bool AreDepositsShowing()
        {
            return View.AreDepositsShowing();
        }
    }
}
