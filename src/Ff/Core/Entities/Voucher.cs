namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using DataObjects.NET.Attributes;
	using Alrato.Common.Exceptions;
	using Alrato.Data.Entities;
	using Alrato.Data.Services;
	using Alrato.Ff.Core.Exceptions;
	using DataObjects.NET;
	using System.Globalization;
	using System.Reflection.Emit;
	using System.ComponentModel;
	using Alrato.Ff.Core.Reporting;
	using Alrato.Ff.Localization;

	/// <summary>
	/// Provides a base class for all documents.
	/// </summary>
	/// <remarks>
	/// <para>
	/// All documents are derived, direct or indirect from this type. Derive from this class
	/// to create a new type of document.
	/// </para>
	/// <para>
	/// It provides a layer of commonality between Offers, Invoices, Credit Notes, etc.
	/// </para>
	/// </remarks>
	[Abstract]
	public abstract class Voucher : EntityBase



	{
		#region Properties

		/// <summary>
		/// Gets the issuing company.
		/// </summary>
		/// <value>A <see cref="CompanyProfile"/>.</value>
		public abstract CompanyProfile CompanyProfile { get; }

		/// <summary>
		/// Gets or sets the options.
		/// </summary>
		/// <value>A <see cref="VoucherOptions"/>.</value>
		protected abstract VoucherOptions Options { get; set; }

		/// <summary>
		/// Gets or sets the customer.
		/// </summary>
		/// <value>A <see cref="Customer"/>.</value>
		[BlockDeletion]
		public abstract Customer Customer { get; set; }

		/// <summary>
		/// Gets or sets the customer name.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		public abstract string CustomerName { get; set; }

        /// <summary>
        /// Gets or sets the customer name with salutation.
        /// </summary>
        /// <value>A <see cref="String"/>.</value>
        public abstract string CustomerNameWithSalutationBase { get; set; }

		/// <summary>
		/// Gets the date created.
		/// </summary>
		/// <value>A <see cref="DateTime"/>.</value>
		public abstract DateTime DateCreated { get; }

		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value>A <see cref="DateTime"/>.</value>
		public abstract DateTime Date { get; set; }

		/// <summary>
		/// Gets the number series.
		/// </summary>
		/// <value>A <see cref="NumberSeries"/>.</value>
		[BlockDeletion, Nullable(false)]
		public abstract NumberSeries NumberSeries { get;  }

		/// <summary>
		/// Gets the document number.
		/// </summary>
		/// <value>An <see cref="Int32"/>.</value>
		[Indexed]
		public abstract int Number { get; }

		/// <summary>
		/// Gets the customer name with salutation.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[NotPersistent]
		public virtual string CustomerNameWithSalutation {
			// When no salutation override is stored, the text comes from Customer, so Customer
			// must not be null in that case.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
                return String.IsNullOrEmpty(CustomerNameWithSalutationBase)
                        ? this.Customer.NameWithSalutation : CustomerNameWithSalutationBase;
			}
		}

		/// <summary>
		/// Gets <see cref="Date"/> as a string.
		/// </summary>
		[NotPersistent]
		public virtual string DateStr{
			// Fixed day.month.year format, independent of the session culture; for example 5 March
			// 2024 gives "05.03.2024".
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Date.ToString("dd.MM.yyyy");}
		}

		/// <summary>
		/// Gets the document type.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[NotPersistent]
		public virtual string VoucherType {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return GetVoucherName(NounOptions.Plural | NounOptions.InSentence | NounOptions.Specific); }
		}

		/// <summary>
		/// Gets a value that indicates if the entity can be deleted.
		/// </summary>
		/// <value>A <see cref="Boolean"/>.</value>
		[NotPersistent]
		public virtual bool AllowDelete {
			// Locked documents can never be deleted; OnRemove enforces this.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return !IsLocked; }
		}

		/// <summary>
		/// Gets the document name.
		/// </summary>
		/// <value>A <see cref="String"/>.</value>
		[Alrato.Data.Entities.OrderByFields("Number")]
		[DataObjects.NET.Attributes.NotPersistent]
		public virtual string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// For example a type named Invoice with number 42 gives the localized type name
				// followed by " 42".
				return string.Format("{0} {1}", GetVoucherName(NounOptions.Plural | NounOptions.InSentence | NounOptions.Specific), Number);
			}
		}

		/// <summary>
		/// Gest a value that indicates if the <see cref="Voucher"/> is locked.
		/// </summary>
		/// <value>A <see cref="Boolean"/>.</value>
		[NotPersistent]
		public abstract bool IsLocked {
			get;
		}

		#endregion




		#region Object lifetime

		/// <summary>
		/// Gets the parent whose security settings are used if dynamic security is activated.
		/// </summary>
		/// <value>A <see cref="DataObject"/>.</value>
		public override DataObject SecurityParent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The security disabler is disposed even if reading CompanyProfile throws.
				using (CreateSecurityDisabler()) {
					return this.CompanyProfile ?? base.SecurityParent;
				}
			}
		}


		/// <summary>
		/// Adds an option to the document.
		/// </summary>
		/// <param name="option">The <see cref="VoucherOptions"/> to add.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void AddOption(VoucherOptions option)
		{
			// Options is a flag set: adding an option already present changes nothing.
			Options = Options | option;
		}

		/// <summary>
		/// Removes an option from the document.
		/// </summary>
		/// <param name="option">The <see cref="VoucherOptions"/> to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void RemoveOption(VoucherOptions option)
		{
			// Removing an option that is not set leaves Options unchanged.
			Options = Options & ~option;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Gets the name of the document.
		/// </summary>
		/// <returns>The name of the document.</returns>
		/// <remarks>
		/// <para>
		/// Retrieves the localized version of the name returned by the method
		/// <see cref="Voucher.GetVoucherName(System.Type)"/> for the actual type of this instance.
		/// </para>
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetVoucherName(NounOptions options)
		{
			// Uses the session culture, whereas the static overloads use the current UI culture of
			// the thread.
			return GetVoucherName(this.Type.SourceType, this.Session.Culture.Info, options);
		}


		/// <summary>
		/// Gets the name of <see cref="Voucher"/>.
		/// </summary>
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
			// The resource key is the type name; options are not used, and an unknown type name
			// yields null.
			return Localization.Strings.ResourceManager.GetString(type.Name, culture);
		}

		/// <summary>
		/// Delegate for <see cref="DataObject.OnCreate()"/> events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
		{
			// Number 0 means the next number is taken from the series.
			OnCreate(companyProfile, numberSeries, 0);
		}

		/// <summary>
		/// Delegate for <see cref="DataObject.OnCreate()"/> events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries, int number)
		{
			// Checks run before any property is written, so a rejected call stores nothing.
			if (numberSeries == null)
				throw new ArgumentNullException("numberSeries");
			if (!numberSeries.AllowUsage(this))
				throw new ArgumentException("Given number series may not be used for this document type", "numberSeries");
			// companyProfile is dereferenced here without a null check, so null surfaces as
			// NullReferenceException.
			if (companyProfile.CurrentLicense == null)
				throw new ValidLicenseNotFoundException(companyProfile);
			// An explicit number is only accepted if no document of the same type and company
			// already has it; values of 0 or below are not looked up.
			if (number > 0 && Lookup.Document(companyProfile, this.GetType(), number) != null)
				throw new ArgumentException("Document Number " + number + " exists already.", "number");

			// These properties have no public setter, so they must be set through
			// SetProtectedProperty.
			this.SetProtectedProperty("CompanyProfile", companyProfile);
			this.SetProtectedProperty("DateCreated", DateTime.Now);
			this.SetProtectedProperty("NumberSeries", numberSeries);
			// A number of 0 or below draws the next number from the series; a positive one is used
			// as given and does not advance the series.
			this.SetProtectedProperty("Number", number <= 0 ? numberSeries.GetNextNumber(this.Type, "Number") : number);
			// Date defaults to today with no time part, while DateCreated keeps the full current
			// time.
			Date = DateTime.Today;
		}


		/// <summary>
		/// Delegate for <see cref="DataObject.OnCreate()"/> events.
		/// </summary>
		/// <exception cref="InvalidOperationException">Always.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCreate()
		{		
			// The parameterless constructor is blocked so every document gets a company and a
			// number series.
			throw new UseOfInvalidConstructorException(this.Type.SourceType);
		}

		/// <summary>
		/// Delegate for <see cref="DataObject.OnRemove()"/> events.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRemove()
		{
			// Deletion is refused before any change, so a locked document leaves its series
			// unchanged.
			if (!AllowDelete)
				throw new Alrato.Ff.Core.Exceptions.ObjectCannotBeDeletedException(this);
			// Only the most recently issued number is handed back: with NextNumber 11, deleting
			// number 10 sets it to 10; deleting 9 leaves it at 11, leaving a gap.
			if (this.Number == this.NumberSeries.NextNumber - 1)
				this.NumberSeries.NextNumber = this.Number;

			base.OnRemove();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// During removal neither the lock check nor the customer hook runs, so a locked
			// document can still detach its references.
			if (!IsRemoving) {
				// Schema upgrades may write locked fields.
				if (IsFieldLocked(name) && !DataConnectionBase.IsUpgrading)
					throw new ObjectIsLockedException(this);
				if (name == "Customer")
					OnChangeCustomer((Customer) value);
			}
			base.OnSetProperty(name, culture, value);
		}

		/// <summary>
		/// Raised in response to a <see cref="DataObject.PropertyContentChanged"/> event.
		/// </summary>
		/// <param name="name">Name of the changed property</param>
		/// <param name="culture"></param>
		/// <param name="value">new property value</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyContentChanged(string name, Culture culture, object value)
		{
			// Every content change raises a changed event through the session's EventService.
			Session.GetService<EventService>().ChangedEvent(this);
			base.OnPropertyContentChanged(name, culture, value);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual bool IsFieldLocked(string name)
		{
			// These four fields stay writable on locked documents so notes, closing and account
			// status can still change after locking.
			return IsLocked && name != "PrivateNotes" && name != "ClosingEntry" && name != "AccountStatus" && name != "Options";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnChangeCustomer(Customer newCustomer)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// Only documents that implement IAccountEntry keep AccountStatus in step with
			// ClosingEntry.
			IAccountEntry ae = this as IAccountEntry;
			if (ae != null) {
				if (name == "ClosingEntry") {
					AccountEntryStatus oldStatus = ae.AccountStatus;
					// Removing the closing entry reopens a closed document; other statuses are
					// left alone.
					if (value == null) {
						if (oldStatus == AccountEntryStatus.Closed)
							SetProtectedProperty("AccountStatus", AccountEntryStatus.Open);
					}
					else
						if (oldStatus == AccountEntryStatus.Open)
							SetProtectedProperty("AccountStatus", AccountEntryStatus.Closed);
						else if (oldStatus != AccountEntryStatus.Closed)
							throw new AccountStatusIsNotOpenException();
				}

				// Invariant: a closing entry implies Closed, and Closed implies a closing entry;
				// any other combination throws.
				if (name == "AccountStatus") {
					IAccountEntry closingEntry = ae.ClosingEntry;
					AccountEntryStatus status = ae.AccountStatus;
					if (closingEntry != null && status != AccountEntryStatus.Closed)
						throw new AccountEntryIsClosedException();
					if (closingEntry == null  && status == AccountEntryStatus.Closed)
						throw new InvalidOperationException(Strings.NoClosingItemSetException);
				}
			}
			base.OnPropertyChanged(name, culture, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Voucher() { }

		#endregion

	    #region Document settings

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="Document"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="Document"/> setting.</param>
        /// <seealso cref="DocumentOptions.Resolve{T}(GetTypeMemberValueHandler{T,DocumentOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveDocumentSetting<T>(Customer customer, GetTypeMemberValueHandler<T, DocumentOptions> handler)
        {
            // The customer's options take precedence; without a customer the company's options are
            // used. The same rule holds for all Resolve methods below.
            if (customer != null)
                return customer.DocumentOptions.Resolve(handler);
            return this.CompanyProfile.DocumentOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="Quote"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="Quote"/> setting.</param>
        /// <seealso cref="QuoteOptions.Resolve{T}(GetTypeMemberValueHandler{T,QuoteOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveQuoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, QuoteOptions> handler)
        {
            if (customer != null)
                return customer.QuoteOptions.Resolve(handler);
            return this.CompanyProfile.QuoteOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="SalesDocument"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="SalesDocument"/> setting.</param>
        /// <seealso cref="SalesDocumentOptions.Resolve{T}(GetTypeMemberValueHandler{T,SalesDocumentOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveSalesDocumentSetting<T>(Customer customer, GetTypeMemberValueHandler<T, SalesDocumentOptions> handler)
        {
            if (customer != null)
                return customer.SalesDocumentOptions.Resolve(handler);
            return this.CompanyProfile.SalesDocumentOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="DeliveryNote"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="DeliveryNote"/> setting.</param>
        /// <seealso cref="DeliveryNoteOptions.Resolve{T}(GetTypeMemberValueHandler{T,DeliveryNoteOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveDeliveryNoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, DeliveryNoteOptions> handler)
        {
            if (customer != null)
                return customer.DeliveryNoteOptions.Resolve(handler);
            return this.CompanyProfile.DeliveryNoteOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="SalesOrder"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="SalesOrder"/> setting.</param>
        /// <seealso cref="SalesOrderOptions.Resolve{T}(GetTypeMemberValueHandler{T,SalesOrderOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveSalesOrderSetting<T>(Customer customer, GetTypeMemberValueHandler<T, SalesOrderOptions> handler)
        {
            if (customer != null)
                return customer.SalesOrderOptions.Resolve(handler);
            return this.CompanyProfile.SalesOrderOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="Invoice"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="Invoice"/> setting.</param>
        /// <seealso cref="InvoiceOptions.Resolve{T}(GetTypeMemberValueHandler{T,InvoiceOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveInvoiceSetting<T>(Customer customer, GetTypeMemberValueHandler<T, InvoiceOptions> handler)
        {
            if (customer != null)
                return customer.InvoiceOptions.Resolve(handler);
            return this.CompanyProfile.InvoiceOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="CancellationNote"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="CancellationNote"/> setting.</param>
        /// <seealso cref="CancellationNoteOptions.Resolve{T}(GetTypeMemberValueHandler{T,CancellationNoteOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveCancellationNoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, CancellationNoteOptions> handler)
        {
            if (customer != null)
                return customer.CancellationNoteOptions.Resolve(handler);
            return this.CompanyProfile.CancellationNoteOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="Payment"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="Payment"/> setting.</param>
        /// <seealso cref="PaymentOptions.Resolve{T}(GetTypeMemberValueHandler{T,PaymentOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolvePaymentSetting<T>(Customer customer, GetTypeMemberValueHandler<T, PaymentOptions> handler)
        {
            if (customer != null)
                return customer.PaymentOptions.Resolve(handler);
            return this.CompanyProfile.PaymentOptions.Resolve(handler);
        }

        /// <summary>
        /// Resolves a document setting for the current document.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="CreditNote"/> setting.</typeparam>
        /// <param name="customer">The customer.</param>
        /// <param name="handler">A delegate that selects the <see cref="CreditNote"/> setting.</param>
        /// <seealso cref="CreditNoteOptions.Resolve{T}(GetTypeMemberValueHandler{T,CreditNoteOptions})"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.No)]
        public T ResolveCreditNoteSetting<T>(Customer customer, GetTypeMemberValueHandler<T, CreditNoteOptions> handler)
        {
            if (customer != null)
                return customer.CreditNoteOptions.Resolve(handler);
            return this.CompanyProfile.CreditNoteOptions.Resolve(handler);
        }

        #endregion
    }
}
