/*
 * Payment options; Resolve hands this object and a property selector to FallbackHelper.Get.
 */
using DataObjects.NET;

namespace Alrato.Ff.Core.Entities
{
    public abstract class PaymentOptions : DocumentOptionsBase
    {
        public virtual T Resolve<T>(GetTypeMemberValueHandler<T, PaymentOptions> propertyHandler)
        {
            return FallbackHelper.Get(this, propertyHandler);
        }

        protected PaymentOptions()
        {
        }
    }
}
