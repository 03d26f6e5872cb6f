/*
 * Drives a customer details view: when a customer is loaded it binds the customer to the view and
 * fills the billing and delivery address choosers and the phone and email lists, or loads them all
 * with null when there is no customer. Picking an address in either chooser calls back into
 * UseBillingAddress or UseDeliveryAddress, which write the choice onto the selected customer. The
 * _customer field keeps the last loaded customer and decides whether a company profile load clears
 * the text boxes.
 */
namespace Alrato.Ff.App.Logic.Customers
{
    using System;
    using System.Runtime.CompilerServices;
    using Alrato.Ff.Core;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Localization;
    using Alrato.Ff.App.Logic.Shared;

    public class CustomerDetailsController : ObjectController
    {
        private Customer _customer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomerDetailsController(ICustomerDetailsView view)
            : base(view)
        {
        }

        public new ICustomerDetailsView View {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ICustomerDetailsView)base.View; }
        }

        public override Type ObjectType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return typeof(Customer); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoadObject(DataObjects.NET.DataObject obj)
        {
            TrackerbirdHelper.FeatureTrack("CustomerDetails", "CustomerDetailsLoaded");
            // A null object stays null here, but a selected object of another type throws
            // InvalidCastException.
            this._customer = (Customer)obj;
            this.View.SetDataBinding(this._customer);
            if (this._customer == null)
            {
                // With no customer, the choosers get null lists and empty handlers, so picking an
                // address changes nothing.
                this.View.BillingAddress.Load(null, null, delegate(Address address) { });
                this.View.DeliveryAddress.Load(null, null, delegate(Address address) { });
                this.View.PhoneNumbers.LoadPhoneNumbers(null);
                this.View.EmailAddresses.LoadEmailAddresses(null);
            }
            else
            {
                // The handler is bound to this controller and writes the picked address back onto
                // the customer.
                this.View.BillingAddress.Load(
                    this._customer.Addresses, 
                    this._customer.BillingAddress, 
                    new AddressChooserController.UseAddressHandler(this.UseBillingAddress)
                    );
                this.View.DeliveryAddress.Load(
                    this._customer.Addresses, 
                    this._customer.DeliveryAddress, 
                    new AddressChooserController.UseAddressHandler(this.UseDeliveryAddress)
                    );
                this.View.PhoneNumbers.LoadPhoneNumbers(_customer.PhoneNumbers);
                this.View.EmailAddresses.LoadEmailAddresses(_customer.EmailAddresses);
            }

            // Runs after the view is filled; ObjectController's own version is empty.
            base.OnLoadObject(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UseDeliveryAddress(Address address)
        {
            // Reads SelectedObject rather than _customer, so the address goes to whatever customer
            // is selected when the chooser fires.
            TrackerbirdHelper.FeatureTrack("CustomerDetails", "UseDeliveryAddress");
            ((Customer)this.SelectedObject).DeliveryAddress = address;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UseBillingAddress(Address address)
        {
            TrackerbirdHelper.FeatureTrack("CustomerDetails", "UseBillingAddress");
            ((Customer)this.SelectedObject).BillingAddress = address;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            // This is a non-virtual call to ObjectController's empty OnLoadObject, not this
            // class's override, so _customer and the view bindings are left as they were.
            base.OnLoadObject(null);

            // The text boxes are only cleared when no customer is loaded.
            if (this._customer == null)
                this.View.ClearTextBoxes();
        }
    }
}
