using System;
using System.Linq;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Extensions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Class <c>CancellationNote</c> describes a document that cancels an invoice and is settled against it.
	/// </summary>
	public abstract class CancellationNote : CancellableDocument, IAccountEntry, ITurnoverEntry, ITurnoverDocument
	{
        #region Properties

		/// <summary>
		/// Gets customer delivery address.
		/// </summary>
		/// <value>The delivery address.</value>
		[BlockDeletion()]
		public abstract Address DeliveryAddress { get; set; }

		

		/// <summary>
		/// Gets Date of invoice creation (storno etc.)
		/// </summary>
		/// <value>Date of invoice creation.</value>
		public abstract DateTime? OriginalInvoiceDate { get; set; }

        /// <summary>
        /// Gets Document title
        /// </summary>
        /// <value>Document title</value>
        public abstract string CancellationNoteTitle { get; set; }

		/// <summary>
		/// Gets the closing item.
		/// </summary>
		/// <value>The closing item.</value>
		[SelfReferenceAllowed()]
		public abstract IAccountEntry ClosingEntry { get; }

		/// <summary>
		/// Gets the collection of closed entries.
		/// </summary>
		[PairTo(typeof(IAccountEntry), "ClosingEntry")]
		public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

		/// <summary>
		/// Gets the cancellation date as a string.
		/// </summary>
		[NotPersistent()]
		public virtual string CancellationDateStr
		{
            // Throws if OriginalInvoiceDate is null; the creating overloads always set it, so it
            // holds a value for notes built through them.
            get { return OriginalInvoiceDate.Value.ToString("dd.MM.yyyy"); }
		}
	
		/// <summary>
		/// Gets the account status.
		/// </summary>
		/// <value>The account status.</value>
		public abstract AccountEntryStatus AccountStatus { get; }

		/// <summary>
		/// Gets the account amount.
		/// </summary>
		/// <value>The account amount.</value>
		public abstract decimal AccountAmount { get; }

		/// <summary>
		/// Gets the reminders.
		/// </summary>
		/// <value>The reminders.</value>
		[PairTo(typeof(Reminder), "AccountEntries")]
		public abstract DataObjectCollection<Reminder> Reminders { get; }

		/// <summary>
		/// Gets the account entry transfers.
		/// </summary>
		/// <value>The account entry transfers.</value>
		[ItemType(typeof(AccountEntryTransfer))]
		public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

		/// <summary>
		/// Gets or sets the number of the cancelled invoice.
		/// </summary>
		/// <value>The original invoice number.</value>
		public abstract int OriginalInvoiceNumber { get; set; }

		/// <summary>
		/// Gets or sets the cancelled invoice.
		/// </summary>
		/// <value>The original invoice.</value>
		public abstract Invoice OriginalInvoice { get; set; }

		/// <summary>
		/// Gets the closing entries' names.
		/// </summary>
		/// <value>The closing entries' names.</value>
		[NotPersistent()]
		public virtual string ClosingEntriesNames
		{
			// Resolves AccountService from the session each time, so the names reflect the current
			// closing state rather than a cached value.
			get { return Session.GetService<AccountService>().GetClosingEntriesNames(this); }
		}

		/// <summary>
		/// Gets the turnover net amount.
		/// </summary>
		/// <value>The turnover net amount.</value>
		[NotPersistent()]
		public virtual decimal TurnoverNet
		{
			get
			{
				// A cancellation note always reduces turnover: the absolute value is negated, so
				// the result is negative whether NetTotal was stored positive or negative, e.g.
				// 100 or -100 both give -100.
				return -Math.Abs(NetTotal);
			}
		}

		/// <summary>
		/// Gets the turnover VAT amount.
		/// </summary>
		/// <value>The turnover VAT amount.</value>
		[NotPersistent()]
		public virtual decimal TurnoverVat
		{
			get
			{
				// Same sign rule as TurnoverNet, so the VAT part always reduces turnover.
				return -Math.Abs(VatTotal);
			}
		}

		/// <summary>
		/// Gets the turnover gross amount.
		/// </summary>
		/// <value>The turnover gross amount.</value>
		[NotPersistent()]
		public virtual decimal TurnoverGross
		{
			get
			{
				// Same sign rule as TurnoverNet; AccountAmount is copied from this value whenever
				// GrossTotal changes.
				return -Math.Abs(GrossTotal);
			}
		}

		/// <summary>
		/// Gets the turnover rounding amount.
		/// </summary>
		/// <value>The turnover rounding amount.</value>
		[NotPersistent()]
		public virtual decimal TurnoverRoundingAmount
		{
			get
			{
				// Same sign rule as TurnoverNet, applied to the rounding difference.
				return -Math.Abs(RoundingAmount);
			}
		}

		/// <summary>
		/// Gets last reminder.
		/// </summary>
		/// <value>The last reminder.</value>
		[NotPersistent()]
		public virtual Reminder LastReminder
		{
			get
			{
				return Session.GetService<AccountService>().GetLastReminder(this);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the closing item.
		/// </summary>
		/// <param name="closingEntry">The closing entry.</param>
		public virtual void SetClosingItem(IAccountEntry closingEntry)
		{
			SetProtectedProperty("ClosingEntry", closingEntry);
		}

		/// <summary>
		/// Called from business method OnCreate() when creating from template.
		/// </summary>
		/// <param name="companyProfile">The company profile.</param>
		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
            // Stamped before the numbering call so the date is set even if the base creation reads
            // it.
            OriginalInvoiceDate = DateTime.Now;
			// Assign a serial number of the storno.
			OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries);
		}

		/// <summary>
		/// Called from business method OnCreate() when creating from template with a given number.
		/// </summary>
		/// <param name="companyProfile">The company profile.</param>
		/// <param name="number">The number.</param>
		protected virtual void OnCreate(CompanyProfile companyProfile, int number)
		{
		    // Same stamping as the overload above, but the caller supplies the number within the
		    // invoice number series.
		    OriginalInvoiceDate = DateTime.Now;
			// Assign a serial number of the storno.
			OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries, number);
		}
        
        /// <summary>
        /// Called when the status changed.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        /// <param name="oldStatus">The old status.</param>
        protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            // Base handling runs first so the status is applied before sending is scheduled and
            // transfers are booked.
            base.OnStatusChanged(newStatus, oldStatus);
            // Schedule a document for sending if it's sent
            if (newStatus == DocumentStatus.Sent)
            {
                // Only the Sent status schedules sending; every other status removes any pending
                // schedule.
                Document.ScheduleDocumentForSending(this);
            }
            else
            {
                Document.UnscheduleDocumentForSendProvidersOnExit(this);
            }

            // The transfer is recorded on both entries so each side's transfer list shows the
            // settlement of AccountAmount against the original invoice. It is booked only while the
            // note is not yet closed by that invoice, and OriginalInvoice must not be null here.
            if (ClosingEntry != OriginalInvoice)
            {
                AddTransfer(this, OriginalInvoice, AccountAmount);
                OriginalInvoice.AddTransfer(this, OriginalInvoice, AccountAmount);
            }
            // The note is always closed by the invoice it cancels.
            this.SetClosingItem(OriginalInvoice);
            // The invoice is closed by this note only once nothing is left outstanding; a partial
            // cancellation leaves it open.
            if (OriginalInvoice.OutstandingAmount <= 0)
            {
                OriginalInvoice.SetClosingItem(this);
            }
        }

		/// <summary>
		/// Gets the default message1.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <returns></returns>
		protected override string GetDefaultMessage1(Customer customer)
		{
			// Each default comes from the cancellation note settings resolved for the given
			// customer.
			return ResolveCancellationNoteSetting(customer, o => o.Message1);
		}

		/// <summary>
		/// Gets the default message2.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <returns></returns>
		protected override string GetDefaultMessage2(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Message2);
		}

		/// <summary>
		/// Gets the default message3.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <returns></returns>
		protected override string GetDefaultMessage3(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Message3);
		}
		
		/// <summary>
		/// Called when creating an item.
		/// </summary>
		/// <returns></returns>
		protected override Item CreateItem()
		{
			// If the current CompanyProfile has no valid license, throw an exception.
			if (CompanyProfile.CurrentLicense == null)
			{
				// Items cannot be added without a current license for the company profile.
				throw new ValidLicenseNotFoundException(CompanyProfile);
			}
			
			// Cancellation notes reuse the invoice item type.
			return Session.CreateObject<InvoiceItem>(this);
		}

		/// <summary>
		/// Gets the default document layout to use when reporting the cancellation note.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <returns></returns>
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Layout);
		}

		/// <summary>
		/// Gets the default email template.
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <returns></returns>
		public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.EmailTemplate);
		}
		
		/// <summary>
		/// Called when the property value has been changed.
		/// </summary>
		/// <param name="name">The property name.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="value">The value.</param>
		protected override void OnPropertyChanged(string name, Culture culture, Object value)
		{
			if (name == "GrossTotal")
			{
				// Keeps AccountAmount in step with the gross total, using the negative turnover
				// value, so the account always sees a credit.
				SetProtectedProperty("AccountAmount", TurnoverGross);
			}
			
			base.OnPropertyChanged(name, culture, value);
		}

		/// <summary>
		/// Gets the outstanding amount.
		/// </summary>
		[NotPersistent()]
		public virtual decimal OutstandingAmount
		{
			get { return AccountService.GetOutstandingAmount(this); }
		}

		/// <summary>
		/// Adds a <see cref="AccountEntryTransfer"/>.
		/// </summary>
		/// <param name="fromEntry">From entry.</param>
		/// <param name="toEntry">To entry.</param>
		/// <param name="amount">Amount.</param>
		public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
		{
			Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
		}
		
		/// <summary>
		/// Called when the customer is about to change.
		/// </summary>
		/// <param name="newCustomer">New customer.</param>
		protected override void OnChangeCustomer(Customer newCustomer)
		{
			// The title is replaced only if it still equals the old customer's default; a title
			// the user edited is kept when the customer changes.
			if (ResolveCancellationNoteSetting(Customer, o => o.CancellationNoteTitle) == CancellationNoteTitle)
			{
				CancellationNoteTitle = ResolveCancellationNoteSetting(newCustomer, o => o.CancellationNoteTitle);
			}

			// Base runs last, so the old Customer is still available to resolve the previous
			// default title.
			base.OnChangeCustomer(newCustomer);
		}
		#endregion
	}
}
