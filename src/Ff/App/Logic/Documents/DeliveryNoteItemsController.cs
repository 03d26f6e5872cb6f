/*
 * Delivery note item editing uses the generic items controller and only retypes its view.
 */
namespace Alrato.Ff.App.Logic.Documents
{
    public class DeliveryNoteItemsController : ItemsController
    {
        public new IDeliveryNoteItemsView View
        {
            get { return (IDeliveryNoteItemsView)base.View; }
        }

        public DeliveryNoteItemsController(IDeliveryNoteItemsView view)
            : base(view)
        {
        }
    }
}
