/*
 * Presents a customer entity to plugins as ICustomer. Number, Salutation and Name read and write
 * the entity directly. The address properties translate between the entity's Address objects and
 * IAddress wrappers through the shared EntityWrapperContext.
 */
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class CustomerWrapper : EntityWrapper, ICustomer
    {
        public CustomerWrapper(EntityWrapperContext context, Core.Entities.EntityBase source)
            : base(context, source) { }
        protected new Core.Entities.Customer Source
        {
            get { return (Core.Entities.Customer) base.Source; }
        }
        public int Number
        {
            get { return Source.Number; }
            set { Source.Number = value; }
        }
        public string Salutation
        {
            get { return Source.Salutation; }
            set { Source.Salutation = value; }
        }
        public string Name
        {
            get { return Source.Name; }
            set { Source.Name = value; }
        }
        public IAddress BillingAddress
        {
            // Context.Get returns null when the customer has no billing address and otherwise the
            // cached wrapper, so repeated reads in one context yield the same IAddress object.
            get { return Context.Get<IAddress>(Source.BillingAddress); }
            set
            {
                // Resolve gives null for a null value, which clears the address, and throws
                // NotSupportedException for an IAddress that is not one of these wrappers.
                Core.Entities.Address address = Context.Resolve<Core.Entities.Address>(value);
                if (address != null)
                {
                    // The customer stores the result of GetSnapshot, not the address object the
                    // caller passed in.
                    address = address.GetSnapshot();
                }
                Source.BillingAddress = address;
            }
        }
        public IAddress DeliveryAddress
        {
            get { return Context.Get<IAddress>(Source.DeliveryAddress); }
            set
            {
                // The delivery address setter follows the same steps as the billing address
                // setter: a null value clears the address, and a non-null one is resolved and
                // stored as its snapshot.
                Core.Entities.Address address = Context.Resolve<Core.Entities.Address>(value);
                if (address != null)
                {
                    address = address.GetSnapshot();
                }
                Source.DeliveryAddress = address;
            }
        }
    }
}
