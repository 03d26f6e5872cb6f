/*
 * Controller for the quote item list; it only narrows the shared sales-items view type to
 * IQuoteItemsView.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Documents
{
    public class QuoteItemsController : SalesItemsController
    {
        public QuoteItemsController(IQuoteItemsView view) : base(view) { }

        public new IQuoteItemsView View { get { return (IQuoteItemsView)base.View; } }
    }
}
