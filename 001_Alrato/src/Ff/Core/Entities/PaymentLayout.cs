/*
 * Abstract layout type for payments, adding nothing to DocumentLayout.
 */
namespace Alrato.Ff.Core.Entities
{
    public abstract class PaymentLayout : DocumentLayout
    {
        protected PaymentLayout()
        {
        }
    }
}
