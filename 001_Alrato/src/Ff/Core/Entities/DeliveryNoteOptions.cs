/*
 * Delivery note options; Resolve passes this object and a property selector to FallbackHelper.Get
 * and returns its result.
 */
using DataObjects.NET;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
    public abstract class DeliveryNoteOptions : DocumentOptionsBase
    {
        public virtual T Resolve<T>(GetTypeMemberValueHandler<T, DeliveryNoteOptions> propertyHandler)
        {
            return FallbackHelper.Get(this, propertyHandler);
        }

        protected DeliveryNoteOptions()
        {
        }
    }
}
