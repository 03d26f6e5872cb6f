/*
 * Delivery note entity whose items are DeliveryNoteItem objects and whose default messages, layout
 * and email template come from delivery-note settings resolved per customer; an invoice can be
 * produced from it. Changing the customer refreshes the delivery address, and possibly the billing
 * address, as snapshots, and OnPropertyChanged rejects any billing address that is not a snapshot.
 */
namespace Alrato.Ff.Core.Entities
{
    using System;
    using DataObjects.NET;
    using DataObjects.NET.Attributes;
    using Alrato.Common;
    using Alrato.Ff.Core.Core;
    using Alrato.Ff.Core.Exceptions;

    public abstract class DeliveryNote : ItemsDocument
    {
        [BlockDeletion]
        public abstract Address BillingAddress { get; set; }

        /// <summary>
        /// Refuses to create items while the company profile has no current license, throwing
        /// ValidLicenseNotFoundException; otherwise the new item gets this note as its constructor
        /// argument.
        /// </summary>
        protected override Item CreateItem()
        {
            if (CompanyProfile.CurrentLicense == null)
            {
                throw new ValidLicenseNotFoundException(CompanyProfile);
            }

            return Session.CreateObject<DeliveryNoteItem>(new object[] { this });
        }

        protected virtual void OnCreate(CompanyProfile companyProfile)
        {
            OnCreate(companyProfile, companyProfile.DeliveryNoteOptions.NumberSeries);
        }

        protected override string GetDefaultMessage1(Customer customer)
        {
            return ResolveDeliveryNoteSetting(customer, o => o.Message1);
        }

        protected override string GetDefaultMessage2(Customer customer)
        {
            return ResolveDeliveryNoteSetting(customer, o => o.Message2);
        }

        protected override string GetDefaultMessage3(Customer customer)
        {
            return ResolveDeliveryNoteSetting(customer, o => o.Message3);
        }

        public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
        {
            return ResolveDeliveryNoteSetting(customer, o => o.Layout);
        }

        public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
        {
            return ResolveDeliveryNoteSetting(customer, o => o.EmailTemplate);
        }

        /// <summary>
        /// Builds an empty Invoice in the given number series and copies this note's content into
        /// it, with messages copied only if the invoice setting CopyMessagesResolved allows it. The
        /// invoice address becomes the billing address, or the delivery address when there is none,
        /// and the delivery address carries over. Both addresses are set after CopyContent, so they
        /// override anything it wrote there.
        /// </summary>
        public virtual Invoice CreateInvoice(NumberSeries numberSeries)
        {
            var s = (Invoice)CreateEmptyCopy(numberSeries, typeof(Invoice));
            var copyMessages = s.ResolveInvoiceSetting(Customer, o => o.CopyMessagesResolved);
            CopyContent(s, false, copyMessages);

            s.Address = BillingAddress ?? Address;
            s.DeliveryAddress = Address;
            return s;
        }
        
        protected override void OnChangeCustomer(Customer newCustomer)
        {
            base.OnChangeCustomer(newCustomer);
            Address = (newCustomer == null || newCustomer.DeliveryAddress == null) ? null : newCustomer.DeliveryAddress.GetSnapshot();

            // A billing address already owned by the new customer is kept.
            if (BillingAddress == null || BillingAddress.Owner != newCustomer)
            {
                BillingAddress = (newCustomer == null || newCustomer.BillingAddress == null) ? null : newCustomer.BillingAddress.GetSnapshot();
            }
        }
        
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            if (name == "BillingAddress" && value != null && !BillingAddress.IsSnapshot)
            {
                throw new InvalidOperationException("The billing address is not a snapshot");
            }

            base.OnPropertyChanged(name, culture, value);
        }

        protected DeliveryNote()
            : base()
        {
        }
    }
}
