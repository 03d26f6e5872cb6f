/*
 * Exposes a credit note entity to plugins through ICreditNote, reusing all sales document
 * behaviour and only narrowing Source to the credit note type.
 */
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class CreditNoteWrapper : SalesDocumentWrapper, ICreditNote
    {
        public CreditNoteWrapper(EntityWrapperContext context, Core.Entities.EntityBase source) : base(context, source) { }

        protected new Core.Entities.CreditNote Source
        {
            // The cast throws InvalidCastException if the wrapped entity is not a CreditNote.
            get { return (Core.Entities.CreditNote) base.Source; }
        }
    }
}
