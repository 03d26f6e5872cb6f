using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using Alrato.Common;
using Alrato.Common.CommonService;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using DataObjectCollection = DataObjects.NET.DataObjectCollection;

namespace Alrato.Ff.Core.Services
{
    /// <summary>
    /// This is the base class which any service creating objects in the system should inherit.
    /// </summary>
    public abstract class CreationService : DataService
    {
        #region Core object
        /// <summary>
        /// Creates an address.
        /// </summary>
        /// <param name="collection">The collection to add the of addresses to.</param>
        /// <param name="address1">The first address line.</param>
        /// <param name="address2">The second address line.</param>
        /// <param name="address3">The third address line.</param>
        /// <param name="city">The city.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="country">The country.</param>
        /// <param name="vatZone">The VAT zone of the address.</param>
        /// <param name="attn">The information to the attention field.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Address Address(
            Alrato.Data.Entities.DataObjectCollection<Address> collection,
            string address1, string address2, string address3, string city, string postalCode, string country, VatZone vatZone, string attn)
        {
            // Session.CreateObject passes the arguments positionally to the entity's creation
            // parameters. Reordering them here would fill the wrong address fields without any
            // compile error, because most of them are strings.
            return Session.CreateObject<Address>(collection, address1, address2, address3, city, postalCode, country, vatZone, attn);
        }

