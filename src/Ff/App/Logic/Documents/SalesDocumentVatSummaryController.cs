/*
 * Fills the VAT summary view from a sales document's VAT specification, and clears the view when
 * it is given no document.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
    public class SalesDocumentVatSummaryController : ControlControllerBase
    {
        public SalesDocumentVatSummaryController(ISalesDocumentVatSummaryView view) : base(view) { }

        public new ISalesDocumentVatSummaryView View
        {
            get { return (ISalesDocumentVatSummaryView)base.View; }
        }

        public void LoadDocument(SalesDocument salesDocument)
        {
            if (salesDocument == null)
            {
                View.Clear();
            }
            else
            {
                View.Show(salesDocument.VatSpecification);
            }
        }
    }
}
