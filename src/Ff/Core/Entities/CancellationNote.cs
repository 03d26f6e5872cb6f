/*
 * Models a cancellation (credit) note against an earlier invoice. The note works as both an
 * account entry and a turnover document. Its turnover and account amounts are the negated absolute
 * values of its totals. When its status changes to Sent it is scheduled for sending and, once
 * only, settled against OriginalInvoice: a transfer of AccountAmount is recorded on both sides and
 * the closing links are set. Customer-dependent defaults for messages, layout, e-mail template and
 * title come from ResolveCancellationNoteSetting.
 */
using System;

using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CancellationNote : CancellableDocument, IAccountEntry, ITurnoverEntry, ITurnoverDocument
	{
		#region Columns

		[BlockDeletion]
		public abstract Address DeliveryAddress { get; set; }

		///<summary>Originele factuurdatum e.e.a.</summary>
		public abstract Nullable<DateTime> OriginalInvoiceDate { get; set; }

		public abstract string CancellationNoteTitle { get; set; }

		#endregion

		#region Data access

		[NotPersistent]
		public virtual string CancellationDateStr
		{
			// OriginalInvoiceDate.Value throws InvalidOperationException when the date is null, so
			// this must only be read once a date is set; both OnCreate overloads set one.
			get { return OriginalInvoiceDate.Value.ToString("dd.MM.yyyy"); }
		}

		#region IAccountEntry Members

		[SelfReferenceAllowed]
		public abstract IAccountEntry ClosingEntry { get; }

		[PairTo(typeof(IAccountEntry), "ClosingEntry")]
		public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

		public abstract AccountEntryStatus AccountStatus { get; }

		[NotPersistent]
		public virtual string ClosingEntriesNames
		{
			get { return Session.GetService<AccountService>().GetClosingEntriesNames(this); }
		}

		public abstract decimal AccountAmount { get; }

		[PairTo(typeof(Reminder), "AccountEntries")]
		public abstract DataObjectCollection<Reminder> Reminders { get; }

		[NotPersistent]
		public virtual Reminder LastReminder
		{
			get { return Session.GetService<AccountService>().GetLastReminder(this); }
		}

		#endregion

		#region Turnover

		/// <summary>
		/// Each turnover figure is forced negative whatever the sign of the underlying total, so a
		/// note always reduces turnover: NetTotal 100 or -100 both give -100.
		/// </summary>
		[NotPersistent]
		public virtual decimal TurnoverNet
		{
			get { return -Math.Abs(NetTotal); }
		}

		[NotPersistent]
		public virtual decimal TurnoverVat
		{
			get { return -Math.Abs(VatTotal); }
		}

		[NotPersistent]
		public virtual decimal TurnoverGross
		{
			get { return -Math.Abs(GrossTotal); }
		}

		[NotPersistent]
		public virtual decimal TurnoverRoundingAmount
		{
			get { return -Math.Abs(RoundingAmount); }
		}

		#endregion

		#region Clearing
		
		public virtual void SetClosingItem(IAccountEntry closingEntry)
		{
			SetProtectedProperty("ClosingEntry", closingEntry);
		}

		#endregion

		#region AccountEntryTransfers

		[ItemType(typeof(AccountEntryTransfer))]
		public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

		public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
		{
			Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
		}

		#endregion

		/// <summary>
		/// Openstaand bedrag van de boeking (det totaal minus de tegenboekingen)
		/// </summary>
		[NotPersistent]
		public virtual decimal OutstandingAmount
		{
			get { return AccountService.GetOutstandingAmount(this); }
		}

		#endregion

		#region Original invoice

		public abstract int OriginalInvoiceNumber { get; set; }

		public abstract Invoice OriginalInvoice { get; set; }

		#endregion

		#region Methods

		///<summary>
		///Called when created.
		/// </summary>
		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
			OriginalInvoiceDate = DateTime.Now;
			// Hands on to an overload with the number series from the company's invoice options,
			// after stamping the current time as the original invoice date.
			OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries);
		}

		protected virtual void OnCreate(CompanyProfile companyProfile, int number)
		{
			// Same as the overload above, but passes an explicit number on to the base creation
			// logic.
			OriginalInvoiceDate = DateTime.Now;
			OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries, number);
		}

		protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
		{
			base.OnStatusChanged(newStatus, oldStatus);

			// Any status other than Sent removes a pending send, so reverting the status cancels
			// delivery.
			if (newStatus == DocumentStatus.Sent)
			{
				Document.ScheduleDocumentForSending(this);
			}
			else
			{
				Document.UnscheduleDocumentForSendProvidersOnExit(this);
			}

			// The transfer check makes settlement happen once: setting Sent again after transfers
			// exist does not book the amount twice. OriginalInvoice must be set by the time the
			// note is sent.
			if (newStatus != DocumentStatus.Sent || AccountEntryTransfers.Count > 0)
				return;

			// Create transfer
			AddTransfer(this, OriginalInvoice, AccountAmount);
			// The same transfer is recorded in both entries' collections, with AccountAmount
			// (negative) as the amount.
			OriginalInvoice.AddTransfer(this, OriginalInvoice, AccountAmount);

			// Once sent, this note is closed by the original invoice; the invoice is closed by this
			// note only once nothing remains outstanding on it.
			SetClosingItem(OriginalInvoice);

			// The invoice is closed only when nothing is outstanding. A partial note therefore
			// leaves the invoice open while the note itself is already closed.
			if (OriginalInvoice.OutstandingAmount <= 0)
				OriginalInvoice.SetClosingItem(this);
		}

		protected override string GetDefaultMessage1(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Message1);
		}

		protected override string GetDefaultMessage2(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Message2);
		}

		protected override string GetDefaultMessage3(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Message3);
		}

		protected override Item CreateItem()
		{
			// Creating a line requires a current license. Note lines are InvoiceItem objects.
			if (CompanyProfile.CurrentLicense == null)
				throw new ValidLicenseNotFoundException(CompanyProfile);
			return Session.CreateObject<InvoiceItem>(this);
		}

		public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.Layout);
		}

		public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
		{
			return ResolveCancellationNoteSetting(customer, o => o.EmailTemplate);
		}


		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// AccountAmount tracks GrossTotal as its negated absolute value; a GrossTotal of 121
			// gives -121. Other property changes pass straight to the base handler.
			if (name == "GrossTotal")
			{
				SetProtectedProperty("AccountAmount", TurnoverGross);
			}

			base.OnPropertyChanged(name, culture, value);
		}

		/// <summary>
		/// Verwisselt titel met die van gespecificeerde klant.
		/// </summary>
		protected override void OnChangeCustomer(Customer newCustomer)
		{
			// Customer still holds the old customer here because the base call comes last. The
			// title is replaced only if it still equals the old customer's default, so a
			// hand-edited title survives the change.
			if (ResolveCancellationNoteSetting(Customer, o => o.CancellationNoteTitle) == CancellationNoteTitle)
			{
				CancellationNoteTitle = ResolveCancellationNoteSetting(newCustomer, o => o.CancellationNoteTitle);
			}

			base.OnChangeCustomer(newCustomer);
		}

		#endregion
	}
}