        /// <summary>
        /// Creates an address having a <see cref="IHasAddress"/> as parent.
        /// </summary>
        /// <param name="owner">The owner of the address.</param>
        /// <param name="address1">The first address line.</param>
        /// <param name="address2">The second address line.</param>
        /// <param name="address3">The third address line.</param>
        /// <param name="city">The city.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="country">The country.</param>
        /// <param name="vatZone">The VAT zone of the address.</param>
        /// <param name="attn">The information to the attention field.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Address Address(
            IDataObject owner,
            string address1, string address2, string address3, string city, string postalCode, string country, VatZone vatZone, string attn)
        {
            // This is the same argument order as the collection overload, with the owner in place
            // of the collection. The two overloads must stay in step.
            return Session.CreateObject<Address>(owner, address1, address2, address3, city, postalCode, country, vatZone, attn);
        }

        /// <summary>
        /// Creates a new a phone number.
        /// </summary>
        /// <param name="collection">The collection to add the of phone numbers to.</param>
        /// <param name="name">The involved person, department or lcoation.</param>
        /// <param name="number">The phone number.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PhoneNumber PhoneNumber(
            Alrato.Data.Entities.DataObjectCollection<PhoneNumber> collection, string name, string number)
        {
            return Session.CreateObject<PhoneNumber>(collection, name, number);
        }
        
        /// <summary>
        /// Creates a new a email address.
        /// </summary>
        /// <param name="collection">The collection to add the of email addresses to.</param>
        /// <param name="name">The involved person, department or lcoation.</param>
        /// <param name="address">The phone email.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddress EmailAddress(
            Alrato.Data.Entities.DataObjectCollection<EmailAddress> collection, string name, string address)
        {
            // An empty or null address skips the check and is stored as given; only a non-empty
            // address that fails IsValid raises EmailAddressNotValidException. IsValid is called
            // before the emptiness test, so it also receives null and empty values.
            if(!Alrato.Ff.Core.Entities.EmailAddress.IsValid(address) && !string.IsNullOrEmpty(address))
            {
                // The message is the localized InvalidEmailAddress text with the rejected address
                // in place of {0}. The exception also carries the raw address.
                throw new EmailAddressNotValidException(address, string.Format(Strings.InvalidEmailAddress, address));
            }

            // Only reached when the address is empty or passed IsValid.
            return Session.CreateObject<EmailAddress>(collection, name, address);
        }
        #endregion

        #region Core entities
        /// <summary>
        /// Creates a reminder.
        /// </summary>
        /// <param name="customer">The debitor.</param>
        /// <param name="terms">The reminder terms in effect.</param>
        /// <param name="journalEntries">The involved journal entries.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Reminder Reminder(
            Customer customer, ReminderTerms terms, IEnumerable<IAccountEntry> journalEntries)
        {
            // The journal entries are passed as an enumerable, which is not materialized here, so
            // the entity sees whatever it enumerates at creation time.
            return Session.CreateObject<Reminder>(customer, terms, journalEntries);
        }
        
        /// <summary>
        /// Creates a reminder.
        /// </summary>
        /// <param name="companyProfile">The company profile in effect.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Reminder Reminder(CompanyProfile companyProfile)
        {
            return Session.CreateObject<Reminder>(companyProfile);
        }

        /// <summary>
        /// Creates a customer.
        /// </summary>
        /// <param name="companyProfile">The company profile to which the customer belongs.</param>
        /// <param name="name">The name of the customer.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Customer Customer(CompanyProfile companyProfile, string name)
        {
            return Session.CreateObject<Customer>(companyProfile, name);
        }

        /// <summary>
        /// Creates a customer.
        /// </summary>
        /// <param name="companyProfile">The company profile to which the customer belongs.</param>
        /// <param name="name">The name of the customer.</param>
        /// <param name="customerNumber">The identification number of the customer.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Customer Customer(CompanyProfile companyProfile, string name, int customerNumber)
        {
            // This differs from the two-argument overload only by supplying the customer number
            // explicitly.
            return Session.CreateObject<Customer>(companyProfile, name, customerNumber);
        }

        /// <summary>
        /// Creates a new number series.
        /// </summary>
        /// <param name="collection">The collection to which the number series will be added.</param>
        /// <param name="name">The name of the number series.</param>
        /// <param name="usage">The type of number series.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual NumberSeries NumberSeries(
            Alrato.Data.Entities.DataObjectCollection<NumberSeries> collection, string name, NumberSeriesType usage)
        {
            // A new series starts at 1 unless the four-argument overload is used.
            return NumberSeries(collection, name, usage, 1);
        }

        /// <summary>
        /// Creates a new number series.
        /// </summary>
        /// <param name="collection">The collection to which the number series will be added.</param>
        /// <param name="name">The name of the number series.</param>
        /// <param name="usage">The type of number series.</param>
        /// <param name="nextNumber">The next number to be generated from the number series.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual NumberSeries NumberSeries(
            Alrato.Data.Entities.DataObjectCollection<NumberSeries> collection, string name, NumberSeriesType usage, int nextNumber)
        {
            return Session.CreateObject<NumberSeries>(collection, name, usage, nextNumber);
        }

        /// <summary>
        /// Creates a new payment terms entity.
        /// </summary>
        /// <param name="collection">The collection to which the payment terms will be added.</param>
        /// <param name="name">The name of the payment terms.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PaymentTerms PaymentTerms(Alrato.Data.Entities.DataObjectCollection<PaymentTerms> collection, string name)
        {
            return Session.CreateObject<PaymentTerms>(collection, name);
        }

        /// <summary>
        /// Creates a new unit entity.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added to.</param>
        /// <param name="code">The full unambigous code of the unit.</param>
        /// <param name="name">The full name of the unit.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Unit Unit(Alrato.Data.Entities.DataObjectCollection<Unit> collection, string code, string name)
        {
            return Session.CreateObject<Unit>(collection, code, name);
        }

        /// <summary>
        /// Creates a new unit entity.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added to.</param>
        /// <param name="code">The full unambigous code of the unit. The short code version will be inferred.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Unit Unit(Alrato.Data.Entities.DataObjectCollection<Unit> collection, string code)
        {
            // A null name is passed in the name position, so the entity receives no name from this
            // overload.
            return Session.CreateObject<Unit>(collection, code, null);
        }

        /// <summary>
        /// Creates a new product entity.
        /// </summary>
        /// <param name="companyProfile">The profile to which the product will be added to.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Product Product(CompanyProfile companyProfile)
        {
            return Session.CreateObject<Product>(companyProfile);
        }

        /// <summary>
        /// Creates a new product entity.
        /// </summary>
        /// <param name="companyProfile">The profile to which the product will be added to.</param>
        /// <param name="productCode">The code uniquely identifying the product within the profile.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Product Product(CompanyProfile companyProfile, string productCode)
        {
            return Session.CreateObject<Product>(companyProfile, productCode);
        }

        /// <summary>
        /// Creates a new product supplier.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added to.</param>
        /// <param name="name">The name of the product supplier.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ProductSupplier ProductSupplier(
            Alrato.Data.Entities.DataObjectCollection<ProductSupplier> collection, string name)
        {
            return Session.CreateObject<ProductSupplier>(collection, name);
        }

        /// <summary>
        /// Creates a new product category.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added to.</param>
        /// <param name="name">The name of the product category.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ProductCategory ProductCategory(
            Alrato.Data.Entities.DataObjectCollection<ProductCategory> collection, string name)
        {
            return Session.CreateObject<ProductCategory>(collection, name);
        }

        /// <summary>
        /// Creates a new correction.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="amount">The amount of the correction.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Correction Correction(Customer customer, decimal amount)
        {
            return Session.CreateObject<Correction>(customer, amount);
        }

        /// <summary>
        /// Creates a new cash discount.
        /// </summary>
        /// <param name="invoice">The invoice for which to make the cash discount.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CashDiscount CashDiscount(Invoice invoice)
        {
            // The discount is the payment terms' CashDiscount factor times the invoice gross
            // total. For example, 0.02 × 1250.00 gives 25.00. A null invoice or null PaymentTerms
            // throws NullReferenceException here, before any object is created.
            return CashDiscount(invoice, invoice.PaymentTerms.CashDiscount * invoice.GrossTotal);
        }

        /// <summary>
        /// Creates a new cash discount.
        /// </summary>
        /// <param name="invoice">The invoice for which to make the cash discount.</param>
        /// <param name="grossDiscount">The gross discount.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CashDiscount CashDiscount(Invoice invoice, decimal grossDiscount)
        {
            return Session.CreateObject<CashDiscount>(invoice, grossDiscount);
        }

        /// <summary>
        /// Creates a new cash discount item.
        /// </summary>
        /// <param name="parent">The discount to which this item belongs.</param>
        /// <param name="vatCode">The VAT code describing the VAT rate associated with the cash discount.</param>
        /// <param name="net">The net part of the discount.</param>
        /// <param name="vat">The VAT part of the discount.</param>
        /// <remarks>The <paramref name="net"/> + <paramref name="vat"/> must equal the gross discount.</remarks>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CashDiscountItem CashDiscountItem(CashDiscount parent, VatCode vatCode, decimal net, decimal vat)
        {
            // The net and vat are passed unchecked. Keeping net + vat equal to the gross discount
            // is up to the caller, and it is not verified here.
            return Session.CreateObject<CashDiscountItem>(parent, vatCode, net, vat);
        }

        /// <summary>
        /// Creates a new customer payment.
        /// </summary>
        /// <param name="customer">The customer.</param>
        /// <param name="date">The date.</param>
        /// <param name="amount">The amount.</param>
        /// <param name="note">The note.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Payment Payment(Customer customer, DateTime date, decimal amount, string note)
        {
            return Session.CreateObject<Payment>(customer, date, amount, note);
        }

        /// <summary>
        /// Creates a payment receipt for the given payment.
        /// </summary>
        /// <param name="payment">The payment for which this payment receipt should be made.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PaymentReceipt PaymentReceipt(Payment payment)
        {
            return Session.CreateObject<PaymentReceipt>(payment);
        }

        /// <summary>
        /// Creates a new country entity.
        /// </summary>
        /// <param name="countryCode">The country code in the ISO3166-1 alpha-2 syntax.</param>
        /// <param name="defaultLanguage">The default language.</param>
        /// <param name="defaultCurrency">The default currency.</param>
        /// <param name="namesPrCulture">The country name in respecitve culture. The Name ellipsis can be either of the two respectively; 
        /// <see cref="Language"/> or <see cref="CultureInfo.TwoLetterISOLanguageName"/></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Country Country(string countryCode, Language defaultLanguage, Currency defaultCurrency, params object[] namesPrCulture)
        {
            // The names array is passed as a single params array after the currency, so its items
            // are not spread into separate constructor arguments by this call.
            return Session.CreateObject<Country>(countryCode, defaultLanguage, defaultCurrency, namesPrCulture);
        }

        /// <summary>
        /// Creates a new <see cref="Currency"/> entity.
        /// </summary>
        /// <param name="isoCode">The currency code in the ISO 4217 syntax.</param>
        /// <param name="name">The name.</param>
        /// <param name="sign">The sign, may be null.</param>
        /// <param name="beforeNumber">True, if sign is written before number during printing.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Currency Currency(string isoCode, string name, string sign, bool beforeNumber)
        {
            return Session.CreateObject<Currency>(isoCode, name, sign, beforeNumber);
        }


        /// <summary>
        /// Creates a new company profile.
        /// </summary>
        /// <param name="country">The country.</param>
        /// <param name="customerNumber">The customer number.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CompanyProfile CompanyProfile(Country country, int customerNumber, string name)
        {
            return Session.CreateObject<CompanyProfile>(country, customerNumber, name);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="CompanyProfile"/> class.
        /// </summary>
        /// <param name="data">The information to create the company profile from.</param>
        /// <returns>The new instance of the company profile.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CompanyProfile CompanyProfile(CompanyProfileData data)
        {
            // This is the only factory here that rejects a null argument itself. The others hand
            // nulls straight to Session.CreateObject.
            if(data == null)
            {
                throw new ArgumentNullException("data");
            }
             
            return Session.CreateObject<CompanyProfile>(data);
        }

        /// <summary>
        /// Creates a new Company profile information entity.
        /// </summary>
        /// <param name="companyProfile">The company profile containing the information.</param>
        /// <param name="industry"></param>
        /// <param name="employees"></param>
        /// <param name="invoices"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AdditionalCompanyProfileInfo AdditionalCompanyProfileInfo(
            CompanyProfile companyProfile,  string industry, string employees, string invoices)
        {
            // These three strings are forwarded positionally and cannot be told apart by type, so
            // their order matters.
            return Session.CreateObject<AdditionalCompanyProfileInfo>(
                companyProfile, industry, employees, invoices);
        }

        /// <summary>
        /// Creates a new Company profile information entity.
        /// </summary>
        /// <param name="companyProfile">The company profile containing the information.</param>
        /// <param name="industry"></param>
        /// <param name="employees"></param>
        /// <param name="invoices"></param>
        /// <param name="consent">The consent.</param>
        /// <param name="consentDate">The consent date.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AdditionalCompanyProfileInfo AdditionalCompanyProfileInfo(
            CompanyProfile companyProfile, string industry, string employees, string invoices, bool consent, DateTime consentDate)
        {
            // This is the same leading order as the four-argument overload, with the consent and
            // its date appended.
            return Session.CreateObject<AdditionalCompanyProfileInfo>(
                companyProfile, industry, employees, invoices, consent, consentDate);
        }

        /// <summary>
        /// Creates a new License.
        /// </summary>
        /// <param name="companyProfile">The company profile to which the license belongs.</param>
        /// <param name="validFrom">The date from which the license is valid (inclusive).</param>
        /// <param name="validTo">The date until which the license is valid (also inclusive).</param>
        /// <param name="trial">True if the license is a trial license.</param>
        /// <param name="requesting">True if the license is a requesting license. Normal users are not allow to use this.</param>
        /// <param name="uniqueIdentifier">The unique identifier.</param>
        /// <param name="key">The key validating the license.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual License License(
            CompanyProfile companyProfile, DateTime validFrom, DateTime validTo, bool trial, bool requesting, string uniqueIdentifier, string key)
        {
            // The values are forwarded without any check of the date range or the key.
            return Session.CreateObject<License>(companyProfile, validFrom, validTo, trial, requesting, uniqueIdentifier, key);
        }

        /// <summary>
        /// Creates a new VAT code entity.
        /// </summary>
        /// <param name="country">The country to which this VAT code applies.</param>
        /// <param name="name">The name of the VAT code.</param>
        /// <param name="rate">The rate of the VAT code.</param>
        /// <param name="label">The label.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatCode VatCode(
            Country country, string name, decimal rate, string label)
        {
            // A fresh Guid is generated for every call, and true is passed with it. The overload
            // that takes a caller-supplied guid passes false. Keep that pairing if either overload
            // changes.
            return Session.CreateObject<VatCode>(
                country, name, Guid.NewGuid(), rate, label, true);
        }

        /// <summary>
        /// Creates a new VAT code entity.
        /// </summary>
        /// <param name="country">The country to which this VAT code applies.</param>
        /// <param name="name">The name of the VAT code.</param>
        /// <param name="guid">The identifying guid.</param>
        /// <param name="rate">The rate of the VAT code.</param>
        /// <param name="label">The label.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatCode VatCode(
            Country country, string name, Guid guid, decimal rate, string label)
        {
            // The caller's guid is used as is, with false. This is the opposite flag to the
            // generated-guid overload, and the same guid may therefore be passed again by callers
            // that reuse it.
            return Session.CreateObject<VatCode>(
                country, name, guid, rate, label, false);
        }

        /// <summary>
        /// Creates a new VAT zone entity.
        /// </summary>
        /// <param name="country">The country to which this VAT zone applies.</param>
        /// <param name="name">The name of the VAT zone.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatZone VatZone(
            Country country, string name)
        {
            // As with VAT codes, a generated Guid goes with true and a supplied Guid goes with
            // false.
            return Session.CreateObject<VatZone>(
                country, name, Guid.NewGuid(), true);
        }

        /// <summary>
        /// Creates a new VAT zone entity.
        /// </summary>
        /// <param name="country">The country to which this VAT zone applies.</param>
        /// <param name="name">The name of the VAT zone.</param>
        /// <param name="guid">The globally unique identifier..</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatZone VatZone(Country country, string name, Guid guid)
        {
            return Session.CreateObject<VatZone>(
                country, name, guid, false);
        }

        /// <summary>
        /// Creates a new VAT group entity.
        /// </summary>
        /// <param name="country">The country to which this VAT group applies.</param>
        /// <param name="name">The name of the VAT group.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatGroup VatGroup(
            Country country, string name)
        {
            // The same generated-guid/true pairing as VatZone and VatCode.
            return Session.CreateObject<VatGroup>(
                country, name, Guid.NewGuid(), true);
        }

        /// <summary>
        /// Creates a new VAT group entity.
        /// </summary>
        /// <param name="country">The country to which this VAT group applies.</param>
        /// <param name="name">The name of the VAT group.</param>
        /// <param name="guid">The globally unique identifier..</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatGroup VatGroup(
            Country country, string name, Guid guid)
        {
            return Session.CreateObject<VatGroup>(
                country, name, guid, false);
        }

        /// <summary>
        /// Creates a new VAT table entity.
        /// </summary>
        /// <param name="zone">The VAT zone.</param>
        /// <param name="group">The VAT group.</param>
        /// <param name="code">The VAT code.</param>
        /// <param name="isCustom">True if the entity is a custom entity</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatCodeReference VatCodeReference(VatZone zone, VatGroup group, VatCode code, bool isCustom)
        {
            return Session.CreateObject<VatCodeReference>(zone, group, code, isCustom);
        }

        /// <summary>
        /// Creates a new VAT table entity.
        /// </summary>
        /// <param name="zone">The VAT zone.</param>
        /// <param name="group">The VAT group.</param>
        /// <param name="code">The VAT code.</param>
        /// <param name="activeFrom">From date the reference is active.</param>
        /// <param name="activeUntil">To date the reference is active.</param>
        /// <param name="isCustom">True if the entity is a custom entity</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VatCodeReference VatCodeReference(
            VatZone zone, VatGroup group, VatCode code, DateTime? activeFrom, DateTime? activeUntil, bool isCustom)
        {
            // Both activeFrom and activeUntil may be null. They are forwarded unchanged, and no
            // check here makes activeFrom fall before activeUntil.
            return Session.CreateObject<VatCodeReference>(
                zone, group, code, activeFrom, activeUntil, isCustom);
        }

        /// <summary>
        /// Creates a new reminder item.
        /// </summary>
        /// <param name="reminder">The reminder to which this item should be added.</param>
        /// <param name="accountEntry">The account entry involved. This can be either an invoice or a charge.</param>
        /// <returns>The newly created instance of the <see cref="ReminderItem"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ReminderItem ReminderItem(Reminder reminder, IAccountEntry accountEntry)
        {
            return Session.CreateObject<ReminderItem>(reminder, accountEntry);
        }

        /// <summary>
        /// Creates a bank account.
        /// </summary>
        /// <param name="collection">The collection to add to.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual BankAccount BankAccount(Alrato.Data.Entities.DataObjectCollection<BankAccount> collection)
        {
            return Session.CreateObject<BankAccount>(collection);
        }
        #endregion

        #region Core documents
        /// <summary>
        /// Creates a new sales document layout.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesDocumentLayout SalesDocumentLayout(DataObjectCollection collection, string name)
        {
            // Passing null as basedOn means no base layout. The other single-name layout factories
            // use the same convention.
            return SalesDocumentLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new sales document layout.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The document layout to base the new layout on.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesDocumentLayout SalesDocumentLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<SalesDocumentLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new invoice layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InvoiceLayout InvoiceLayout(DataObjectCollection collection, string name)
        {
            return InvoiceLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new invoice layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InvoiceLayout InvoiceLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<InvoiceLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new payment layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PaymentLayout PaymentLayout(DataObjectCollection collection, string name)
        {
            return PaymentLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new payment layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PaymentLayout PaymentLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<PaymentLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new cancellation note layout.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns>The newly created instance of the <see cref="CancellationNoteLayout"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CancellationNoteLayout CancellationNoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<CancellationNoteLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new delivery note layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteLayout DeliveryNoteLayout(DataObjectCollection collection, string name)
        {
            return DeliveryNoteLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new delivery note layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteLayout DeliveryNoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<DeliveryNoteLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new quote layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual QuoteLayout QuoteLayout(DataObjectCollection collection, string name)
        {
            return QuoteLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new quote layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual QuoteLayout QuoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<QuoteLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new sales order layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesOrderLayout SalesOrderLayout(DataObjectCollection collection, string name)
        {
            return SalesOrderLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new sales order layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesOrderLayout SalesOrderLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<SalesOrderLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new credit note layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CreditNoteLayout CreditNoteLayout(DataObjectCollection collection, string name)
        {
            return CreditNoteLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new credit note layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CreditNoteLayout CreditNoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<CreditNoteLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new reminder layout using a standard layout as base,
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ReminderLayout ReminderLayout(DataObjectCollection collection, string name)
        {
            return ReminderLayout(collection, null, name);
        }

        /// <summary>
        /// Creates a new reminder layout using a specified layout as base.
        /// </summary>
        /// <param name="collection">The collection to add the layout to.</param>
        /// <param name="basedOn">The base layout.</param>
        /// <param name="name">The name of the layout.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ReminderLayout ReminderLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
        {
            return Session.CreateObject<ReminderLayout>(collection, basedOn, name);
        }

        /// <summary>
        /// Creates a new price list.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added.</param>
        /// <param name="name">Ths name of the price list.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PriceList PriceList(Alrato.Data.Entities.DataObjectCollection<PriceList> collection, string name)
        {
            return Session.CreateObject<PriceList>(collection, name);
        }

        /// <summary>
        /// Creates a new set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DocumentOptions DocumentOptions(DataObject owner)
        {
            // Null basedOn creates options not derived from another set. The other single-owner
            // options factories follow the same pattern, except PaymentOptions.
            return DocumentOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of document options based on another set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DocumentOptions DocumentOptions(DataObject owner, DocumentOptions basedOn)
        {
            return Session.CreateObject<DocumentOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of sales document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesDocumentOptions SalesDocumentOptions(DataObject owner)
        {
            return SalesDocumentOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of sales document options based on another set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesDocumentOptions SalesDocumentOptions(DataObject owner, SalesDocumentOptions basedOn)
        {
            return Session.CreateObject<SalesDocumentOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of invoice options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InvoiceOptions InvoiceOptions(DataObject owner)
        {
            return InvoiceOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of cancellation note options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CancellationNoteOptions CancellationNoteOptions(DataObject owner)
        {
            return CancellationNoteOptions(owner, null);
        }


        /// <summary>
        /// Creates a new set of invoice options based on another set of invoice options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InvoiceOptions InvoiceOptions(DataObject owner, InvoiceOptions basedOn)
        {
            return Session.CreateObject<InvoiceOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of cancellation note options based on another set of cancellation note options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CancellationNoteOptions CancellationNoteOptions(DataObject owner, CancellationNoteOptions basedOn)
        {
            return Session.CreateObject<CancellationNoteOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of payment document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PaymentOptions PaymentOptions(DataObject owner)
        {
            // This calls the session directly instead of going through PaymentOptions(owner,
            // basedOn), so an override of that overload is not used by this one. All the other
            // single-argument options factories forward to their two-argument overload.
            return Session.CreateObject<PaymentOptions>(owner, null);
        }

        /// <summary>
        /// Creates a new set of document options based on another set of payment document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PaymentOptions PaymentOptions(DataObject owner, PaymentOptions basedOn)
        {
            return Session.CreateObject<PaymentOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of credit note options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CreditNoteOptions CreditNoteOptions(DataObject owner)
        {
            return CreditNoteOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of credit note options based on another set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CreditNoteOptions CreditNoteOptions(DataObject owner, CreditNoteOptions basedOn)
        {
            return Session.CreateObject<CreditNoteOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of quote options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual QuoteOptions QuoteOptions(DataObject owner)
        {
            return QuoteOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of quote options based on another set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual QuoteOptions QuoteOptions(DataObject owner, QuoteOptions basedOn)
        {
            return Session.CreateObject<QuoteOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of sales order options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesOrderOptions SalesOrderOptions(DataObject owner)
        {
            return SalesOrderOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of sales order options based on another set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SalesOrderOptions SalesOrderOptions(DataObject owner, SalesOrderOptions basedOn)
        {
            return Session.CreateObject<SalesOrderOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new set of delivery note options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteOptions DeliveryNoteOptions(DataObject owner)
        {
            return DeliveryNoteOptions(owner, null);
        }

        /// <summary>
        /// Creates a new set of delivery note options based on another set of document options.
        /// </summary>
        /// <param name="owner">The owner of the options.</param>
        /// <param name="basedOn">The options to base these options on.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteOptions DeliveryNoteOptions(DataObject owner, DeliveryNoteOptions basedOn)
        {
            return Session.CreateObject<DeliveryNoteOptions>(owner, basedOn);
        }

        /// <summary>
        /// Creates a new reminder terms entity.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added.</param>
        /// <param name="name">Ths name of the reminder terms.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ReminderTerms ReminderTerms(Alrato.Data.Entities.DataObjectCollection<ReminderTerms> collection, string name)
        {
            return Session.CreateObject<ReminderTerms>(collection, name);
        }

        /// <summary>
        /// Creates a password document entity.
        /// </summary>
        /// <param name="username">The username to access the reports in BribeVia.Report</param>
        /// <param name="password">The password to access the reports in BribeVia.Report.</param>
        /// <param name="backupPassword">The password to access the reports in BribeVia.Report in case the normal password should not work.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PasswordDocument PasswordDocument(string username, string password, string backupPassword)
        {
            // The credentials are forwarded exactly as given. No hashing or checking happens in
            // this method.
            return Session.CreateObject<PasswordDocument>(username, password, backupPassword);
        }

        /// <summary>
        /// Creates an email template entity.
        /// </summary>
        /// <param name="collection">The collection to which this instance will be added.</param>
        /// <param name="name">Ths name of the email template.</param>
        /// <param name="subject">The subject field of the email message.</param>
        /// <param name="body">The body or message part of the email message.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailTemplate EmailTemplate(Alrato.Data.Entities.DataObjectCollection<EmailTemplate> collection, string name, string subject, string body)
        {
            return Session.CreateObject<EmailTemplate>(collection, name, subject, body);
        }

        /// <summary>
        /// Creates a new set of send provider information.
        /// </summary>
        /// <param name="companyProfile">The company profile to assign the send provider information to.</param>
        /// <param name="sendProviderInfo">The information to use when creating the object.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SendProvider SendProviderData(CompanyProfile companyProfile, SendProviderInfo sendProviderInfo)
        {
            return Session.CreateObject<SendProvider>(companyProfile, sendProviderInfo);
        }

        /// <summary>
        /// Creates a new basic account entry transfer.
        /// </summary>
        /// <param name="collection">The collection to add the transfer to.</param>
        /// <param name="fromEntry">The entry to transfer the amount from.</param>
        /// <param name="toEntry">The entry to transfer the amount to.</param>
        /// <param name="amount">The amount to transfer.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AccountEntryTransfer AccountEntryTransfer(Alrato.Data.Entities.DataObjectCollection<AccountEntryTransfer> collection, IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
        {
            // The amount is forwarded unchecked, and the from and to entries may be any
            // IAccountEntry.
            return Session.CreateObject<AccountEntryTransfer>(collection, fromEntry, toEntry, amount);
        }

        /// <summary>
        /// Creates a new send provider action.
        /// </summary>
        /// <param name="collection">The collection to add the action to.</param>
        /// <param name="sendProviderId">The send provider action identifier.</param>
        /// <param name="actionTime">The action time.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SendProviderAction SendProviderAction(Alrato.Data.Entities.DataObjectCollection<SendProviderAction> collection, string sendProviderId, DateTime actionTime)
        {
            return Session.CreateObject<SendProviderAction>(collection, sendProviderId, actionTime);
        }

        /// <summary>
        /// Stores the file based on data in <paramref name="filepath"/> and makes it available from within a <see cref="DocumentTemplate"/> instance.
        /// </summary>
        /// <param name="attachments">The attachment list that should be owner of the attachment document created.</param>
        /// <param name="filepath">The file to store in the docuemnt.</param>
        /// <param name="title">The title to use in the attachments list (not the file name).</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DocumentAttachment DocumentAttachment(Alrato.Data.Entities.DataObjectCollection<DocumentAttachment> attachments, string filepath, string title)
        {
            // Only the path and title are passed. Reading the file is left to the entity's
            // creation.
            return Session.CreateObject<DocumentAttachment>(attachments, filepath, title);
        }

        /// <summary>
        /// Creates a custom field.
        /// </summary>
        /// <param name="collection">The collection to add the field to.</param>
        /// <param name="value">The value in the field.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CustomField CustomField(Alrato.Data.Entities.DataObjectCollection<CustomField> collection, string value)
        {
            // The third constructor argument is always null from this factory.
            return Session.CreateObject<CustomField>(collection, value, null);
        }

        #endregion
    }
}
