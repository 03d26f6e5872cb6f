using System;
using System.Runtime.CompilerServices;
using System.Xml;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.CommonService;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Util;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities {
    /// <summary>
    /// A company profile representing a user.
    /// </summary>
    
    public abstract class CompanyProfile : EntityBase {
        /// <summary>
        /// Raised when new instances of <see cref="CompanyProfile"/> are <see cref="IDataObject.OnCreate">created</see>.
        /// </summary>
        public static event EventHandler<ObjectCreatedEventArgs<CompanyProfile>> Created;

        #region Property declarations

        /// <summary>
        /// The currently valid license with the highest rank. Read-only.
        /// </summary>
        [NotPersistent]
        public virtual License CurrentLicense {
            // Returns the highest-ranked license that is valid right now, or null when no license
            // qualifies. Null entries are skipped. A license's validity is only checked when it
            // outranks the best one found so far, so each candidate costs at most one CompareTo
            // and one IsValidNow call. The result is never stored; every read walks the whole
            // Licenses collection again.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                License currentLicense = null;
                foreach (License license in Licenses) {
                    if (license == null) {
                        continue;
                    }
                    // The first non-null license always becomes a candidate. After that, a license
                    // is only considered if CompareTo ranks it above the current pick. An expired
                    // license of higher rank does not push out a lower-ranked one that is valid
                    // now.
                    if (currentLicense == null || license.CompareTo(currentLicense) > 0) {
                        if (license.IsValidNow()) {
                            currentLicense = license;
                        }
                    }
                }
                return currentLicense;
            }
        }

        /// <summary>
        /// The last available license expiration time.
        /// </summary>
        [NotPersistent]
        public virtual DateTime LicenseExpires {
            // The latest ValidTo of all licenses, whether they are valid now or not. It is not
            // tied to CurrentLicense, so the license behind this date can differ from the current
            // one.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // With no licenses the result stays DateTime.MinValue. Callers comparing it with
                // the current time will see it as already expired.
                DateTime expires = DateTime.MinValue;
                foreach (License license in Licenses) {
                    if (license.ValidTo > expires) {
                        expires = license.ValidTo;
                    }
                }
                return expires;
            }
        }

        /// <summary>
        /// Determines whether the market research has been shown.
        /// </summary>
        public abstract bool MarketResearchShown { get; set; }

        /// <summary>
        /// Gets or sets the online account.
        /// </summary>
        public abstract FsAccount FsAccount { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        [Indexed(Unique = true)]
        public abstract int Number { get; }

        /// <summary>
        /// Gets or sets the unique id.
        /// </summary>
        /// <value>The unique id.</value>
        public abstract string UniqueId { get; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [Length(100)]
        public abstract string Name { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        [BlockDeletion]
        public abstract Address Address { get; set; }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>The owner.</value>
        [Length(50)]
        public abstract string Owner { get; set; }

        /// <summary>
        /// Gets or sets the director.
        /// </summary>
        /// <value>The director.</value>
        [Length(50)]
        public abstract string Director { get; set; }

        /// <summary>
        /// Gets or sets the name of the company register.
        /// </summary>
        /// <value>The name of the company register.</value>
        [Length(50)]
        public abstract string CompanyRegisterName { get; set; }

        /// <summary>
        /// Gets or sets the company register id.
        /// </summary>
        /// <value>The company register id.</value>
        [Length(25)]
        public abstract string CompanyRegisterId { get; set; }

        /// <summary>
        /// Gets or sets the tax number.
        /// </summary>
        /// <value>The tax number.</value>
        [Length(25)]
        public abstract string TaxNumber { get; set; }

        /// <summary>
        /// Gets or sets the VAT number.
        /// </summary>
        /// <value>The VAT number.</value>
        [Length(25)]
        public abstract string VatNumber { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>The country.</value>
        [Indexed]
        public abstract Country Country { get; }

        /// <summary>
        /// Gets or sets the base currency.
        /// </summary>
        /// <value>The base currency.</value>
        [Indexed]
        public abstract Currency BaseCurrency { get; }

        /// <summary>
        /// The number series used to number customers.
        /// </summary>
        [BlockDeletion]
        [Nullable(false)]
        public abstract NumberSeries CustomerNumberSeries { get; set; }

        /// <summary>
        /// Sets the payment number series.
        /// </summary>
        /// <value>The payment number series.</value>
        [Nullable(false)]
        [BlockDeletion]
        public abstract NumberSeries PaymentNumberSeries { get; set; }

        /// <summary>
        /// Sets the cash discount number series.
        /// </summary>
        /// <value>The number series.</value>
        [Nullable(false)]
        [BlockDeletion]
        public abstract NumberSeries CashDiscountNumberSeries { get; set; }

        /// <summary>
        /// Gets or sets the CorrectionNumberSeries.
        /// </summary>
        /// <value>The number series.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract NumberSeries CorrectionNumberSeries { get; set; }

        /// <summary>
        /// The default reminder terms used for new reminders.
        /// </summary>
        /// <value></value>
        [Nullable(false)]
        [BlockDeletion]
        public abstract ReminderTerms DefaultReminderTerms { get; set; }

        /// <summary>
        /// Gets or sets the document options.
        /// </summary>
        /// <value>The document options.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract DocumentOptions DocumentOptions { get; }

        /// <summary>
        /// Gets the sales document options.
        /// </summary>
        /// <value>The sales document options.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract SalesDocumentOptions SalesDocumentOptions { get; }

        /// <summary>
        /// Gets or sets the invoice options.
        /// </summary>
        /// <value>The invoice options.</value>
        [Nullable(false)]
        [BlockDeletion]
        public abstract InvoiceOptions InvoiceOptions { get; }

        /// <summary>
        /// Gets the cancellation note options.
        /// </summary>
        /// <value>The cancellation note options.</value>
        [Nullable(false)]
        [BlockDeletion]
        public abstract CancellationNoteOptions CancellationNoteOptions { get; set; }

        /// <summary>
        /// Gets or sets the PaymentOptions.
        /// </summary>
        /// <value>The payment options.</value>
        [Nullable(false)]
        [BlockDeletion]
        public abstract PaymentOptions PaymentOptions { get; set; }

        /// <summary>
        /// Gets or sets the QuoteOptions.
        /// </summary>
        /// <value>The quote options.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract QuoteOptions QuoteOptions { get; }

        /// <summary>
        /// Gets or sets the SalesOrderOptionsOptions.
        /// </summary>
        /// <value>The sales order options.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract SalesOrderOptions SalesOrderOptions { get; }

        /// <summary>
        /// Gets or sets the CreditNoteOptions.
        /// </summary>
        /// <value>The credit note options.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract CreditNoteOptions CreditNoteOptions { get; }

        /// <summary>
        /// Gets or sets value of DeliveryNoteOptions.
        /// </summary>
        /// <value>The delivery note options.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract DeliveryNoteOptions DeliveryNoteOptions { get; }

        /// <summary>
        /// Gets the customers.
        /// </summary>
        /// <value>The customers.</value>
        [Contained]
        [PairTo(typeof(Customer), "CompanyProfile")]
        public abstract DataObjectCollection<Customer> Customers { get; }

        /// <summary>
        /// Gets the vouchers.
        /// </summary>
        /// <value>The vouchers.</value>
        [Contained]
        [PairTo(typeof(Voucher), "CompanyProfile")]
        public abstract DataObjectCollection<Voucher> Vouchers { get; }

        /// <summary>
        /// Gets the products.
        /// </summary>
        /// <value>The products.</value>
        [PairTo(typeof(Product), "CompanyProfile")]
        [Contained]
        public abstract DataObjectCollection<Product> Products { get; }

        /// <summary>
        /// Gets the phone numbers.
        /// </summary>
        /// <value>The phone numbers.</value>
        [ItemType(typeof(PhoneNumber))]
        public abstract DataObjectCollection<PhoneNumber> PhoneNumbers { get; }

        /// <summary>
        /// Gets the units.
        /// </summary>
        /// <value>The units.</value>
        [ItemType(typeof(Unit))]
        public abstract DataObjectCollection<Unit> Units { get; }

        /// <summary>
        /// Gets the product suppliers.
        /// </summary>
        /// <value>The product suppliers.</value>
        [ItemType(typeof(ProductSupplier))]
        public abstract DataObjectCollection<ProductSupplier> ProductSuppliers { get; }

        /// <summary>
        /// Gets the product categories.
        /// </summary>
        /// <value>The product categories.</value>
        [ItemType(typeof(ProductCategory))]
        public abstract DataObjectCollection<ProductCategory> ProductCategories { get; }

        /// <summary>
        /// Gets the licenses.
        /// </summary>
        /// <value>The licenses.</value>
        [PairTo(typeof(License), "CompanyProfile")]
        [Contained]
        public abstract DataObjectCollection<License> Licenses { get; }

        /// <summary>
        /// Gets the email addresses.
        /// </summary>
        /// <value>The email addresses.</value>
        [ItemType(typeof(EmailAddress))]
        public abstract DataObjectCollection<EmailAddress> EmailAddresses { get; }

        /// <summary>
        /// Gets the number series.
        /// </summary>
        /// <value>The number series.</value>
        [ItemType(typeof(NumberSeries))]
        public abstract DataObjectCollection<NumberSeries> NumberSeries { get; }

        /// <summary>
        /// Gets the payment terms.
        /// </summary>
        /// <value>The payment terms.</value>
        [ItemType(typeof(PaymentTerms))]
        public abstract DataObjectCollection<PaymentTerms> PaymentTerms { get; }

        /// <summary>
        /// Gets the reminder terms.
        /// </summary>
        /// <value>The reminder terms.</value>
        [ItemType(typeof(ReminderTerms))]
        public abstract DataObjectCollection<ReminderTerms> ReminderTerms { get; }

        /// <summary>
        /// Gets the document layouts.
        /// </summary>
        [ItemType(typeof(DocumentLayout))]
        public abstract DataObjectCollection<DocumentLayout> DocumentLayouts { get; }

        /// <summary>
        /// Gets the invoice layouts.
        /// </summary>
        /// <value>The invoice layouts.</value>
        [ItemType(typeof(InvoiceLayout))]
        public abstract DataObjectCollection<InvoiceLayout> InvoiceLayouts { get; }

        /// <summary>
        /// Gets the cancellation note layouts.
        /// </summary>
        /// <value>The cancellation note layouts.</value>
        [ItemType(typeof(CancellationNoteLayout))]
        public abstract DataObjectCollection<CancellationNoteLayout> CancellationNoteLayouts { get; }

        /// <summary>
        /// Gets the PaymentLayouts.
        /// </summary>
        /// <value>The payment layouts.</value>
        [ItemType(typeof(PaymentLayout))]
        public abstract DataObjectCollection<PaymentLayout> PaymentLayouts { get; }

        /// <summary>
        /// Gets the CreditNoteLayouts.
        /// </summary>
        /// <value>The credit note layouts.</value>
        [ItemType(typeof(CreditNoteLayout))]
        public abstract DataObjectCollection<CreditNoteLayout> CreditNoteLayouts { get; }

        /// <summary>
        /// Gets the QuoteLayouts.
        /// </summary>
        /// <value>The quote layouts.</value>
        [ItemType(typeof(QuoteLayout))]
        public abstract DataObjectCollection<QuoteLayout> QuoteLayouts { get; }

        /// <summary>
        /// Gets the SalesOrderLayouts.
        /// </summary>
        /// <value>The sales order layouts.</value>
        [ItemType(typeof(SalesOrderLayout))]
        public abstract DataObjectCollection<SalesOrderLayout> SalesOrderLayouts { get; }

        /// <summary>
        /// Gets the DeliveryNoteLayouts.
        /// </summary>
        /// <value>The delivery note layouts.</value>
        [ItemType(typeof(DeliveryNoteLayout))]
        public abstract DataObjectCollection<DeliveryNoteLayout> DeliveryNoteLayouts { get; }

        /// <summary>
        /// Gets the ReminderLayouts.
        /// </summary>
        /// <value>The reminder layouts.</value>
        [ItemType(typeof(ReminderLayout))]
        public abstract DataObjectCollection<ReminderLayout> ReminderLayouts { get; }

        /// <summary>
        /// Gets the email templates.
        /// </summary>
        /// <value>The email templates.</value>
        [ItemType(typeof(EmailTemplate))]
        public abstract DataObjectCollection<EmailTemplate> EmailTemplates { get; }

        /// <summary>
        /// Gets the bank accounts.
        /// </summary>
        /// <value>The bank accounts.</value>
        [ItemType(typeof(BankAccount))]
        public abstract DataObjectCollection<BankAccount> BankAccounts { get; }

        /// <summary>
        /// Gets the price lists.
        /// </summary>
        /// <value>The price lists.</value>
        [ItemType(typeof(PriceList))]
        public abstract DataObjectCollection<PriceList> PriceLists { get; }

        /// <summary>
        /// Gets the send providers.
        /// </summary>
        /// <value>The send providers.</value>
        [ItemType(typeof(SendProvider))]
        public abstract DataObjectCollection<SendProvider> SendProviders { get; }

        /// <summary>
        /// Gets or sets the time of the last send provider synchronization.
        /// </summary>
        /// <value>The time of the last send provider synchronization.</value>
        public abstract DateTime LastSendProvidersSync { get; set; }

        /// <summary>
        /// Get a list of documents marked as scheduled.
        /// </summary>
        [ItemType(typeof(Document))]
        public abstract DataObjectCollection<Document> ScheduledDocuments { get; }

        /// <summary>
        /// Indicates whether attachments are enabled
        /// </summary>
        /// <value>The attachments</value>
        public abstract bool AttachmentsEnabled { get; set; }

        /// <summary>
        /// The first custom field items.
        /// </summary>
        /// <value>The custom field1 values.</value>
        [ItemType(typeof(CustomField))]
        public abstract DataObjectCollection<CustomField> CustomField1Values { get; }

        /// <summary>
        /// The title of the first custom field.
        /// </summary>
        /// <value>The custom field1 title.</value>
        [Length(75)]
        public abstract string CustomField1Title { get; set; }

        #endregion
        #region Methods



        /// <summary>
        /// Returns the <see cref="SendProvider"/> instance with given key or
        /// <c>null</c> if not found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SendProvider GetSendProvider(string key) {
            // Returns the first provider whose Key equals the given key, using ordinal string
            // equality. A null key matches a provider whose Key is null. When keys repeat, the
            // earlier provider in the collection wins.
            foreach (SendProvider provider in SendProviders)
                if (provider.Key == key)
                    return provider;

            return null;
        }

        /// <summary>
        /// Called when new instances of this object are created in a session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate() {
            // The parameterless creation path is closed off on purpose. A profile needs a country,
            // and Number can only be set while creating. Creation must go through one of the
            // overloads below.
            throw new Exception("CompanyProfile.OnCreate() - Use overload.");
        }

        /// <summary>
        /// Called when new instances of this object are created in a session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfileData data) {
            // This path builds a profile from registration data. Number and UniqueId have no
            // public setters, so they go through SetProtectedProperty. OnSetProperty accepts a
            // change to Number only while IsCreating is true.
            if (data == null)
                throw new ArgumentNullException("data");

            SetProtectedProperty("Number", data.Number);
            SetProtectedProperty("UniqueId", data.UniqueId.ToString());
            FsAccount = OnlineService.GetFsAccount(data.UserAccount);

            // Name must be assigned before OnCreate_Common runs, because the default layout copies
            // it into LogoText.
            Name = data.Name;

            // address stuff
            Address = Create.Address(this, data.Address1, data.Address2, string.Empty, data.City, data.PostalCode, string.Empty, null, null);

            // This sets Country and BaseCurrency and creates every default series, layout and
            // option object. Email and phone are added only afterwards, so this step does not
            // depend on them.
            OnCreate_Common(Lookup.Country(data.Country.CountryCode)); // country number series..

            // Whitespace-only addresses are ignored, and the stored address is the trimmed value.
            if (data.Email != null && data.Email.Trim().Length > 0) {
                Create.EmailAddress(EmailAddresses, Strings.DefaultEmailAddressName, data.Email.Trim());
            }

            // Only null or empty is skipped here. Unlike the email, the phone number is stored
            // exactly as given.
            if (!String.IsNullOrEmpty(data.Telephone)) {
                Create.PhoneNumber(PhoneNumbers, Strings.DefaultPhoneNumberName, data.Telephone);
            }
        }

        /// <summary>
        /// Called when new instances of this object are created in a session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Country country, int companyProfileNumber, string name) {
            // This path is for a profile with just a country, number and name. The address is
            // created with all fields empty. No online account, unique id, email or phone is set.
            if (country == null)
                throw new ArgumentNullException("country");

            SetProtectedProperty("Number", companyProfileNumber);

            // Must stay before OnCreate_Common for the same reason as in the other overload:
            // LogoText is copied from Name.
            Name = name;

            // address stuff
            Address = Create.Address(this, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null, null);

            OnCreate_Common(country);
        }

        /// <summary>
        /// Common OnCreate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCreate_Common(Country country) {
            // Country and BaseCurrency are read-only and set first. The sales document options and
            // VAT defaults set later read BaseCurrency, Country.DefaultVatZone and
            // Country.DefaultVatGroup.
            if (country == null) {
                throw new ArgumentNullException("country");
            }
            SetProtectedProperty("Country", country);
            SetProtectedProperty("BaseCurrency", country.DefaultCurrency);

            // Customer Number Series
            CustomerNumberSeries = Create.NumberSeries(NumberSeries, Strings.DefaultCustomerNumberSeriesName,
                    NumberSeriesType.Customer, 10001);

            // Payment Number Series
            PaymentNumberSeries = Create.NumberSeries(NumberSeries, Alrato.Ff.Localization.Strings.DefaultPaymentNumberSeriesName, NumberSeriesType.Payment, 1);

            // Cash Discount Number Series
            CashDiscountNumberSeries = Create.NumberSeries(NumberSeries, Strings.DefaultCashDiscountNumberSeriesName, NumberSeriesType.CashDiscount, 1);

            // Correction Number Series
            CorrectionNumberSeries = Create.NumberSeries(NumberSeries, Strings.DefaultCorrectionNumberSeries, NumberSeriesType.Correction, 1);

            // Reminder Number Series
            Create.NumberSeries(NumberSeries, Strings.DefaultReminderNumberSeriesName, NumberSeriesType.Reminder, 10001);

            // Invoice Number Series
            NumberSeries invoiceNS = Create.NumberSeries(NumberSeries, Strings.DefaultInvoiceNumberSeriesName, NumberSeriesType.Invoice, 10001);

            // Order Number Series
            NumberSeries orderNS = Create.NumberSeries(NumberSeries, Strings.DefaultOrderNumberSeriesName, NumberSeriesType.SalesOrder, 40001);

            // Quote Number Series
            NumberSeries quoteNS = Create.NumberSeries(NumberSeries, Strings.DefaultQuoteNumberSeriesName, NumberSeriesType.Quote, 30001);

            // Delivery Number Series
            NumberSeries deliveryNoteNS = Create.NumberSeries(NumberSeries, Strings.DefaultDeliveryNoteNumberSeriesName, NumberSeriesType.DeliveryNote, 50001);

            // CreditNote Number Series
            NumberSeries creditNoteNS = Create.NumberSeries(NumberSeries, Strings.DefaultCreditNoteNumberSeriesName, NumberSeriesType.CreditNote, 20001);

            // Payment Terms
            PaymentTerms net30 = Create.PaymentTerms(PaymentTerms, Strings.PaymentTerms30DaysNet);
            // Two payment terms are created, 30 and 14 days, with the same text. Only the 30-day
            // terms become the invoice default below.
            net30.DaysCredit = 30;
            net30.Text = Strings.PaymentTermsDaysNetText;

            // Payment Terms
            PaymentTerms net14 = Create.PaymentTerms(PaymentTerms, Strings.PaymentTerms14DaysNet);
            net14.DaysCredit = 14;
            net14.Text = Strings.PaymentTermsDaysNetText;

            // Price list
            PriceList defaultPriceList = Create.PriceList(PriceLists, Strings.DefaultPriceListName);

            // This layout is the shared base that all document-specific layouts below are created
            // from. Every setting on it is made before the first Create call that receives it.
            // Reordering these lines would hand the layouts a base that is not fully configured.
            SalesDocumentLayout defaultLayout = Create.SalesDocumentLayout(DocumentLayouts, Strings.DefaultLayoutSettingsName);
            // The logo is limited to 2 high by 8 wide, in the units the layout uses. It is aligned
            // right with no skew.
            defaultLayout.MaxLogoHeight = 2.0f;
            defaultLayout.MaxLogoWidth = 8.0f;
            defaultLayout.LogoText = Name;
            defaultLayout.SkewX = 0;
            defaultLayout.SkewY = 0;
            defaultLayout.LogoAlignment = LogoAlignment.Right;

            // The footers contain placeholders in square brackets, taken from the localized
            // function names. They are not literal text. The fourth footer is left empty.
            defaultLayout.Footer1 = string.Format("[{0}]<br />[{1}]", Strings.LayoutFunctionCompanyName, Strings.LayoutFunctionCompanyAddress);
            defaultLayout.Footer2 = string.Format("[{0}]<br />[{1}]", Strings.LayoutFunctionPhoneNumbers, Strings.LayoutFunctionEmailAddresses);
            defaultLayout.Footer3 = string.Format("[{0}]", Strings.LayoutFunctionBankAccounts);
            defaultLayout.Footer4 = string.Empty;
            // By default VAT, position, discount, product code, date, background image and
            // watermark are not printed. Quantity, unit and total are printed. Discount, VAT, unit
            // and date are still handled, only hidden.
            defaultLayout.PrintVat = defaultLayout.PrintProductPosition = defaultLayout.PrintDiscount = defaultLayout.PrintProductCode = false;
            defaultLayout.PrintDate = false;
            defaultLayout.PrintBackgroundImage = false;
            defaultLayout.PrintWatermark = false;
            defaultLayout.PrintProductQuantity = defaultLayout.PrintProductUnit = defaultLayout.PrintTotal = defaultLayout.HandleDiscount = defaultLayout.HandleVat = defaultLayout.HandleUnit = defaultLayout.HandleDate = true;

            // Document layouts
            InvoiceLayout invoiceLayout = Create.InvoiceLayout(InvoiceLayouts, defaultLayout, Strings.DefaultInvoiceLayoutSettingsName);
            // Cancellation notes get their own layout but, further down, share the invoice number
            // series.
            CancellationNoteLayout cancellationNoteLayout = Create.CancellationNoteLayout(CancellationNoteLayouts, defaultLayout, Strings.DefaultCancellationNoteLayoutSettingsName);
            PaymentLayout paymentLayout = Create.PaymentLayout(PaymentLayouts, defaultLayout, Strings.DefaultPaymentLayoutSettingsName);
            DeliveryNoteLayout deliveryNoteLayout = Create.DeliveryNoteLayout(DeliveryNoteLayouts, defaultLayout, Strings.DefaultDeliveryNoteLayoutSettingsName);
            QuoteLayout quoteLayout = Create.QuoteLayout(QuoteLayouts, defaultLayout, Strings.DefaultQuoteLayoutSettingsName);
            SalesOrderLayout salesOrderLayout = Create.SalesOrderLayout(SalesOrderLayouts, defaultLayout, Strings.DefaultSalesOrderLayoutSettingsName);
            CreditNoteLayout creditNoteLayout = Create.CreditNoteLayout(CreditNoteLayouts, defaultLayout, Strings.DefaultCreditNoteLayoutSettingsName);
            // The reminder layout is not kept in a variable. No options object references it here.
            Create.ReminderLayout(ReminderLayouts, defaultLayout, Strings.DefaultReminderLayoutName);
            // Everything created so far (number series, terms, price list, layouts) is persisted
            // here, before the email template, reminder terms and option objects that reference
            // these objects.
            Persist();

            // Email Templates
            EmailTemplate emailTemplate = Create.EmailTemplate(EmailTemplates, Strings.DefaultEmailTemplateName,
                Strings.DefaultEmailTemplateSubject, Strings.DefaultEmailTemplateBody);

            // Reminder OnCreate
            DefaultReminderTerms = Create.ReminderTerms(ReminderTerms, Strings.FirstReminderName); // NOTE - DefaultReminderTerms = 1. Reminder!!!
            // The second reminder is created without custom text. Only the collection notice gets
            // Message1 set.
            Create.ReminderTerms(ReminderTerms, Strings.SecondReminderName);
            ReminderTerms rt = Create.ReminderTerms(ReminderTerms, Strings.CollectionNoticeName);
            rt.Message1 = Strings.CollectionNoticeDefaultText;

            // Bank Account
            Create.BankAccount(BankAccounts);

            // Document Options
            SetProtectedProperty("DocumentOptions", Create.DocumentOptions(this));
            // The document language follows the culture of the session that creates the profile,
            // not the country. The send method is stored as a bracketed token rather than free
            // text.
            DocumentOptions.Language = Lookup.Language(Session.Culture.Name);
            DocumentOptions.PreferredSendMethod = "[Email]";

            // Sales Document Options
            SalesDocumentOptions salesDocumentOptions = Create.SalesDocumentOptions(this);
            // New sales documents default to the base currency, no discount, net VAT mode, the
            // country's default VAT zone and group, the default price list and no rounding.
            salesDocumentOptions.Currency = BaseCurrency;
            salesDocumentOptions.Discount = 0;
            salesDocumentOptions.VatMode = VatMode.Net;
            salesDocumentOptions.VatZone = Country.DefaultVatZone;
            salesDocumentOptions.VatGroup = Country.DefaultVatGroup;
            salesDocumentOptions.PriceList = defaultPriceList;
            salesDocumentOptions.RoundingMode = RoundingMode.None;
            SetProtectedProperty("SalesDocumentOptions", salesDocumentOptions);

            // Invoice Options
            InvoiceOptions invoiceOptions = Create.InvoiceOptions(this);
            // Each options object pairs a number series, a layout and the single shared email
            // template, with all three messages empty. Invoices use the 30-day terms.
            invoiceOptions.NumberSeries = invoiceNS;
            invoiceOptions.PaymentTerms = net30;
            invoiceOptions.Layout = invoiceLayout;
            invoiceOptions.EmailTemplate = emailTemplate;
            invoiceOptions.Message1 = string.Empty;
            invoiceOptions.Message2 = string.Empty;
            invoiceOptions.Message3 = string.Empty;
            SetProtectedProperty("InvoiceOptions", invoiceOptions);

            CancellationNoteOptions cancellationNoteOptions = Create.CancellationNoteOptions(this);
            // The invoice series is reused on purpose. Cancellation notes and invoices draw
            // numbers from one sequence, starting at 10001.
            cancellationNoteOptions.NumberSeries = invoiceNS;
            cancellationNoteOptions.Layout = cancellationNoteLayout;
            cancellationNoteOptions.EmailTemplate = emailTemplate;
            cancellationNoteOptions.CancellationNoteTitle = Strings.cancellationNoteTitle1;
            cancellationNoteOptions.Message1 = string.Empty;
            cancellationNoteOptions.Message2 = string.Empty;
            cancellationNoteOptions.Message3 = string.Empty;
            SetProtectedProperty("CancellationNoteOptions", cancellationNoteOptions);

            PaymentOptions paymentOptions = Create.PaymentOptions(this);
            // Payments use the series held in PaymentNumberSeries, which starts at 1, unlike the
            // document series that start at 10001 or higher. Example: invoices 10001 and up,
            // credit notes 20001, quotes 30001, orders 40001, delivery notes 50001.
            paymentOptions.NumberSeries = PaymentNumberSeries;
            paymentOptions.Layout = paymentLayout;
            paymentOptions.EmailTemplate = emailTemplate;
            paymentOptions.Message1 = string.Empty;
            paymentOptions.Message2 = string.Empty;
            paymentOptions.Message3 = string.Empty;
            SetProtectedProperty("PaymentOptions", paymentOptions);

            // Credit Note Options
            CreditNoteOptions creditNoteOptions = Create.CreditNoteOptions(this);
            // The credit note series starts at 20001.
            creditNoteOptions.NumberSeries = creditNoteNS;
            creditNoteOptions.Layout = creditNoteLayout;
            creditNoteOptions.EmailTemplate = emailTemplate;
            creditNoteOptions.Message1 = string.Empty;
            creditNoteOptions.Message2 = string.Empty;
            creditNoteOptions.Message3 = string.Empty;
            SetProtectedProperty("CreditNoteOptions", creditNoteOptions);

            // SalesOrderOptions
            SalesOrderOptions salesOrderOptions = Create.SalesOrderOptions(this);
            // The sales order series starts at 40001.
            salesOrderOptions.NumberSeries = orderNS;
            salesOrderOptions.Layout = salesOrderLayout;
            salesOrderOptions.EmailTemplate = emailTemplate;
            salesOrderOptions.Message1 = string.Empty;
            salesOrderOptions.Message2 = string.Empty;
            salesOrderOptions.Message3 = string.Empty;
            SetProtectedProperty("SalesOrderOptions", salesOrderOptions);

            // QuoteOptions
            QuoteOptions quoteOptions = Create.QuoteOptions(this);
            // The quote series starts at 30001.
            quoteOptions.NumberSeries = quoteNS;
            quoteOptions.Layout = quoteLayout;
            quoteOptions.EmailTemplate = emailTemplate;
            quoteOptions.Message1 = string.Empty;
            quoteOptions.Message2 = string.Empty;
            quoteOptions.Message3 = string.Empty;
            SetProtectedProperty("QuoteOptions", quoteOptions);

            // DeliveryNoteOptions
            DeliveryNoteOptions deliveryNoteOptions = Create.DeliveryNoteOptions(this);
            // The delivery note series starts at 50001.
            deliveryNoteOptions.NumberSeries = deliveryNoteNS;
            deliveryNoteOptions.Layout = deliveryNoteLayout;
            deliveryNoteOptions.EmailTemplate = emailTemplate;
            deliveryNoteOptions.Message1 = string.Empty;
            deliveryNoteOptions.Message2 = string.Empty;
            deliveryNoteOptions.Message3 = string.Empty;
            SetProtectedProperty("DeliveryNoteOptions", deliveryNoteOptions);

            // Attachments are off for new profiles.
            AttachmentsEnabled = false;

            // The event is raised last, so handlers see a profile with every default in place. The
            // sender is always null; the profile travels in the event arguments. It is raised from
            // the common path, so both creation overloads trigger it.
            if (Created != null) {
                Created(null, new ObjectCreatedEventArgs<CompanyProfile>(this));
            }
        }

        #endregion

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="culture">The culture for which the property value is changed, usually <see cref="Culture.Neutral"/>.</param>
        /// <param name="value">The new value of the property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value) {
            // Number is unique and indexed. It may be set only during creation, or while the
            // object is being removed. Any other change throws before the value is stored.
            if (!IsRemoving && name == "Number" && !IsCreating) {
                throw new InvalidOperationException("Number cannot be changed after creation.");
            }

            base.OnSetProperty(name, culture, value);
        }

        #region Misc (call licensing server etc)

        /// <inheritdoc/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return this.Name;
        }

        /// <summary>
        /// Gets or sets an optional parent object whose security settings are inherited.
        /// </summary>
        /// <value></value>
        public override DataObject SecurityParent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Security is disabled only for this lookup, so every profile resolves to the
                // shared container as its parent regardless of the caller's permissions.
                using (CreateSecurityDisabler()) {
                    return Session.GetService<SecurityService>().CompanyProfileContainer;
                }
            }
        }

        /// <summary>
        /// Iternal method. Set Unique ID if it isn't valid already
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetUniqueId(Guid guid) {
            // This overwrites UniqueId on every call. It goes through SetProtectedProperty because
            // the property has no setter.
            this.SetProtectedProperty("UniqueId", guid.ToString());
        }

        /// <summary>
        /// Use the data given to the companyProfile only if it was legit
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UseLicenseDependentData(CompanyProfileData companyProfileData) {
            // Setting Name triggers license validation in OnPropertyChanged. Changing the address
            // fields goes through Address, which OnPropertyContentChanged watches for the same
            // purpose. So each assignment here can validate all licenses again.
            this.Name = companyProfileData.Name;
            this.Address.PostalCode = companyProfileData.PostalCode;
            this.Address.Address1 = companyProfileData.Address1;
            this.Address.Address2 = companyProfileData.Address2;
            this.Address.City = companyProfileData.City;
        }

        /// <summary>
        /// Gets the unique identifier of the given (yet unregistered) license.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetLicenseIdentifier() {
            // The identifier is derived only from Name and PostalCode. This is why changes to
            // either of them cause every license to be validated again.
            return OnlineService.GetUniqueIdentifier(Name, Address.PostalCode);
        }

        #endregion

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="culture">The culture for which the property value is changed, usually <see cref="Culture.Neutral"/>.</param>
        /// <param name="value">The new value of the property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(string name, Culture culture, object value) {
            // A name change validates every license again, because license identity depends on
            // Name. Security is disabled so that validation is not blocked by the current user's
            // rights. Changes made while the profile is being removed skip this.
            if (!IsRemoving)
                if (name == "Name") {
                    using (CreateSecurityDisabler()) {
                        foreach (License license in this.Licenses) {
                            license.Validate();
                        }
                    }
                }

            base.OnPropertyChanged(name, culture, value);
        }

        /// <summary>
        /// Called when the content of a property value changes.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="culture">The culture for which the property value is changed, usually <see cref="Culture.Neutral"/>.</param>
        /// <param name="value">The new value of the property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyContentChanged(string name, Culture culture, object value) {
            // Changes inside the referenced Address, such as the postal code, also validate every
            // license again. This is skipped while the profile is being removed.
            if (!IsRemoving && name =="Address") {
                using (CreateSecurityDisabler()) {
                    foreach (License license in this.Licenses) {
                        license.Validate();
                    }
                }                
            }
            base.OnPropertyContentChanged(name, culture, value);
        }
    }
}
