/*
 * Defines an invoice document that also serves as an account entry and a turnover source. Its
 * turnover properties mirror the document totals. AccountAmount is copied from GrossTotal whenever
 * that total changes, and the closing entry, closed entries, reminders and transfers tie the
 * invoice into account settlement. Factory methods build delivery, credit and cancellation notes,
 * and continuing invoices, by making an empty copy and then calling CopyContent. Each resolves
 * from the target's own settings whether messages are copied. A status change to Sent schedules
 * the invoice for sending, and any other status unschedules it.
 */
using System;
using System.Data;
using System.Linq;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.Query;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities
{
	using Entities = Alrato.Ff.Core.Entities.Resources;

	[DataObjects.NET.Attributes.DataObjectClass]
	[Faktus(typeof(Entities.Strings), "Invoice")]
	public abstract class Invoice : CancellableDocument, IAccountEntry, ITurnoverEntry, ITurnoverDocument
	{
		#region Persistent properties

		/// <summary>
		/// PaymentTerms may not be null, and DateDue depends on its DaysCredit.
		/// </summary>
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Invoice_PaymentTerms)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_PaymentTerms, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.NullableAttribute(false)]
		[BlockDeletion]
		[Faktus(typeof(Entities.Strings), "Invoice_PaymentTerms")]
		public abstract PaymentTerms PaymentTerms
		{
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_PaymentTerms)]
			get;
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_PaymentTerms)]
			set;
		}

		/// <summary>
		/// CreateDeliveryNote uses DeliveryAddress as the note's address only when it is set and is
		/// a different object from Address.
		/// </summary>
		[DataObjects.NET.Attributes.FetchAttribute(ContractConstants.Invoice_Address)]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_DeliveryAddress, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[BlockDeletion]
		[Faktus(typeof(Entities.Strings), "Invoice_DeliveryAddress")]
		public abstract Address DeliveryAddress
		{
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_DeliveryAddress)]
			get;
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_DeliveryAddress)]
			set;
		}

		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_DeliveryDate, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
		[DataObjects.NET.Attributes.Field]
		[Faktus(typeof(Entities.Strings), "Invoice_DeliveryDate")]
		public abstract DateTime? DeliveryDate
		{
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_DeliveryDate)]
			get;
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_DeliveryDate)]
			set;
		}

		/// <summary>
		/// Self-reference is allowed, so an invoice can be its own closing entry. The property is
		/// publicly read-only and is written only through SetClosingItem.
		/// </summary>
		[DataObjects.NET.Attributes.SelfReferenceAllowedAttribute]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_ClosingEntry, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[DataObjects.NET.Attributes.Field]
		[Faktus(typeof(Entities.Strings), "Invoice_ClosingEntry")]
		public abstract IAccountEntry ClosingEntry
		{
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_ClosingEntry)]
			get;
		}

		/// <summary>
		/// ClosedEntries is the reverse side of ClosingEntry. It lists every account entry whose
		/// ClosingEntry is this invoice.
		/// </summary>
		[DataObjects.NET.Attributes.PairToAttribute(typeof(IAccountEntry), "ClosingEntry")]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_ClosedEntries, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[Faktus(typeof(Entities.Strings), "Invoice_ClosedEntries")]
		public abstract DataObjectCollection<IAccountEntry> ClosedEntries
		{
			[DataObjects.NET.Attributes.CollectionAccessor(ContractConstants.Invoice_ClosedEntries)]
			get;
		}

		/// <summary>
		/// AccountStatus is publicly read-only. No code here writes it.
		/// </summary>
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_AccountStatus, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[Faktus(typeof(Entities.Strings), "AccountEntry_AccountStatus")]
		public abstract AccountEntryStatus AccountStatus
		{
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_AccountStatus)]
			get;
		}

		/// <summary>
		/// Invoice.GrossTotal.
		/// </summary>
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_AccountAmount, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[Faktus(typeof(Entities.Strings), "Invoice_GrossTotal")]
		public abstract decimal AccountAmount
		{
			// No code writes this directly. OnPropertyChanged copies GrossTotal into it every time
			// GrossTotal changes.
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.Invoice_AccountAmount)]
			get;
		}

		/// <summary>
		/// Reminders is paired to Reminder.AccountEntries, so a reminder that lists this invoice
		/// appears here.
		/// </summary>
		[DataObjects.NET.Attributes.PairToAttribute(typeof(Reminder), "AccountEntries")]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_Reminders, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[Faktus(typeof(Entities.Strings), "Invoice_Reminders")]
		public abstract DataObjectCollection<Reminder> Reminders
		{
			[DataObjects.NET.Attributes.CollectionAccessor(ContractConstants.Invoice_Reminders)]
			get;
		}

		/// <summary>
		/// Transfers are added through AddTransfer. TotalDepositedAmount sums those whose target is
		/// this invoice.
		/// </summary>
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.Invoice_Transfers, DataObjects.NET.Attributes.AccessLevel.PublicRead)]
		[DataObjects.NET.Attributes.ItemTypeAttribute(typeof(AccountEntryTransfer))]
		[Faktus(typeof(Entities.Strings), "Invoice_Transfers")]
		public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers
		{
			[DataObjects.NET.Attributes.CollectionAccessor(ContractConstants.Invoice_Transfers)]
			get;
		}

		#endregion

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_DateDue")]
		public virtual DateTime DateDue
		{
			// The due date is the invoice date plus the payment terms' days of credit. For
			// example, day 1 with 14 days of credit gives day 15.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Date.AddDays(PaymentTerms.DaysCredit); }
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_ClosingEntriesNames")]
		public virtual string ClosingEntriesNames
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Session.GetService<AccountService>().GetClosingEntriesNames(this); }
		}

		/// <summary>
		/// The four turnover properties pass the document's own net, VAT, gross and rounding totals
		/// straight through for the turnover interfaces.
		/// </summary>
		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_TurnoverNet")]
		public virtual decimal TurnoverNet
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return NetTotal; }
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_TurnoverVat")]
		public virtual decimal TurnoverVat
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return VatTotal; }
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_TurnoverGross")]
		public virtual decimal TurnoverGross
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return GrossTotal; }
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_TurnoverRoundingAmount")]
		public virtual decimal TurnoverRoundingAmount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return RoundingAmount; }
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_LastReminder")]
		public virtual Reminder LastReminder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Session.GetService<AccountService>().GetLastReminder(this); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetClosingItem(IAccountEntry closingEntry)
		{
			// ClosingEntry is publicly read-only, so the closing link can be set only through
			// SetProtectedProperty.
			SetProtectedProperty("ClosingEntry", closingEntry);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
			// Without an explicit series, the company's invoice number series is used. The
			// two-argument overload below does the same and adds a fixed number.
			OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile, int number)
		{
			OnCreate(companyProfile, companyProfile.InvoiceOptions.NumberSeries, number);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
		{
			// The base handling runs first. After that, any status other than Sent, including
			// Draft and Cancelled, removes the invoice from sending.
			base.OnStatusChanged(newStatus, oldStatus);

			if (newStatus == DocumentStatus.Sent)
			{
				Document.ScheduleDocumentForSending(this);
			}
			else
			{
				Document.UnscheduleDocumentForSendProvidersOnExit(this);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage1(Customer customer)
		{
			// The message defaults, the layout and the email template are all resolved for the
			// customer through the same ResolveInvoiceSetting call, each picking a different
			// invoice option.
			return ResolveInvoiceSetting(customer, o => o.Message1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage2(Customer customer)
		{
			return ResolveInvoiceSetting(customer, o => o.Message2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage3(Customer customer)
		{
			return ResolveInvoiceSetting(customer, o => o.Message3);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Item CreateItem()
		{
			// Items can be created only while the company has a current licence. The new
			// InvoiceItem is created with this invoice passed to CreateObject.
			if (CompanyProfile.CurrentLicense == null) throw new ValidLicenseNotFoundException(CompanyProfile);
			return Session.CreateObject<InvoiceItem>(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
			return ResolveInvoiceSetting(customer, o => o.Layout);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
		{
			return ResolveInvoiceSetting(customer, o => o.EmailTemplate);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual DeliveryNote CreateDeliveryNote(NumberSeries numberSeries)
		{
			// Whether messages are copied depends on the delivery note settings, not the invoice
			// settings, because the setting is resolved on the new note.
			DeliveryNote deliveryNote = (DeliveryNote) CreateEmptyCopy(numberSeries, typeof(DeliveryNote));
			bool copyMessages = deliveryNote.ResolveDeliveryNoteSetting(Customer, o => o.CopyMessagesResolved);
			CopyContent(deliveryNote, false, copyMessages);
			// ReferenceEquals compares object identity. Two distinct address objects with equal
			// contents still count as different, and the invoice address then becomes the note's
			// billing address.
			if (!ReferenceEquals(Address, DeliveryAddress) && DeliveryAddress != null)
			{
				deliveryNote.BillingAddress = Address;
				deliveryNote.Address = DeliveryAddress;
			}
			return deliveryNote;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CreditNote CreateCreditNote(NumberSeries numberSeries)
		{
			var creditNote = (CreditNote) CreateEmptyCopy(numberSeries, typeof(CreditNote));
			bool copyMessages = creditNote.ResolveCreditNoteSetting(Customer, o => o.CopyMessagesResolved);
			CopyContent(creditNote, false, copyMessages);
			return creditNote;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CancellationNote CreateCancellationNote(NumberSeries numberSeries)
		{
			var cancellationNote = (CancellationNote) CreateEmptyCopy(numberSeries, typeof(CancellationNote));
			bool copyMessages = cancellationNote.ResolveCancellationNoteSetting(Customer, o => o.CopyMessagesResolved);
			// Only the cancellation note passes true as the second CopyContent argument. The
			// delivery note, the credit note and the continuing invoice pass false.
			CopyContent(cancellationNote, true, copyMessages);
			return cancellationNote;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Invoice CreateContinuingInvoice()
		{
			// The continuing invoice keeps this invoice's own number series.
			var invoice = (Invoice) CreateEmptyCopy(NumberSeries, typeof(Invoice));
			bool copyMessages = invoice.ResolveInvoiceSetting(Customer, o => o.CopyMessagesResolved);
			CopyContent(invoice, false, copyMessages);
			// One item is appended for each VAT line of this invoice. Each item cancels that
			// line's net amount under the invoice's VAT code.
			foreach (var vatAmount in VatSpecification)
			{
				var item = invoice.AppendNewItem();
				item.Description = string.Format(Strings.ContinuingInvoiceItemText, Number, Date);
				// The net amount is negated and grossed up by this invoice's Discount, so the
				// discount brings the line back to the original net. For example, a net of 90 with
				// a Discount of 0.10 gives -90/0.90 = -100, and 10% off -100 is -90.
				item.UnitPriceNet = Calc.RoundMoney(-vatAmount.Net/(1.00M - Discount));
				// The VAT group is looked up for the new invoice's zone and date, using the
				// original line's VAT code.
				item.VatGroup = VatService.FindVatGroup(invoice.VatZone, vatAmount.VatCode, invoice.Date);
			}
			return invoice;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			if (name == "GrossTotal")
			{
				// This keeps AccountAmount equal to GrossTotal. It is the only place in this class
				// that writes AccountAmount.
				SetProtectedProperty("AccountAmount", GrossTotal);
			}

			base.OnPropertyChanged(name, culture, value);
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "AccountEntry_OutstandingAmount")]
		public virtual decimal OutstandingAmount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return AccountService.GetOutstandingAmount(this); }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
		{
			// The transfer is created inside this invoice's AccountEntryTransfers collection, so
			// it then shows in that collection.
			Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
		}

		[DataObjects.NET.Attributes.NotPersistentAttribute]
		[Faktus(typeof(Entities.Strings), "Invoice_TotalDepositedAmount")]
		public virtual decimal TotalDepositedAmount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The result stays 0 when there are no registered deposits or when the status is
				// neither Draft, Sent nor Cancelled.
				decimal result = 0.0m;

				if (RegisteredDeposits.Any())
				{
					if (Status == DocumentStatus.Draft)
					{
						// In Draft, the deposits' outstanding amounts are summed and negated. For
						// example, outstanding amounts of -50 and -30 give 80. Each deposit must
						// be a Payment, because Cast throws otherwise.
						result = RegisteredDeposits.Cast<Payment>().Sum(x => x.OutstandingAmount)*-1;
					}

					if (Status == DocumentStatus.Sent || Status == DocumentStatus.Cancelled)
					{
						// Once the invoice is Sent or Cancelled, only transfers whose ToEntry is
						// this invoice count, and their amounts are summed and negated.
						var transfers = from x in AccountEntryTransfers where x.ToEntry.ID == ID select x;
						result = transfers.Sum(x => x.Amount)*-1;
					}
				}

				return result;
			}
		}
	}
}
