/*
 * Abstract layout type for delivery notes, adding nothing to ItemsDocumentLayout.
 */
namespace Alrato.Ff.Core.Entities
{
    public abstract class DeliveryNoteLayout : ItemsDocumentLayout
    {
        protected DeliveryNoteLayout()
        {
        }
    }
}
