/*
 * Credit note item editing reuses the sales item controller unchanged and only exposes the view
 * under its credit-note interface.
 */
namespace Alrato.Ff.App.Logic.Documents
{
    public class CreditNoteItemsController : SalesItemsController
    {
        public CreditNoteItemsController(ICreditNoteItemsView view)
            : base(view)
        {
        }

        public new ICreditNoteItemsView View
        {
            get { return (ICreditNoteItemsView)base.View; }
        }
    }
}
