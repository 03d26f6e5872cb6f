/*
 * Binds the generic document repository to delivery notes and the DeliveryNote entity type.
 */
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class DeliveryNoteRepository : DocumentRepository<IDeliveryNote, DeliveryNote>, IDeliveryNoteRepository
    {
        public DeliveryNoteRepository(PluginBridge bridge)
            : base(bridge)
        {
        }
    }
}
