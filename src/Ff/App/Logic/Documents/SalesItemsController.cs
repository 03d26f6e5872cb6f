/*
 * Item grid controller for sales documents. On top of the base document loading, it sets the VAT
 * mode, VAT groups and currency format, and it passes the selected item to an optional calculation
 * controller. A document with no VAT zone cannot be priced, so it is cancelled after a warning.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Documents
{
    public class SalesItemsController : ItemsController
    {
        public SalesItemsController(ISalesItemsView view)
            : base(view)
        {
        }

        public new ISalesItemsView View
        {
            get { return (ISalesItemsView)base.View; }
        }

        private SalesItemCalculationController salesItemCalculationController;

        /// <summary>
        /// Unlike the base, this does not refresh the toolbars. It only forwards the selected item,
        /// cast to SalesItem, when a calculation controller has been set.
        /// </summary>
        public override void OnItemSelected()
        {
            if (salesItemCalculationController != null)
                salesItemCalculationController.LoadSalesItem((SalesItem)View.SelectedItem);
        }

        public void SetSalesItemCalculationController(SalesItemCalculationController controller)
        {
            salesItemCalculationController = controller;
        }

        public override void LoadDocument(ItemsDocument itemsDocument)
        {
            base.LoadDocument(itemsDocument);
            // The cast runs after the base load, so a document that is not a sales document throws
            // here. A null document gives VAT mode Net.
            SalesDocument document = (SalesDocument) itemsDocument;

            View.SetVatMode(document == null ? VatMode.Net : document.VatMode);
            if (document != null)
            {
                VatZone vatZone = document.VatZone;
                Invoice invoice = document as Invoice;
                // VAT groups are resolved by date: an invoice's delivery date is used when it has
                // one, otherwise the document date. For example, an invoice with no delivery date
                // uses its own date.
                DateTime? date = invoice == null ? new DateTime?() : invoice.DeliveryDate;
                if (date == null) date = itemsDocument.Date;

                if (vatZone == null)
                {
                    // An already cancelled document is neither warned about again nor
                    // re-cancelled.
                    if (document.Status != DocumentStatus.Cancelled)
                    {
                        MessageBox.Show(
                                string.Format(Strings.DisableDocumentDueToInvalidVatZone, document.VoucherType,
                                              document.Number, document.CompanyProfile.Country.TaxName),
                                Strings.DisableDocumentDueToInvalidVatZoneCaption, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);

                        document.SetStatus(DocumentStatus.Cancelled);
                    }
                }
                else
                    View.LoadVatGroups(Context.CompanyProfile.Country.VatGroups, vatZone, date.Value);

                Currency currency = document.Currency;
                // The grid's money display and edit masks follow the document's currency.
                View.SetCurrencyFormat(currency.FormatString, currency.EditMask, currency.EditMaskDetailed);
            }
        }
    }
}
