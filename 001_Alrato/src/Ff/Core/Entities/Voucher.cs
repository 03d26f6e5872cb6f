/*
 * Base for numbered business documents tied to a company profile and a number series. Creation
 * validates the series, the license and any explicit number. It then fills the read-only fields
 * through SetProtectedProperty, drawing the next number from the series when none is given. A
 * locked document rejects changes to most fields. Removal hands the number back to the series when
 * it was the last one issued. For documents that are account entries, AccountStatus and
 * ClosingEntry are kept consistent. The Resolve*Setting methods read options from the customer
 * when one is given, else from the company profile.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Alrato.Data.Services;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace Alrato.Ff.Core.Entities
{
    [Abstract]
    public abstract class Voucher : EntityBase
    {
        
        /// <summary>
        /// Has no public setter; OnCreate assigns it through SetProtectedProperty.
        /// </summary>
        public abstract CompanyProfile CompanyProfile { get; }

        /// <summary>
        /// A bit-flag value changed through AddOption and RemoveOption. "Options" is one of the
        /// fields still writable on a locked document.
        /// </summary>
        protected abstract VoucherOptions Options { get; set; }
        
        [BlockDeletion]
        public abstract Customer Customer { get; set; }
        public abstract string CustomerName { get; set; }
        public abstract string CustomerNameWithSalutationBase { get; set; }

        [NotPersistent]
        public virtual string CustomerNameWithSalutation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A stored salutation name takes priority; otherwise the customer's current one is
                // read on each access.
                return !string.IsNullOrEmpty(CustomerNameWithSalutationBase) ? CustomerNameWithSalutationBase : Customer.NameWithSalutation;
            }
        }

        public abstract DateTime DateCreated { get; }
        public abstract DateTime Date { get; set; }

        [BlockDeletion]
        [Nullable(false)]
        public abstract NumberSeries NumberSeries { get; }
        
        [Indexed]
        public abstract int Number { get; }


        [NotPersistent]
        public virtual string DateStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses a fixed two-digit day and month with a four-digit year, separated by dots,
                // whatever the session culture.
                return Date.ToString("dd.MM.yyyy");
            }
        }
    
        [NotPersistent]
        public virtual string VoucherType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetVoucherName(NounOptions.Plural | NounOptions.InSentence | NounOptions.Specific); }
        }

        [NotPersistent]
        public virtual bool AllowDelete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return !IsLocked; }
        }

        /// <summary>
        /// Sorting by Name is mapped to the Number field, so lists order numerically rather than by
        /// the formatted text.
        /// </summary>
        [OrderByFields("Number")]
        [NotPersistent]
        public virtual string Name
        {
            // The localized document-type name followed by a space and the number, e.g. number 42
            // gives "<name> 42".
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return string.Format("{0} {1}", GetVoucherName(NounOptions.Plural | NounOptions.InSentence | NounOptions.Specific), Number); }
        }

        [NotPersistent]
        public abstract bool IsLocked { get; }


        public override DataObject SecurityParent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                DataObject parent;
                // Security is disabled while reading CompanyProfile, and the base parent is used
                // only when no profile is set.
                using (CreateSecurityDisabler())
                    parent = CompanyProfile ?? base.SecurityParent;

                return parent;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void AddOption(VoucherOptions option)
        {
            // Bitwise OR, so setting a flag that is already present changes nothing.
            Options |= option;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void RemoveOption(VoucherOptions option)
        {
            // Only bits present in both are subtracted, so flags in option that are not set are
            // left alone. For example, Options 101 and option 011 give 101 − 001 = 100.
            Options -= (Options & option);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetVoucherName(NounOptions options)
        {
            // Uses the session's culture, while the static overloads use the thread's current UI
            // culture.
            return GetVoucherName(Type.SourceType, Session.Culture.Info, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVoucherName(Type type)
        {
            return GetVoucherName(type, NounOptions.Plural | NounOptions.InSentence | NounOptions.Specific);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVoucherName(Type type, NounOptions options)
        {
            return GetVoucherName(type, CultureInfo.CurrentUICulture, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVoucherName(Type type, CultureInfo culture, NounOptions options)
        {
            // The options argument is not used here. The resource key is the type's simple name,
            // and ResourceManager returns null when no entry exists.
            return Strings.ResourceManager.GetString(type.Name, culture);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
        {
            // A number of 0 tells the next overload to draw the number from the series.
            OnCreate(companyProfile, numberSeries, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries, int number)
        {
            if (numberSeries == null)
                throw new ArgumentNullException("numberSeries");
            
            // The series decides whether it may be used for this document's type.
            if (!numberSeries.AllowUsage(this))
                throw new ArgumentException("Given number series may not be used for this document type", "numberSeries");

            if (companyProfile.CurrentLicense == null)
                throw new ValidLicenseNotFoundException(companyProfile);

            // Only an explicit number is checked for duplicates, looked up by company profile,
            // runtime type and number.
            if (number > 0 && Lookup.Document(companyProfile, GetType(), number) != null)
                throw new ArgumentException("Document Number " + number + " exists already.", "number");
            
            // These fields are read-only publicly, so each assignment goes through
            // SetProtectedProperty. Number is assigned after NumberSeries is set.
            SetProtectedProperty("CompanyProfile", companyProfile);
            SetProtectedProperty("DateCreated", DateTime.Now);
            SetProtectedProperty("NumberSeries", numberSeries);
            SetProtectedProperty("Number", number > 0 ? number : numberSeries.GetNextNumber(Type, "Number"));
            // Date holds only today's date, while DateCreated keeps the full creation time.
            Date = DateTime.Today;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate()
        {
            throw new UseOfInvalidConstructorException(Type.SourceType);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRemove()
        {
            if (!AllowDelete)
                throw new ObjectCannotBeDeletedException(this);
            
            // This hands back only the last number issued. With NextNumber 11, removing number 10
            // sets it to 10 so 10 is reused; removing number 9 leaves NextNumber unchanged.
            if (Number == NumberSeries.NextNumber - 1)
                NumberSeries.NextNumber = Number;

            base.OnRemove();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            if (!IsRemoving)
            {
                // Locked fields are rejected unless a data upgrade is running. While removing, no
                // lock check is done.
                if (IsFieldLocked(name) && !DataConnectionBase.IsUpgrading)
                    throw new ObjectIsLockedException(this);

                // The hook runs before the base class stores the value, so the old Customer is
                // still readable inside OnChangeCustomer.
                if (name == "Customer")
                    OnChangeCustomer((Customer)value);
            }

            base.OnSetProperty(name, culture, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyContentChanged(string name, Culture culture, object value)
        {
            // Every content change raises a change event for this document through the session's
            // EventService.
            Session.GetService<EventService>().ChangedEvent(this);

            base.OnPropertyContentChanged(name, culture, value);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool IsFieldLocked(string name)
        {
            // These fields stay editable after locking so that notes, options and closing state
            // can still change.
            return IsLocked && name != "PrivateNotes" && name != "ClosingEntry" && name != "AccountStatus" && name != "Options";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnChangeCustomer(Customer newCustomer)
        {
        }
  
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // Validates property "Account Status" with respect to "Closing Entry":
            IAccountEntry account = this as IAccountEntry;
            
            if (account != null)
            {
                // Property "Account Status":
                if (name == "ClosingEntry")
                {
                    AccountEntryStatus status = account.AccountStatus;

                    // Clearing the closing entry reopens a closed entry. Setting it closes an open
                    // one and leaves a closed one as is; any other status throws.
                    if (value == null)
                    {
                        if (status == AccountEntryStatus.Closed)
                            SetProtectedProperty("AccountStatus", AccountEntryStatus.Open);
                    }
                    else
                    {
                        if (status == AccountEntryStatus.Open)
                            SetProtectedProperty("AccountStatus", AccountEntryStatus.Closed);
                        else if (status != AccountEntryStatus.Closed)
                            throw new AccountStatusIsNotOpenException();
                    }
                }

                // Property "Closing Entry":
                if (name == "AccountStatus")
                {
                    // Closer and status must agree: a closing entry requires status Closed, and
                    // status Closed requires a closing entry.
                    IAccountEntry closer = account.ClosingEntry;
                    AccountEntryStatus status = account.AccountStatus;

                    if (closer != null && status != AccountEntryStatus.Closed)
                        throw new AccountEntryIsClosedException();
                    if (closer == null && status == AccountEntryStatus.Closed)
                        throw new InvalidOperationException(Strings.NoClosingItemSetException);
                }
            }

            base.OnPropertyChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveDocumentSetting<T>(Customer customer, GetTypeMemberValueHandler<T, DocumentOptions> handler)
        {
            // A customer's own document options take precedence; with a null customer the company
            // profile's options are used.
            if (customer != null)
                return customer.DocumentOptions.Resolve<T>(handler);

            return CompanyProfile.DocumentOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveQuoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, QuoteOptions> handler)
        {
            if (customer != null)
                return customer.QuoteOptions.Resolve<T>(handler);

            return CompanyProfile.QuoteOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveSalesDocumentSetting<T>(Customer customer, GetTypeMemberValueHandler<T, SalesDocumentOptions> handler)
        {
            if (customer != null)
                return customer.SalesDocumentOptions.Resolve<T>(handler);

            return CompanyProfile.SalesDocumentOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveDeliveryNoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, DeliveryNoteOptions> handler)
        {
            if (customer != null)
                return customer.DeliveryNoteOptions.Resolve<T>(handler);

            return CompanyProfile.DeliveryNoteOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveSalesOrderSetting<T>(Customer customer, GetTypeMemberValueHandler<T, SalesOrderOptions> handler)
        {
            if (customer != null)
                return customer.SalesOrderOptions.Resolve<T>(handler);

            return CompanyProfile.SalesOrderOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveInvoiceSetting<T>(Customer customer, GetTypeMemberValueHandler<T, InvoiceOptions> handler)
        {
            if (customer != null)
                return customer.InvoiceOptions.Resolve<T>(handler);

            return CompanyProfile.InvoiceOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveCancellationNoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, CancellationNoteOptions> handler)
        {
            if (customer != null)
                return customer.CancellationNoteOptions.Resolve<T>(handler);

            return CompanyProfile.CancellationNoteOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolvePaymentSetting<T>(Customer customer, GetTypeMemberValueHandler<T, PaymentOptions> handler)
        {
            if (customer != null)
                return customer.PaymentOptions.Resolve<T>(handler);

            return CompanyProfile.PaymentOptions.Resolve<T>(handler);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        public T ResolveCreditNoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, CreditNoteOptions> handler)
        {
            // Like the other Resolve*Setting methods, this one differs only in which options
            // object it reads.
            if (customer != null) 
                return customer.CreditNoteOptions.Resolve<T>(handler);

            return CompanyProfile.CreditNoteOptions.Resolve<T>(handler);
        }
    }
}
