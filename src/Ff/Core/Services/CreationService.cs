/*
 * Creates persistent domain objects through one virtual factory method per entity kind; each hands
 * its arguments to CreateObject<T> on the Session inherited from DataService and returns the new
 * object. The argument order in each call has to match a creation signature of that entity,
 * because the session is given only the values. Shorter overloads fill in a default, such as a
 * null template, a next number of 1, a fresh Guid or a null name, and most then call the fuller
 * overload through this, so overriding the fuller one changes both paths. Beyond defaults, only
 * EmailAddress, CompanyProfile(data) and CashDiscount(invoice) check or compute anything before
 * creating. The class keeps no fields; Session is the only shared state it uses.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Data.Entities;
using DO = DataObjects.NET;
using Alrato.Common.Exceptions;
using Alrato.Ff.Localization;
using Address = Alrato.Ff.Core.Entities.Address;
using BankAccount = Alrato.Ff.Core.Entities.BankAccount;

namespace Alrato.Ff.Core.Services
{
    /// <summary>
    /// Abstract, so it is used through a subclass. Every member is virtual and marked NoInlining,
    /// which stops the JIT from inlining it: each factory call stays its own stack frame and any
    /// one can be overridden.
    /// </summary>
    public abstract class CreationService : DataService
    {
		/// <summary>
		/// Creates an address inside a typed collection. All eight values go to CreateObject in
		/// parameter order, with no check on any of them here; vatZone and attn may be whatever the
		/// caller passes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Address Address(DataObjectCollection<Address> collection, string address1, string address2, string address3, string city, string postalCode, string country, VatZone vatZone, string attn)
		{
		    return this.Session.CreateObject<Address> (collection, address1, address2, address3, city, postalCode, country, vatZone, attn);
		}

		/// <summary>
		/// Takes the same fields as the collection overload but ties the address to an owner
		/// object. The type of the first argument, IDataObject versus
		/// DataObjectCollection&lt;Address&gt;, is the only thing that tells the two creation paths
		/// apart.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Address Address(IDataObject owner, string address1, string address2, string address3, string city, string postalCode, string country, VatZone vatZone, string attn)
		{
		    return this.Session.CreateObject<Address> (owner, address1, address2, address3, city, postalCode, country, vatZone, attn);
		}

		/// <summary>
		/// Forwards name and number unchanged. Unlike EmailAddress, this method applies no format
		/// check.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PhoneNumber PhoneNumber(DataObjectCollection<PhoneNumber> collection, string name, string number)
		{
		    return this.Session.CreateObject<PhoneNumber> (collection, name, number);
		}

		/// <summary>
		/// The only contact factory that validates its input before anything is created.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual EmailAddress EmailAddress(DataObjectCollection<EmailAddress> collection, string name, string address)
		{
            // An address is rejected only when IsValid returns false and the address is non-empty.
            // Null or "" therefore fall through and create an entry with no address. IsValid is
            // called first, so it also receives null and empty input.
            if (!Alrato.Ff.Core.Entities.EmailAddress.IsValid(address) && !String.IsNullOrEmpty(address))
            {
                // The message is the localized InvalidEmailAddress format with the address
                // inserted, and the exception also carries the raw address so callers need not
                // parse text. When this throws, no object has been created.
                throw new EmailAddressNotValidException(address, String.Format(Strings.InvalidEmailAddress, address));
            }
            return this.Session.CreateObject<EmailAddress>(collection, name, address);
		}

		/// <summary>
		/// Builds a reminder for one customer from the given terms and entries. The enumerable is
		/// passed on as received and is not enumerated in this method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Reminder Reminder(Customer customer, ReminderTerms terms, IEnumerable<IAccountEntry> journalEntries)
		{
		    return this.Session.CreateObject<Reminder> (customer, terms, journalEntries);
		}

		/// <summary>
		/// A separate creation path that needs only the company profile. No customer, terms or
		/// entries are supplied here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Reminder Reminder(CompanyProfile companyProfile)
		{
		    return this.Session.CreateObject<Reminder> (companyProfile);
		}

		/// <summary>
		/// Leaves the customer number to the Customer creation code. Use the three-argument
		/// overload when the number must be fixed by the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Customer Customer(CompanyProfile companyProfile, string name)
		{
		    return this.Session.CreateObject<Customer> (companyProfile, name);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual Customer Customer(CompanyProfile companyProfile, string name, int customerNumber)
        {
            return this.Session.CreateObject<Customer>(companyProfile, name, customerNumber);
        }

		/// <summary>
		/// Defaults nextNumber to 1 and calls the four-argument overload through this, so an
		/// override of that overload also handles series created here. Example: NumberSeries(c,
		/// "Invoices", usage) ends as CreateObject(c, "Invoices", usage, 1).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual NumberSeries NumberSeries(DataObjectCollection<NumberSeries> collection, string name, NumberSeriesType usage)
		{
		    return this.NumberSeries(collection, name, usage, 1);
		}

		/// <summary>
		/// nextNumber is forwarded as given; zero or negative values are not refused by this
		/// method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual NumberSeries NumberSeries(DataObjectCollection<NumberSeries> collection, string name, NumberSeriesType usage, int nextNumber)
		{
		    return this.Session.CreateObject<NumberSeries> (collection, name, usage, nextNumber);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PaymentTerms PaymentTerms(DataObjectCollection<PaymentTerms> collection, string name)
		{
		    return this.Session.CreateObject<PaymentTerms> (collection, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Unit Unit(DataObjectCollection<Unit> collection, string code, string name)
		{
		    return this.Session.CreateObject<Unit> (collection, code, name);
		}

		/// <summary>
		/// The code-only overload passes null as the name. It calls CreateObject itself rather than
		/// the two-argument Unit, so an override of that overload is not reached from here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Unit Unit(DataObjectCollection<Unit> collection, string code)
		{
		    return this.Session.CreateObject<Unit> (collection, code, null);
		}

		/// <summary>
		/// Creates a product with no code. The two-argument overload supplies the product code at
		/// creation time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Product Product(CompanyProfile companyProfile)
		{
		    return this.Session.CreateObject<Product> (companyProfile);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Product Product(CompanyProfile companyProfile, string productCode)
		{
		    return this.Session.CreateObject<Product> (companyProfile, productCode);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual ProductSupplier ProductSupplier(DataObjectCollection<ProductSupplier> collection, string name)
		{
		    return this.Session.CreateObject<ProductSupplier> (collection, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual ProductCategory ProductCategory(DataObjectCollection<ProductCategory> collection, string name)
		{
            return this.Session.CreateObject<ProductCategory>(collection, name);
        }

		/// <summary>
		/// amount is forwarded as given, with no sign or range check here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Correction Correction(Customer customer, decimal amount)
		{
		    return this.Session.CreateObject<Correction> (customer, amount);
		}

		/// <summary>
		/// Derives the discount from the invoice's own terms. For example, if
		/// PaymentTerms.CashDiscount is 0.02 and GrossTotal is 1250, the product 25 is passed as
		/// grossDiscount to the two-argument overload, called through this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CashDiscount CashDiscount(Invoice invoice)
		{
		    // If invoice or its PaymentTerms is null, this line throws NullReferenceException
		    // before anything is created.
		    return this.CashDiscount(invoice, invoice.PaymentTerms.CashDiscount * invoice.GrossTotal);
		}

		/// <summary>
		/// grossDiscount is taken as given, so a caller can record an amount that differs from the
		/// terms-based one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CashDiscount CashDiscount(Invoice invoice, decimal grossDiscount)
		{
		    return this.Session.CreateObject<CashDiscount> (invoice, grossDiscount);
		}

		/// <summary>
		/// net and vat are separate amounts for one VAT code. Nothing here checks that the items of
		/// a parent add up to its discount.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CashDiscountItem CashDiscountItem(CashDiscount parent, VatCode vatCode, decimal net, decimal vat)
		{
		    return this.Session.CreateObject<CashDiscountItem> (parent, vatCode, net, vat);
		}

		/// <summary>
		/// date, amount and note are forwarded unchecked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Payment Payment(Customer customer, DateTime date, decimal amount, string note)
		{
		    return this.Session.CreateObject<Payment> (customer, date, amount, note);
		}

		/// <summary>
		/// Creates a receipt from one payment and nothing else.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PaymentReceipt PaymentReceipt(Payment payment)
		{
		    return this.Session.CreateObject<PaymentReceipt> (payment);
		}

		/// <summary>
		/// namesPrCulture follows three other arguments, so C# cannot use it as CreateObject's own
		/// params array. It travels as a single object[] in the fourth position rather than being
		/// spread into separate arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Country Country(string countryCode, Language defaultLanguage, Currency defaultCurrency, params object[] namesPrCulture)
		{
		    return this.Session.CreateObject<Country> (countryCode, defaultLanguage, defaultCurrency, namesPrCulture);
		}

		/// <summary>
		/// beforeNumber is stored as given. The ISO code and sign are not checked here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Currency Currency(string isoCode, string name, string sign, bool beforeNumber)
		{
		    return this.Session.CreateObject<Currency> (isoCode, name, sign, beforeNumber);
		}

		/// <summary>
		/// Creates a profile from a country, a customer number and a name, with no check on any of
		/// them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CompanyProfile CompanyProfile(Country country, int customerNumber, string name)
		{
		    return this.Session.CreateObject<CompanyProfile> (country, customerNumber, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CompanyProfile CompanyProfile(CompanyProfileData data)
		{
		    // The null check runs before the session is used, so null data raises
		    // ArgumentNullException naming the parameter rather than failing inside creation.
		    if (data == null)
		    {
		        throw new ArgumentNullException("data");
		    }
		    return this.Session.CreateObject<CompanyProfile>(data);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual AdditionalCompanyProfileInfo AdditionalCompanyProfileInfo(CompanyProfile companyProfile, string industry, string employees, string invoices)
		{
            return this.Session.CreateObject<AdditionalCompanyProfileInfo>(companyProfile, industry, invoices, employees);
		}

        /// <summary>
        /// Adds a consent flag and its date. consentDate is a plain DateTime, not nullable, so a
        /// caller must always pass some value for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual AdditionalCompanyProfileInfo AdditionalCompanyProfileInfo(CompanyProfile companyProfile, string industry, string employees, string invoices, bool consent, DateTime consentDate)
        {
            return this.Session.CreateObject<AdditionalCompanyProfileInfo>(companyProfile, industry, invoices, employees, consent, consentDate);
        }

		/// <summary>
		/// All seven values go straight through. validFrom and validTo are not compared here, so
		/// this method does not refuse an interval that ends before it starts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual License License(CompanyProfile companyProfile, DateTime validFrom, DateTime validTo, bool trial, bool requesting, string uniqueIdentifier, string key)
		{
		    return this.Session.CreateObject<License>(companyProfile, validFrom, validTo, trial, requesting, uniqueIdentifier, key);
		}

		/// <summary>
		/// Generates a new Guid and passes true as the last argument. The guid overload passes
		/// false, so the flag is true only when the identifier was created in this method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatCode VatCode(Country country, string name, decimal rate, string label)
		{
            return this.Session.CreateObject<VatCode>(country, name, Guid.NewGuid(), rate, label, true);
        }

		/// <summary>
		/// The caller supplies the guid, for example to match a VAT code that already exists, and
		/// the trailing flag is false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatCode VatCode(Country country, string name, Guid guid, decimal rate, string label)
		{
            return this.Session.CreateObject<VatCode>(country, name, guid, rate, label, false);
        }

		/// <summary>
		/// Follows the same pattern as VatCode: a fresh Guid.NewGuid() with true, or a caller's
		/// guid with false in the overload below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatZone VatZone(Country country, string name)
		{
		    return this.Session.CreateObject<VatZone> (country, name, Guid.NewGuid(), true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatZone VatZone(Country country, string name, Guid guid)
		{
		    return this.Session.CreateObject<VatZone> (country, name, guid, false);
		}

		/// <summary>
		/// Follows the same Guid and flag pattern as VatZone and VatCode.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatGroup VatGroup(Country country, string name)
		{
		    return this.Session.CreateObject<VatGroup> (country, name, Guid.NewGuid(), true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatGroup VatGroup(Country country, string name, Guid guid)
		{
		    return this.Session.CreateObject<VatGroup> (country, name, guid, false);
		}


		/// <summary>
		/// Passes four arguments, not the six-argument form with null dates, so it reaches a
		/// different creation signature of VatCodeReference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual VatCodeReference VatCodeReference(VatZone zone, VatGroup group, VatCode code, bool isCustom)
		{
		    return this.Session.CreateObject<VatCodeReference> (zone, group, code, isCustom);
		}

		/// <summary>
		/// activeFrom and activeUntil are nullable, so either bound may be left open with null. The
		/// two bounds are not compared here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual VatCodeReference VatCodeReference(VatZone zone, VatGroup group, VatCode code, DateTime? activeFrom, DateTime? activeUntil, bool isCustom)
		{
            return this.Session.CreateObject<VatCodeReference>(zone, group, code, activeFrom, activeUntil, isCustom);
		}

		/// <summary>
		/// Links one account entry to a reminder. The entry is not checked against the reminder's
		/// customer in this method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ReminderItem ReminderItem(Reminder reminder, IAccountEntry accountEntry)
		{
		    return this.Session.CreateObject<ReminderItem> (reminder, accountEntry);
		}

		/// <summary>
		/// Created inside the collection with no account details passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual BankAccount BankAccount(DataObjectCollection<BankAccount> collection)
		{
		    return this.Session.CreateObject<BankAccount> (collection);
		}

		/// <summary>
		/// Layouts take the non-generic DataObjectCollection. This overload passes null for basedOn
		/// and calls the three-argument overload through this, so overriding that overload also
		/// covers layouts created without a template.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual SalesDocumentLayout SalesDocumentLayout(DataObjectCollection collection, string name)
		{
            return this.SalesDocumentLayout(collection, null, name);
		}

		/// <summary>
		/// basedOn is typed as DocumentLayout, so any layout kind may serve as the template. It is
		/// forwarded as given, and null is allowed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SalesDocumentLayout SalesDocumentLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<SalesDocumentLayout>(collection, basedOn, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual InvoiceLayout InvoiceLayout(DataObjectCollection collection, string name)
		{
            return this.InvoiceLayout(collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual InvoiceLayout InvoiceLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<InvoiceLayout>(collection, basedOn, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PaymentLayout PaymentLayout(DataObjectCollection collection, string name)
		{
		    return this.PaymentLayout (collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual PaymentLayout PaymentLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<PaymentLayout>(collection, basedOn, name);
		}

		/// <summary>
		/// Only the template-taking form exists for cancellation notes, so callers without a
		/// template pass null themselves.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual CancellationNoteLayout CancellationNoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<CancellationNoteLayout>(collection, basedOn, name);
		}

		/// <summary>
		/// Same null-template delegation as SalesDocumentLayout. The invoice, payment, quote, sales
		/// order, credit note and reminder layouts also follow it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DeliveryNoteLayout DeliveryNoteLayout(DataObjectCollection collection, string name)
		{
            return this.DeliveryNoteLayout(collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteLayout DeliveryNoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<DeliveryNoteLayout>(collection, basedOn, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual QuoteLayout QuoteLayout(DataObjectCollection collection, string name)
		{
            return this.QuoteLayout(collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual QuoteLayout QuoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<QuoteLayout>(collection, basedOn, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual SalesOrderLayout SalesOrderLayout(DataObjectCollection collection, string name)
		{
            return this.SalesOrderLayout(collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SalesOrderLayout SalesOrderLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<SalesOrderLayout>(collection, basedOn, name);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CreditNoteLayout CreditNoteLayout(DataObjectCollection collection, string name)
		{
            return this.CreditNoteLayout(collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual CreditNoteLayout CreditNoteLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<CreditNoteLayout>(collection, basedOn, name);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual ReminderLayout ReminderLayout(DataObjectCollection collection, string name)
		{
            return this.ReminderLayout(collection, null, name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ReminderLayout ReminderLayout(DataObjectCollection collection, DocumentLayout basedOn, string name)
		{
            return this.Session.CreateObject<ReminderLayout>(collection, basedOn, name);
        }

		/// <summary>
		/// Creates a named price list in a typed collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PriceList PriceList(DataObjectCollection<PriceList> collection, string name)
		{
		    return this.Session.CreateObject<PriceList> (collection, name);
		}

		/// <summary>
		/// Options factories mirror the layouts, but they take a DataObject owner instead of a
		/// collection, and basedOn has the same options type as the result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DocumentOptions DocumentOptions(DataObject owner)
		{
            return this.DocumentOptions(owner, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DocumentOptions DocumentOptions(DataObject owner, DocumentOptions basedOn)
		{
            return this.Session.CreateObject<DocumentOptions>(owner, basedOn);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SalesDocumentOptions SalesDocumentOptions(DataObject owner)
        {
            return this.SalesDocumentOptions(owner, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SalesDocumentOptions SalesDocumentOptions(DataObject owner, SalesDocumentOptions basedOn)
        {
            return this.Session.CreateObject<SalesDocumentOptions>(owner, basedOn);
        }

		/// <summary>
		/// Delegates with a null basedOn through this, like the other one-argument options
		/// overloads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual InvoiceOptions InvoiceOptions(DataObject owner)
		{
            return this.InvoiceOptions(owner, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual CancellationNoteOptions CancellationNoteOptions(DataObject owner)
        {
            return this.CancellationNoteOptions(owner, null);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual InvoiceOptions InvoiceOptions(DataObject owner, InvoiceOptions basedOn)
        {
            return this.Session.CreateObject<InvoiceOptions>(owner, basedOn);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual CancellationNoteOptions CancellationNoteOptions(DataObject owner, CancellationNoteOptions basedOn)
        {
            return this.Session.CreateObject<CancellationNoteOptions>(owner, basedOn);
        }

		/// <summary>
		/// Unlike the other options factories, this overload calls CreateObject itself with null
		/// instead of going through PaymentOptions(owner, basedOn). An override of the two-argument
		/// overload is therefore not reached when options are created without a template.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PaymentOptions PaymentOptions(DataObject owner)
		{
		    return this.Session.CreateObject<PaymentOptions> (owner, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual PaymentOptions PaymentOptions(DataObject owner, PaymentOptions basedOn)
		{
            return this.Session.CreateObject<PaymentOptions>(owner, basedOn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CreditNoteOptions CreditNoteOptions(DataObject owner)
		{
            return this.CreditNoteOptions(owner, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual CreditNoteOptions CreditNoteOptions(DataObject owner, CreditNoteOptions basedOn)
		{
            return this.Session.CreateObject<CreditNoteOptions>(owner, basedOn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual QuoteOptions QuoteOptions(DataObject owner)
		{
            return this.QuoteOptions(owner, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual QuoteOptions QuoteOptions(DataObject owner, QuoteOptions basedOn)
		{
            return this.Session.CreateObject<QuoteOptions>(owner, basedOn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual SalesOrderOptions SalesOrderOptions(DataObject owner)
		{
            return this.SalesOrderOptions(owner, null);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SalesOrderOptions SalesOrderOptions(DataObject owner, SalesOrderOptions basedOn)
		{
            return this.Session.CreateObject<SalesOrderOptions>(owner, basedOn);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteOptions DeliveryNoteOptions(DataObject owner)
        {
            return this.DeliveryNoteOptions(owner, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DeliveryNoteOptions DeliveryNoteOptions(DataObject owner, DeliveryNoteOptions basedOn)
        {
            return this.Session.CreateObject<DeliveryNoteOptions>(owner, basedOn);
        }

		/// <summary>
		/// Creates named reminder terms in a typed collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual ReminderTerms ReminderTerms(DataObjectCollection<ReminderTerms> collection, string name)
		{
            return this.Session.CreateObject<ReminderTerms>(collection, name);
		}

        /// <summary>
        /// The three strings go to CreateObject exactly as received; nothing is transformed or
        /// checked in this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual PasswordDocument PasswordDocument(string username, string password, string backupPassword)
        {
            return this.Session.CreateObject<PasswordDocument>(username, password, backupPassword);
        }

        /// <summary>
        /// name, subject and body are forwarded as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual EmailTemplate EmailTemplate(DataObjectCollection<EmailTemplate> collection, string name, string subject, string body)
        {
            return this.Session.CreateObject<EmailTemplate>(collection, name, subject, body);
        }

        /// <summary>
        /// Builds a SendProvider from the company profile and the info object. The method name
        /// differs from the type it returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SendProvider SendProviderData(CompanyProfile companyProfile, SendProviderInfo sendProviderInfo)
        {
            return this.Session.CreateObject<SendProvider>(companyProfile, sendProviderInfo);
        }

        /// <summary>
        /// Records an amount between two account entries. The entries are not compared here, so
        /// this method does not refuse the same entry on both sides or a zero amount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual AccountEntryTransfer AccountEntryTransfer(DataObjectCollection<AccountEntryTransfer> collection, IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
        {
            return this.Session.CreateObject<AccountEntryTransfer>(collection, fromEntry, toEntry, amount);
        }

        /// <summary>
        /// Stores the provider id string and the action time as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SendProviderAction SendProviderAction(DataObjectCollection<SendProviderAction> collection, string sendProviderId, DateTime actionTime)
        {
            return this.Session.CreateObject<SendProviderAction>(collection, sendProviderId, actionTime);
        }

		/// <summary>
		/// filepath is passed as a string; this method neither opens nor checks the file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DocumentAttachment DocumentAttachment(DataObjectCollection<DocumentAttachment> attachments, string filepath, string title)
		{
            return this.Session.CreateObject<DocumentAttachment>(attachments, filepath, title);
		}

		/// <summary>
		/// Passes null as the third creation argument, so only the value is supplied.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual CustomField CustomField(DataObjectCollection<CustomField> collection, string value)
		{
		    return this.Session.CreateObject<CustomField> (collection, value, null);
		}
	}
}
