/*
 * Controller for the invoice item list; it only narrows the shared sales-items controller's view
 * to IInvoiceItemsView.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Documents
{
    public class InvoiceItemsController : SalesItemsController
    {
        public InvoiceItemsController(IInvoiceItemsView view) : base(view) { }

        public new IInvoiceItemsView View { get { return (IInvoiceItemsView)base.View; } }
    }
}
