/*
 * Defines the persisted company profile, which owns its customers, vouchers, products and
 * licenses, along with every default setting used to number, lay out and send sales documents. An
 * instance must be created through one of the two OnCreate overloads; the parameterless one
 * throws. Both overloads set the number, name and address and then call OnCreate_Common. That
 * method builds the number series, payment terms, layouts, reminder terms, bank account and
 * per-document options, links each options object to its series, layout and the shared email
 * template, and finally raises the static Created event. After creation, property hooks stop
 * Number from changing, and a change to Name or to the content of Address makes every license
 * validate itself again.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.CommonService;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// The persistent properties are abstract, so the concrete class is supplied by the persistence
    /// layer. Read-only properties such as Number, Country and the options objects can only be
    /// filled through SetProtectedProperty, which this class calls during creation.
    /// </summary>
    public abstract class CompanyProfile : EntityBase, Alrato.Data.Services.ITypeBasedSecurity
    {
        /// <summary>
        /// This event is static, so a handler receives the profiles created by every instance. It
        /// is raised with a null sender at the very end of OnCreate_Common, after all defaults
        /// exist and the object has been persisted once.
        /// </summary>
        public static event EventHandler<ObjectCreatedEventArgs<CompanyProfile>> Created;
        public abstract bool MarketResearchShown { get; set; }
        public abstract FsAccount FsAccount { get; set; }
        /// <summary>
        /// Number is unique across profiles. Its value comes from creation data or from a
        /// caller-supplied number, and OnSetProperty rejects any later change to it.
        /// </summary>
        [Indexed(Unique = true)]
        public abstract int Number { get; }
        /// <summary>
        /// Holds a GUID in string form, written either from the creation data or through
        /// SetUniqueId. The second OnCreate overload leaves it unset.
        /// </summary>
        public abstract string UniqueId { get; }

        [Length(100)]
        public abstract string Name { get; set; }
        [BlockDeletion]
        public abstract Address Address { get; set; }
        [Length(50)]
        public abstract string Owner { get; set; }
        [Length(50)]
        public abstract string Director { get; set; }
        [Length(50)]
        public abstract string CompanyRegisterName { get; set; }
        [Length(25)]
        public abstract string CompanyRegisterId { get; set; }
        [Length(25)]
        public abstract string TaxNumber { get; set; }
        [Length(25)]
        public abstract string VatNumber { get; set; }
        /// <summary>
        /// Country and BaseCurrency are set once in OnCreate_Common. BaseCurrency is copied from
        /// the country's default currency, so the two always start out consistent.
        /// </summary>
        [Indexed]
        public abstract Country Country { get; }
        [Indexed]
        public abstract Currency BaseCurrency { get; }
        /// <summary>
        /// The customer, payment, cash-discount and correction series point at entries that
        /// OnCreate_Common adds to the NumberSeries collection. They are non-nullable and block
        /// deletion, so a referenced series cannot be removed while the profile uses it.
        /// </summary>
        [BlockDeletion]
        [Nullable(false)]
        public abstract NumberSeries CustomerNumberSeries { get; set; }
        [Nullable(false)]
        [BlockDeletion]
        public abstract NumberSeries PaymentNumberSeries { get; set; }
        [BlockDeletion]
        [Nullable(false)]
        public abstract NumberSeries CashDiscountNumberSeries { get; set; }
        [BlockDeletion]
        [Nullable(false)]
        public abstract NumberSeries CorrectionNumberSeries { get; set; }
        /// <summary>
        /// Initialised to the first of the three reminder terms created in OnCreate_Common.
        /// </summary>
        [BlockDeletion]
        [Nullable(false)]
        public abstract ReminderTerms DefaultReminderTerms { get; set; }
        /// <summary>
        /// Each options object is created and configured in OnCreate_Common and then attached with
        /// SetProtectedProperty. Cancellation-note and payment options also expose setters, so they
        /// can be replaced later.
        /// </summary>
        [BlockDeletion]
        [Nullable(false)]
        public abstract DocumentOptions DocumentOptions { get; }
        [BlockDeletion]
        [Nullable(false)]
        public abstract SalesDocumentOptions SalesDocumentOptions { get; }
        [Nullable(false)]
        [BlockDeletion]
        public abstract InvoiceOptions InvoiceOptions { get; }
        [Nullable(false)]
        [BlockDeletion]
        public abstract CancellationNoteOptions CancellationNoteOptions { get; set; }
        [BlockDeletion]
        [Nullable(false)]
        public abstract PaymentOptions PaymentOptions { get; set; }
        [Nullable(false)]
        [BlockDeletion]
        public abstract QuoteOptions QuoteOptions { get; }
        [BlockDeletion]
        [Nullable(false)]
        public abstract SalesOrderOptions SalesOrderOptions { get; }
        [BlockDeletion]
        [Nullable(false)]
        public abstract CreditNoteOptions CreditNoteOptions { get; }
        [Nullable(false)]
        [BlockDeletion]
        public abstract DeliveryNoteOptions DeliveryNoteOptions { get; }

        /// <summary>
        /// The contained collections are paired with a CompanyProfile property on the item type, so
        /// adding an item here also links it back to this profile.
        /// </summary>
        [PairTo(typeof(Customer), "CompanyProfile")]
        [Contained(true)]
        public abstract DataObjectCollection<Customer> Customers { get; }
        
        [Contained(true)]
        [PairTo(typeof(Voucher), "CompanyProfile")]
        public abstract DataObjectCollection<Voucher> Vouchers { get; }

        [PairTo(typeof(Product), "CompanyProfile")]
        [Contained(true)]
        public abstract DataObjectCollection<Product> Products { get; }
        /// <summary>
        /// These collections only declare their item type and have no back-reference pairing,
        /// unlike the contained collections above.
        /// </summary>
        [ItemType(typeof(PhoneNumber))]
        public abstract DataObjectCollection<PhoneNumber> PhoneNumbers { get; }
        [ItemType(typeof(Unit))]
        public abstract DataObjectCollection<Unit> Units { get; }
        [ItemType(typeof(ProductSupplier))]
        public abstract DataObjectCollection<ProductSupplier> ProductSuppliers { get; }
        [ItemType(typeof(ProductCategory))]
        public abstract DataObjectCollection<ProductCategory> ProductCategories { get; }
        [Contained(true)]
        [PairTo(typeof(License), "CompanyProfile")]
        public abstract DataObjectCollection<License> Licenses { get; }
        [ItemType(typeof(EmailAddress))]
        public abstract DataObjectCollection<EmailAddress> EmailAddresses { get; }
        [ItemType(typeof(NumberSeries))]
        public abstract DataObjectCollection<NumberSeries> NumberSeries { get; }
        [ItemType(typeof(PaymentTerms))]
        public abstract DataObjectCollection<PaymentTerms> PaymentTerms { get; }
        [ItemType(typeof(ReminderTerms))]
        public abstract DataObjectCollection<ReminderTerms> ReminderTerms { get; }
        [ItemType(typeof(DocumentLayout))]
        public abstract DataObjectCollection<DocumentLayout> DocumentLayouts { get; }
        [ItemType(typeof(InvoiceLayout))]
        public abstract DataObjectCollection<InvoiceLayout> InvoiceLayouts { get; }
        [ItemType(typeof(CancellationNoteLayout))]
        public abstract DataObjectCollection<CancellationNoteLayout> CancellationNoteLayouts { get; }
        [ItemType(typeof(PaymentLayout))]
        public abstract DataObjectCollection<PaymentLayout> PaymentLayouts { get; }
        [ItemType(typeof(CreditNoteLayout))]
        public abstract DataObjectCollection<CreditNoteLayout> CreditNoteLayouts { get; }
        [ItemType(typeof(QuoteLayout))]
        public abstract DataObjectCollection<QuoteLayout> QuoteLayouts { get; }
        [ItemType(typeof(SalesOrderLayout))]
        public abstract DataObjectCollection<SalesOrderLayout> SalesOrderLayouts { get; }
        [ItemType(typeof(DeliveryNoteLayout))]
        public abstract DataObjectCollection<DeliveryNoteLayout> DeliveryNoteLayouts { get; }
        [ItemType(typeof(ReminderLayout))]
        public abstract DataObjectCollection<ReminderLayout> ReminderLayouts { get; }
        [ItemType(typeof(EmailTemplate))]
        public abstract DataObjectCollection<EmailTemplate> EmailTemplates { get; }

        [ItemType(typeof(BankAccount))]
        public abstract DataObjectCollection<BankAccount> BankAccounts { get; }

        [ItemType(typeof(PriceList))]
        public abstract DataObjectCollection<PriceList> PriceLists { get; }

        [ItemType(typeof(SendProvider))]
        public abstract DataObjectCollection<SendProvider> SendProviders { get; }

        public abstract DateTime LastSendProvidersSync { get; set; }

        [ItemType(typeof(Document))]
        public abstract DataObjectCollection<Document> ScheduledDocuments { get; }

        public abstract bool AttachmentsEnabled { get; set; }

        [ItemType(typeof(CustomField))]
        public abstract DataObjectCollection<CustomField> CustomField1Values { get; }

        [Length(75)]
        public abstract string CustomField1Title { get; set; }

        /// <summary>
        /// Not persisted; it is recomputed on every read by scanning Licenses. Null entries and
        /// licenses that are not valid at this moment are skipped. Among the remaining licenses,
        /// the one that CompareTo ranks highest wins. For example, with A valid and B ranked above
        /// A but expired, the result is A. If no license is valid, the result is null.
        /// </summary>
        [NotPersistent]
        public virtual License CurrentLicense
        {
            get
            {
                License retval = null;
                foreach (License license in Licenses)
                {
                    // Comparison is made only against licenses already accepted as valid. As a
                    // result, an invalid license that ranks high cannot block a lower-ranked valid
                    // one.
                    if (license != null &&
                        (retval == null || license.CompareTo(retval) > 0) &&
                        license.IsValidNow())
                        retval = license;
                }
                return retval;
            }
        }

        /// <summary>
        /// Returns the latest ValidTo across all licenses, whether or not they are valid now, and
        /// returns DateTime.MinValue when there are none. For example, licenses ending on two dates
        /// yield the later date, even if its license has not started yet. Unlike CurrentLicense,
        /// this loop does not skip null entries.
        /// </summary>
        [NotPersistent]
        public virtual DateTime LicenseExpires
        {
            get
            {
                var retval = DateTime.MinValue;

                foreach (var license in Licenses)
                {
                    if (license.ValidTo > retval)
                        retval = license.ValidTo;
                }

                return retval;
            }
        }

        /// <summary>
        /// Performs a linear search with case-sensitive string equality and returns the first
        /// provider whose Key matches, or null. A null key only matches a provider whose Key is
        /// null.
        /// </summary>
        public virtual SendProvider GetSendProvider(string key)
        {
            foreach (var provider in SendProviders)
            {
                if (provider.Key == key)
                {
                    return provider;
                }
            }

            return null;
        }

        /// <summary>
        /// Blocks the default creation path, so a profile can only be created through an overload
        /// that supplies the data needed to build its defaults.
        /// </summary>
        protected override void OnCreate()
        {
            throw new Exception("CompanyProfile.OnCreate() - Use overload.");
        }

        /// <summary>
        /// Builds a profile from registration data. It fills Number, UniqueId and FsAccount, then
        /// Name and a partial address, then the shared defaults, and finally adds optional contact
        /// entries.
        /// </summary>
        protected virtual void OnCreate(CompanyProfileData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            SetProtectedProperty("Number", data.Number);
            SetProtectedProperty("UniqueId", data.UniqueId.ToString());
            // The account is resolved through OnlineService from the user account in the data.
            FsAccount = OnlineService.GetFsAccount(data.UserAccount);

            Name = data.Name;
            // Only the lines, city and postal code come from the data. The remaining address
            // fields are empty, and the last two are null.
            Address = Create.Address(this, data.Address1, data.Address2, string.Empty, data.City, data.PostalCode, string.Empty, null, null);

            // Name is assigned above before this call because OnCreate_Common copies Name into the
            // default layout's logo text. The country is resolved through Lookup by its code.
            OnCreate_Common(Lookup.Country(data.Country.CountryCode));
            // The email is trimmed, and an input made only of whitespace adds no address.
            if (data.Email != null && data.Email.Trim().Length > 0)
                Create.EmailAddress(EmailAddresses, Strings.DefaultEmailAddressName, data.Email.Trim());
            // The phone number is not trimmed, so a value made only of spaces is still stored.
            if (!string.IsNullOrEmpty(data.Telephone))
                Create.PhoneNumber(PhoneNumbers, Strings.DefaultPhoneNumberName, data.Telephone);
        }

        /// <summary>
        /// Creates a profile without registration data. It leaves UniqueId, FsAccount and all
        /// contact entries unset, and its address fields are all empty. The name may be null, and
        /// it then also becomes the layout logo text.
        /// </summary>
        protected virtual void OnCreate(Country country, int companyProfileNumber, string name)
        {
            if (country == null)
            {
                throw new ArgumentNullException("country");
            }

            SetProtectedProperty("Number", companyProfileNumber);

            Name = name;
            Address = Create.Address(this, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null, null);

            OnCreate_Common(country);
        }

        /// <summary>
        /// Creates every dependent default for a new profile. The order matters: number series,
        /// payment terms, layouts and the price list must exist before the options objects at the
        /// end can reference them.
        /// </summary>
        private void OnCreate_Common(Country country)
        {
            if (country == null)
            {
                throw new ArgumentNullException("country");
            }

            // Country must be set first, because the sales document options below read
            // Country.DefaultVatZone and Country.DefaultVatGroup.
            SetProtectedProperty("Country", country);
            SetProtectedProperty("BaseCurrency", country.DefaultCurrency);

            //Create CompanyProfile Number Series
            CustomerNumberSeries = Create.NumberSeries(
                NumberSeries, 
                Strings.DefaultCustomerNumberSeriesName, 
                NumberSeriesType.Customer, 
                10001);

            // Payment, cash-discount and correction series start at 1. The customer, reminder and
            // invoice series start at 10001, and sales orders, quotes, delivery notes and credit
            // notes start at 40001, 30001, 50001 and 20001.
            PaymentNumberSeries = Create.NumberSeries(
                NumberSeries,
                Strings.DefaultPaymentNumberSeriesName,
                NumberSeriesType.Payment,
                1);

            CashDiscountNumberSeries = Create.NumberSeries(
                NumberSeries,
                Strings.DefaultCashDiscountNumberSeriesName,
                NumberSeriesType.CashDiscount,
                1);

            CorrectionNumberSeries = Create.NumberSeries(
                NumberSeries,
                Strings.DefaultCorrectionNumberSeries,
                NumberSeriesType.Correction,
                1);
            
            // The reminder series is only added to the NumberSeries collection. Nothing in this
            // method keeps a reference to it.
            Create.NumberSeries(
                NumberSeries, 
                Strings.DefaultReminderNumberSeriesName, 
                NumberSeriesType.Reminder, 
                10001);
            
            // These series are kept in locals so that the matching options objects below can be
            // pointed at them.
            var invoiceNumberSeries= Create.NumberSeries(
                NumberSeries, 
                Strings.DefaultInvoiceNumberSeriesName, 
                NumberSeriesType.Invoice, 
                10001);
            
            var orderNumberSeries= Create.NumberSeries(
                NumberSeries, 
                Strings.DefaultOrderNumberSeriesName, 
                NumberSeriesType.SalesOrder,
                40001);
            
            var quoteNumberSeries= Create.NumberSeries(
                NumberSeries, 
                Strings.DefaultQuoteNumberSeriesName, 
                NumberSeriesType.Quote,
                30001);

            var deliveryNoteNumberSeries = Create.NumberSeries(
                NumberSeries,
                Strings.DefaultDeliveryNoteNumberSeriesName,
                NumberSeriesType.DeliveryNote,
                50001);
            var creditNoteNumberSeries = Create.NumberSeries(
                NumberSeries,
                Strings.DefaultCreditNoteNumberSeriesName,
                NumberSeriesType.CreditNote,
                20001);

            //Create Payment Terms
            var pt30 = Create.PaymentTerms(PaymentTerms, Strings.PaymentTerms30DaysNet);
            // The 30-day terms become the invoice default. The 14-day terms below are only added
            // to the collection.
            pt30.DaysCredit = 30;
            pt30.Text = Strings.PaymentTermsDaysNetText;

            var pt14 = Create.PaymentTerms(PaymentTerms, Strings.PaymentTerms14DaysNet);
            pt14.DaysCredit = 14;
            pt14.Text = Strings.PaymentTermsDaysNetText;

            //Create CompanyProfileLayout
            var priceList = Create.PriceList(PriceLists, Strings.DefaultPriceListName);
            // This layout is configured fully here and then passed as the base to every
            // per-document layout creator that follows.
            var layouts = Create.SalesDocumentLayout(DocumentLayouts, Strings.DefaultLayoutSettingsName);
            layouts.MaxLogoHeight = 2f;
            layouts.MaxLogoWidth = 8f;
            // Copies Name as it is at creation time. Renaming the profile later does not change
            // this text.
            layouts.LogoText = Name;
            layouts.SkewX = layouts.SkewY = 0;
            layouts.LogoAlignment = LogoAlignment.Right;
            // The footers hold bracketed placeholder tokens separated by HTML line breaks, split
            // across three columns, and the fourth footer is left empty.
            layouts.Footer1 = string.Format("[{0}]<br />[{1}]",
                                            Strings.LayoutFunctionCompanyName,
                                            Strings.LayoutFunctionCompanyAddress);
            layouts.Footer2 = string.Format("[{0}]<br />[{1}]",
                                            Strings.LayoutFunctionPhoneNumbers,
                                            Strings.LayoutFunctionEmailAddresses);
            layouts.Footer3 = string.Format("[{0}]",
                                            Strings.LayoutFunctionBankAccounts);
            layouts.Footer4 = string.Empty;
            // Code, discount, position, VAT, date, background and watermark are not printed by
            // default, while quantity, unit and total are printed and discount, VAT, unit and date
            // handling stay enabled.
            layouts.PrintProductCode = layouts.PrintDiscount = layouts.PrintProductPosition = layouts.PrintVat = layouts.PrintDate = layouts.PrintBackgroundImage = layouts.PrintWatermark = false;
            layouts.PrintProductQuantity = layouts.PrintProductUnit = layouts.PrintTotal = layouts.HandleDiscount = layouts.HandleVat = layouts.HandleUnit = layouts.HandleDate = true;


            // The layouts kept in variables are later assigned to the options objects. The
            // reminder layout is only added to its collection.
            var invoiceLayout = Create.InvoiceLayout(InvoiceLayouts, layouts, Strings.DefaultInvoiceLayoutSettingsName);
            var cancellationNoteLayout = Create.CancellationNoteLayout(CancellationNoteLayouts, layouts, Strings.DefaultCancellationNoteLayoutSettingsName);
            var paymentLayout = Create.PaymentLayout(PaymentLayouts, layouts, Strings.DefaultPaymentLayoutSettingsName);
            var deliveryNoteLayout = Create.DeliveryNoteLayout(DeliveryNoteLayouts, layouts, Strings.DefaultDeliveryNoteLayoutSettingsName);
            var quoteLayout = Create.QuoteLayout(QuoteLayouts, layouts, Strings.DefaultQuoteLayoutSettingsName);
            var salesOrderLayout = Create.SalesOrderLayout(SalesOrderLayouts, layouts, Strings.DefaultSalesOrderLayoutSettingsName);
            var creditNoteLayout = Create.CreditNoteLayout(CreditNoteLayouts, layouts, Strings.DefaultCreditNoteLayoutSettingsName);
            Create.ReminderLayout(ReminderLayouts, layouts, Strings.DefaultReminderLayoutName);

            // Persist the created layouts
			Persist();

            //Create Email Templates
            var emailTemplate = Create.EmailTemplate(EmailTemplates, Strings.DefaultEmailTemplateName, Strings.DefaultEmailTemplateSubject, Strings.DefaultEmailTemplateBody);

            //Create Reminder Terms
            DefaultReminderTerms = Create.ReminderTerms(ReminderTerms, Strings.FirstReminderName);
            // Of the three reminder terms, only the first becomes DefaultReminderTerms, and only
            // the third, the collection notice, gets a default message.
            Create.ReminderTerms(ReminderTerms, Strings.SecondReminderName);
            var rt3 = Create.ReminderTerms(ReminderTerms, Strings.CollectionNoticeName);
            rt3.Message1 = Strings.CollectionNoticeDefaultText;

            //Create Bank Account
            Create.BankAccount(BankAccounts);

            //Create Document Options
            var documentOptions = Create.DocumentOptions(this);
            // The property must be set before the next two lines, because they write through
            // DocumentOptions rather than through the local variable.
            SetProtectedProperty("DocumentOptions", documentOptions);
            // The document language follows the culture name of the current session.
            DocumentOptions.Language = Lookup.Language(Session.Culture.Name);
            DocumentOptions.PreferredSendMethod = "[Email]";

            var salesDocumentOptions = Create.SalesDocumentOptions(this);
            // Uses the BaseCurrency and Country set at the start of this method, together with the
            // price list created above. Discount starts at zero, VAT mode is net, and no rounding
            // is applied.
            salesDocumentOptions.Currency = BaseCurrency;
            salesDocumentOptions.Discount = 0;
            salesDocumentOptions.VatMode = VatMode.Net;
            salesDocumentOptions.VatZone = Country.DefaultVatZone;
            salesDocumentOptions.VatGroup = Country.DefaultVatGroup;
            salesDocumentOptions.PriceList = priceList;
            salesDocumentOptions.RoundingMode = RoundingMode.None;
            SetProtectedProperty("SalesDocumentOptions", salesDocumentOptions);

            //Create Invoice Options
            var invoiceOptions = Create.InvoiceOptions(this);
            // Invoices get the invoice series, 30-day terms, the invoice layout and the shared
            // email template, with all three messages blank. The blocks that follow repeat this
            // pattern for each document type.
            invoiceOptions.NumberSeries = invoiceNumberSeries;
            invoiceOptions.PaymentTerms = pt30;
            invoiceOptions.Layout = invoiceLayout;
            invoiceOptions.EmailTemplate = emailTemplate;
            invoiceOptions.Message1 = invoiceOptions.Message2 = invoiceOptions.Message3 = string.Empty;
            SetProtectedProperty("InvoiceOptions", invoiceOptions);

            var cancellationNoteOptions = Create.CancellationNoteOptions(this);
            // Cancellation notes reuse the invoice number series instead of having a series of
            // their own.
            cancellationNoteOptions.NumberSeries = invoiceNumberSeries;
            cancellationNoteOptions.Layout = cancellationNoteLayout;
            cancellationNoteOptions.EmailTemplate = emailTemplate;
            cancellationNoteOptions.CancellationNoteTitle = Strings.cancellationNoteTitle1;
            cancellationNoteOptions.Message1 = cancellationNoteOptions.Message2 = cancellationNoteOptions.Message3 = string.Empty;
            SetProtectedProperty("CancellationNoteOptions", cancellationNoteOptions);

            var paymentOptions = Create.PaymentOptions(this);
            // Payments use the series stored in PaymentNumberSeries.
            paymentOptions.NumberSeries = PaymentNumberSeries;
            paymentOptions.Layout = paymentLayout;
            paymentOptions.EmailTemplate = emailTemplate;
            paymentOptions.Message1 = paymentOptions.Message2 = paymentOptions.Message3 = string.Empty;
            SetProtectedProperty("PaymentOptions", paymentOptions);

            var creditNoteOptions = Create.CreditNoteOptions(this);
            creditNoteOptions.NumberSeries = creditNoteNumberSeries;
            creditNoteOptions.Layout = creditNoteLayout;
            creditNoteOptions.EmailTemplate = emailTemplate;
            creditNoteOptions.Message1 = creditNoteOptions.Message2 = creditNoteOptions.Message3 = string.Empty;
            SetProtectedProperty("CreditNoteOptions", creditNoteOptions);

            var salesOrderOptions = Create.SalesOrderOptions(this);
            salesOrderOptions.NumberSeries = orderNumberSeries;
            salesOrderOptions.Layout = salesOrderLayout;
            salesOrderOptions.EmailTemplate = emailTemplate;
            salesOrderOptions.Message1 = salesOrderOptions.Message2 = salesOrderOptions.Message3 = string.Empty;
            SetProtectedProperty("SalesOrderOptions", salesOrderOptions);

            var quoteOptions = Create.QuoteOptions(this);
            quoteOptions.NumberSeries = quoteNumberSeries;
            quoteOptions.Layout = quoteLayout;
            quoteOptions.EmailTemplate = emailTemplate;
            quoteOptions.Message1 = quoteOptions.Message2 = quoteOptions.Message3 = string.Empty;
            SetProtectedProperty("QuoteOptions", quoteOptions);

            var deliveryNoteOptions = Create.DeliveryNoteOptions(this);
            deliveryNoteOptions.NumberSeries = deliveryNoteNumberSeries;
            deliveryNoteOptions.Layout = deliveryNoteLayout;
            deliveryNoteOptions.EmailTemplate = emailTemplate;
            deliveryNoteOptions.Message1 = deliveryNoteOptions.Message2 = deliveryNoteOptions.Message3 = string.Empty;
            SetProtectedProperty("DeliveryNoteOptions", deliveryNoteOptions);

            // This is the last default to be set. After it, the Created event fires.
            AttachmentsEnabled = false;

            // Notify created event subscribers
            if (Created != null)
                Created(null, new ObjectCreatedEventArgs<CompanyProfile>(this));
        }

        /// <summary>
        /// While the object is being removed, every write passes straight through. Otherwise,
        /// Number may only be written while IsCreating is true, which is what lets
        /// SetProtectedProperty in the OnCreate overloads succeed.
        /// </summary>
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            if (IsRemoving)
            {
                base.OnSetProperty(name, culture, value);
                return;
            }

            if (name == "Number" && !IsCreating)
                throw new InvalidOperationException("Number cannot be changed after creation.");

            base.OnSetProperty(name, culture, value);
        }

        /// <summary>
        /// Returns Name, which is null when the second OnCreate overload was given a null name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Every profile shares one security parent, the container held by SecurityService. It is
        /// fetched with security checks disabled for the duration of the lookup.
        /// </summary>
        public override DataObject SecurityParent
        {
            get
            {
                using (CreateSecurityDisabler())
                {
                    return Session.GetService<Services.SecurityService>().CompanyProfileContainer;
                }
            }
        }

        /// <summary>
        /// Replaces UniqueId with the string form of the given GUID.
        /// </summary>
        internal void SetUniqueId(Guid guid)
        {
            SetProtectedProperty("UniqueId", guid.ToString());
        }

        /// <summary>
        /// Overwrites the name and four address fields with values from the data. The Name
        /// assignment triggers license validation through OnPropertyChanged. The argument is not
        /// checked for null.
        /// </summary>
        public virtual void UseLicenseDependentData(CompanyProfileData companyProfileData)
        {
            Name = companyProfileData.Name;
            Address.PostalCode = companyProfileData.PostalCode;
            Address.Address1 = companyProfileData.Address1;
            Address.Address2 = companyProfileData.Address2;
            Address.City = companyProfileData.City;
        }

        /// <summary>
        /// The identifier depends only on Name and the postal code, which are the values that
        /// UseLicenseDependentData writes.
        /// </summary>
        public virtual string GetLicenseIdentifier()
        {
            return OnlineService.GetUniqueIdentifier(Name, Address.PostalCode);
        }

        /// <summary>
        /// A Name change makes each license validate itself again with security disabled, and the
        /// check is skipped while the profile is being removed. The base handler runs afterwards in
        /// both cases.
        /// </summary>
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            if (!IsRemoving && name == "Name")
            {
                using (CreateSecurityDisabler())
                {
                    foreach (var license in Licenses)
                        license.Validate();
                }
            }

            base.OnPropertyChanged(name, culture, value);
        }

        /// <summary>
        /// Changes inside the Address object make each license validate itself again, the same way
        /// a Name change does.
        /// </summary>
        protected override void OnPropertyContentChanged(string name, Culture culture, object value)
        {
            if (!IsRemoving && name == "Address")
            {
                using (CreateSecurityDisabler())
                {
                    foreach (var license in Licenses)
                        license.Validate();
                }
            }

            base.OnPropertyContentChanged(name, culture, value);
        }
    }
}
