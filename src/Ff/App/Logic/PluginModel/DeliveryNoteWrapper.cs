/*
 * Exposes a delivery note entity as IDeliveryNote, inheriting everything from
 * ItemsDocumentWrapper.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class DeliveryNoteWrapper : ItemsDocumentWrapper, IDeliveryNote
    {
        public DeliveryNoteWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) { }
    }
}
