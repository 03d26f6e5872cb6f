using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;
using DataObjects.NET.Processing;
using DataObjects.NET.Prefetch;
using DataObjects.NET.Query;
using DataObjects.NET.Security;
using Alrato.Common.Exceptions;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core;
using Alrato.Ff.Localization;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Represents a customer.
    /// </summary>
    public abstract class Customer: EntityBase, ITypeBasedSecurity
    {
        /// <summary>
        /// Gets or sets the company profile.
        /// </summary>
        public abstract CompanyProfile CompanyProfile { get; set; }

        /// <summary>
        /// Gets or sets the number of the customer.
        /// </summary>
        [Indexed]
        public abstract int Number { get; set; }

        /// <summary>
        /// Gets or sets salutation of the customer.
        /// </summary>
        [Length(60)]
        public abstract string Salutation { get; set; }

        /// <summary>
        /// Gets or sets name of the customer.
        /// </summary>
        [Length(128), Indexed]
        public abstract string Name { get; set; }

        /// <summary>
        /// Gets or sets the billing address.
        /// </summary>
        [BlockDeletion]
        public abstract Address BillingAddress { get; set; }
        
        /// <summary>
        /// Gets or sets the delivery address.
        /// </summary>
        [BlockDeletion]
        public abstract Address DeliveryAddress { get; set; }

        /// <summary>
        /// Gets the addresses.
        /// </summary>
        [ItemType(typeof(Address))]
        public abstract DataObjectCollection<Address> Addresses { get; }

        /// <summary>
        /// Gets the phone numbers.
        /// </summary>
        [ItemType(typeof(PhoneNumber))]
        public abstract DataObjectCollection<PhoneNumber> PhoneNumbers { get; }

        /// <summary>
        /// Gets the email addresses.
        /// </summary>
        [ItemType(typeof(EmailAddress))]
        public abstract DataObjectCollection<EmailAddress> EmailAddresses { get; }

        /// <summary>
        /// Gets the journal.
        /// </summary>
        [PairTo(typeof(IAccountEntry), "Customer")]
        public abstract DataObjectCollection<IAccountEntry> Journal { get; }

        /// <summary>
        /// Gets or sets the VAT number of the customer.
        /// </summary>
        [Indexed, Length(60)]
        public abstract string VatNumber { get; set; }

        /// <summary>
        /// Gets or sets the contact person.
        /// </summary>
        [Length(50)]
        public abstract string ContactPerson { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        public abstract string Notes { get; set; }

        /// <summary>
        /// Gets or sets the status of the customer.
        /// </summary>        
        public abstract CustomerStatus Status { get; set; }
        
        /// <summary>
        /// Gets or sets the reference of the client.
        /// </summary>
        [Length(70)]
        public abstract string CustomerReference { get; set; }

        /// <summary>
        /// Gets the vouchers beloning to this customer.
        /// </summary>
        [ItemType(typeof(Voucher)), PairTo(typeof(Voucher), "Customer")]
        public abstract DataObjectCollection<Voucher> Vouchers { get; }

        /// <summary>
        /// Gets the document options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract DocumentOptions DocumentOptions { get; set; }

        /// <summary>
        /// Gets the sales document options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract SalesDocumentOptions SalesDocumentOptions { get; set; }

        /// <summary>
        /// Gets the invoice options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract InvoiceOptions InvoiceOptions { get; set; }

        /// <summary>
        /// Gets the cancellation note options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract CancellationNoteOptions CancellationNoteOptions { get; set; }

        /// <summary>
        /// Gets the payment options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract PaymentOptions PaymentOptions { get; set; }

        /// <summary>
        /// Gets the quote options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract QuoteOptions QuoteOptions { get; set; }

        /// <summary>
        /// Gets the sales order options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract SalesOrderOptions SalesOrderOptions { get; set; }

        /// <summary>
        /// Gets the delivery note options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract DeliveryNoteOptions DeliveryNoteOptions { get; set; }

        /// <summary>
        /// Gets the credit note options.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract CreditNoteOptions CreditNoteOptions { get; set; }

        /// <summary>
        /// Gets or sets a standard custom field.
        /// </summary>
        [Nullable]
        public abstract CustomField CustomField1 { get; set; }

        /// <summary>
        /// Gets or sets the number as a <see cref="T:System.String"/>.
        /// </summary>
        /// <remarks>
        /// This is used by some UI elements.
        /// </remarks>
        [NotPersistent]
        public virtual string NumberFormatted
        {
            get { return Number.ToString(); }
            set
            {
                int number;
                // Text that is not a valid Int32, such as "12a", empty or out of range, is ignored
                // silently and the number stays unchanged. A parsed value still goes through
                // OnSetProperty and can throw NumberAlreadyInUseException.
                if (Int32.TryParse(value, out number))
                {
                    Number = number;
                }
            }
        }

        /// <summary>
        /// Gets the composite name consisting of 
        /// <see cref="Salutation"/> with new line and <see cref="Name"/>.
        /// </summary>
        [NotPersistent]
        public virtual string NameWithSalutation
        {
            // Without a salutation the result is just Name; with "Mr." and "Smith" it is "Mr." +
            // newline + "Smith".
            get { return (!String.IsNullOrEmpty(Salutation) ? Salutation + Environment.NewLine : String.Empty) + Name; }
        }

        /// <summary>
        /// <see cref="EntityBase.OnCreate()"/>
        /// </summary>
        /// <exception cref="UseOfInvalidConstructorException">
        /// This method shouln't be invoked directly.
        /// Instead use the overload with custom parameters.
        /// </exception>
        protected override void OnCreate()
        {
            // Customers need a company profile and a number, so the parameterless creation path is
            // blocked.
            throw new UseOfInvalidConstructorException(Type.SourceType);
        }

        /// <summary>
        /// <see cref="EntityBase.OnCreate()"/>
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the company profile is null.
        /// </exception>
        protected virtual void OnCreate(CompanyProfile companyProfile, string name)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }
            // Takes the next number from the company's own series, so numbering is per company
            // profile.
            OnCreate(companyProfile, name, companyProfile.CustomerNumberSeries.GetNextCustomerNumber());
        }

        /// <summary>
        /// <see cref="EntityBase.OnCreate()"/>
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// Thrown when the company profile is null.
        /// </exception>
        protected virtual void OnCreate(CompanyProfile companyProfile, string name, int customerNumber)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }
            
            // The company profile must be assigned before the number, because the uniqueness check
            // in OnSetProperty reads CompanyProfile.ID and would fail on null.
            CompanyProfile = companyProfile;

            // A missing or empty name becomes the localized new-customer text in parentheses, for
            // example "(New customer)".
            Name = String.IsNullOrEmpty(name) ? String.Format("({0})", Strings.NewCustomer) : name;
            // This goes through the property-setting path, so the duplicate-number check runs
            // before the value is stored.
            SetProtectedProperty("Number", customerNumber);

            // Each options object is created for this customer from the matching company default.
            // All of them are non-nullable, so none of these assignments can be left out.
            DocumentOptions = Create.DocumentOptions(this, companyProfile.DocumentOptions);
            SalesDocumentOptions = Create.SalesDocumentOptions(this, companyProfile.SalesDocumentOptions);
            InvoiceOptions = Create.InvoiceOptions(this, companyProfile.InvoiceOptions);
            PaymentOptions = Create.PaymentOptions(this, companyProfile.PaymentOptions);
            CancellationNoteOptions = Create.CancellationNoteOptions(this, companyProfile.CancellationNoteOptions);
            CreditNoteOptions = Create.CreditNoteOptions(this, companyProfile.CreditNoteOptions);
            SalesOrderOptions = Create.SalesOrderOptions(this, companyProfile.SalesOrderOptions);
            QuoteOptions = Create.QuoteOptions(this, companyProfile.QuoteOptions);
            DeliveryNoteOptions = Create.DeliveryNoteOptions(this, companyProfile.DeliveryNoteOptions);
        }

        /// <summary>
        /// <see cref="ITypeBasedSecurity.SecurityParent"/>
        /// </summary>
        public override DataObject SecurityParent
        {
            get
            {
                // Security checks are disabled while reading CompanyProfile, so resolving the
                // security parent does not itself require permission on the customer.
                using (CreateSecurityDisabler())
                {
                    // Permissions are inherited from the company profile, falling back to the base
                    // parent when no profile is set.
                    return (DataObject)CompanyProfile ?? base.SecurityParent;
                }
            }
        }

        /// <summary>
        /// Called when a property is about to be set.
        /// </summary>
        /// <param name="name">
        /// Name of the property.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <param name="value">
        /// New value of the property.
        /// </param>
        /// <exception cref="NumberAlreadyInUseException">
        /// Thrown when the property is <c>Number</c> and it's value is already in use.
        /// </exception>
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            if (name == "Number")
            {
                // The count is limited to this customer type and this company profile, so the same
                // number may exist under other profiles. Because the current object is not
                // excluded, re-setting a customer's own existing number also counts as a match and
                // throws.
                if (Session.CreateQuery("Select " + Type.Name + " Where {CompanyProfile} = "
                    + CompanyProfile.ID + " and {Number} = " + value).ExecuteCount() > 0)
                {
                    // The cast assumes Number is always set with an int value.
                    throw new NumberAlreadyInUseException((int)value);
                }
            }

            // Every other property, and every number that passes the check, is stored by the base
            // implementation.
            base.OnSetProperty(name, culture, value);
        }

        /// <summary>
        /// Returns the name of the customer.
        /// </summary>
        /// <returns>Name of the customer.</returns>
        public override string ToString()
        {
            // Can return null when Name has not been set.
            return Name;
        }
    }
}
