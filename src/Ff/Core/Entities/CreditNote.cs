/*
 * Defines an abstract sales document that also acts as an account entry and a turnover document,
 * with all amounts treated as negative. When its status becomes Sent, it schedules itself for
 * sending and offsets itself against the first related invoice. The offset records matching
 * transfers on both entries and closes each side whose outstanding amount drops to zero. Turnover
 * figures are the negated absolute values of the document totals, and AccountAmount follows
 * GrossTotal through the property-change hook. Default messages, layout and email template are
 * resolved per customer from the credit note options, while outstanding amount, closing names and
 * last reminder are delegated to AccountService.
 */
using System;
using System.Linq;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Abstract base for all CreditNote types
	/// </summary>
	public abstract class CreditNote : SalesDocument, IAccountEntry, ITurnoverEntry, ITurnoverDocument
	{
		#region IAccountEntry Members

		/// <summary>
		/// ClosingEntry may point back to this same entry. The property has no setter and is
		/// assigned through SetClosingItem.
		/// </summary>
		[SelfReferenceAllowed]
		public abstract IAccountEntry ClosingEntry { get; }

		/// <summary>
		/// Inverse side of ClosingEntry: the entries whose ClosingEntry is this one.
		/// </summary>
		[PairTo(typeof(IAccountEntry), "ClosingEntry")]
		public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

		public abstract AccountEntryStatus AccountStatus { get; }

		public abstract decimal AccountAmount { get; }

		[PairTo(typeof(Reminder), "AccountEntries")]
		public abstract DataObjectCollection<Reminder> Reminders { get; }

		[ItemType(typeof(AccountEntryTransfer))]
		public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

		#endregion

		#region OnCreate(), OnChange()

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile)
		{
			// Both creation overloads pass the company's credit note number series to the base
			// creation logic, and the second also forwards an explicit number.
			OnCreate(companyProfile, companyProfile.CreditNoteOptions.NumberSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(CompanyProfile companyProfile, int number)
		{
			OnCreate(companyProfile, companyProfile.CreditNoteOptions.NumberSeries, number);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
		{
			base.OnStatusChanged(newStatus, oldStatus);

			// Entering Sent schedules the document for sending, and any other new status cancels a
			// pending send.
			if (newStatus == DocumentStatus.Sent)
			{
				Document.ScheduleDocumentForSending(this);
			}
			else
			{
				Document.UnscheduleDocumentForSendProvidersOnExit(this);
			}

			if (newStatus == DocumentStatus.Sent)
			{
				// Only the first invoice among the related documents is offset; any further
				// related invoices are left untouched.
				Invoice relatedInvoice = GetAllRelatedDocuments().OfType<Invoice>().FirstOrDefault();

				if (relatedInvoice != null)
				{
					// No offset is made when the invoice is not open or has nothing outstanding.
					if (relatedInvoice.AccountStatus != AccountEntryStatus.Open || relatedInvoice.OutstandingAmount == 0) return;

					// AccountAmount is negative, so -AccountAmount is the size of the credit. With
					// 100 outstanding and a gross of 40, AccountAmount is -40 and 100 >= 40 holds,
					// so the whole credit amount goes from this note to the invoice.
					if (relatedInvoice.OutstandingAmount >= -AccountAmount)
					{
						// The transfer is recorded in both entries' transfer collections, because
						// AddTransfer only writes to its own entry.
						AddTransfer(this, relatedInvoice, AccountAmount);
						relatedInvoice.AddTransfer(this, relatedInvoice, AccountAmount);

						// Each side whose outstanding amount has reached zero is closed by the
						// other side.
						if (OutstandingAmount == 0)
							SetClosingItem(relatedInvoice);

						if (relatedInvoice.OutstandingAmount == 0)
							relatedInvoice.SetClosingItem(this);
					}
					else
					{
						// The credit exceeds what the invoice still owes, so only the invoice's
						// outstanding amount moves, from the invoice to this note. With 30
						// outstanding and a credit of 40, the amount is 30.
						AddTransfer(relatedInvoice, this, relatedInvoice.OutstandingAmount);
						relatedInvoice.AddTransfer(relatedInvoice, this, relatedInvoice.OutstandingAmount);

						if (OutstandingAmount == 0)
							SetClosingItem(relatedInvoice);

						if (relatedInvoice.OutstandingAmount == 0)
							relatedInvoice.SetClosingItem(this);
					}
				}
			}
		}

		#endregion

		#region DefaultMessages

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage1(Customer customer)
		{
			// Each message comes from the credit note options resolved for the given customer.
			return ResolveCreditNoteSetting(customer, o => o.Message1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage2(Customer customer)
		{
			return ResolveCreditNoteSetting(customer, o => o.Message2);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetDefaultMessage3(Customer customer)
		{
			return ResolveCreditNoteSetting(customer, o => o.Message3);
		}
		#endregion

		#region ClosingEntriesNames
		[NotPersistent]
		public virtual string ClosingEntriesNames
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Session.GetService<Services.AccountService>().GetClosingEntriesNames(this); }
		}
		#endregion

		#region ITurnoverEntry Members

		[NotPersistent]
		public virtual decimal TurnoverNet
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return -Math.Abs(NetTotal); }
		}

		[NotPersistent]
		public virtual decimal TurnoverVat
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return -Math.Abs(VatTotal); }
		}

		[NotPersistent]
		public virtual decimal TurnoverGross
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return -Math.Abs(GrossTotal); }
		}

		[NotPersistent]
		public virtual decimal TurnoverRoundingAmount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return -Math.Abs(RoundingAmount); }
		}
		#endregion

		#region LastReminder
		[NotPersistent]
		public virtual Entities.Reminder LastReminder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Session.GetService<Services.AccountService>().GetLastReminder(this); }
		}
		#endregion

		#region SetClosingItem()
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetClosingItem(IAccountEntry closingEntry)
		{
			// ClosingEntry is read-only from outside, so it is written as a protected property.
			SetProtectedProperty("ClosingEntry", closingEntry);
		}
		#endregion

		#region OutstandingAmount
		[NotPersistent]
		public virtual decimal OutstandingAmount
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Recomputed by AccountService from this entry on each read.
				return Alrato.Ff.Core.Services.AccountService.GetOutstandingAmount(this);
			}
		}
		#endregion

		#region AddTransfer()
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
		{
			// The new transfer is added only to this entry's AccountEntryTransfers, so callers
			// must add the mirror transfer on the other entry themselves.
			Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
		}
		#endregion

		#region CreateItem()

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Item CreateItem()
		{
			// Items cannot be added while the company has no current license.
			if (CompanyProfile.CurrentLicense == null)
				throw new Exceptions.ValidLicenseNotFoundException(CompanyProfile);

			return Session.CreateObject<CreditNoteItem>(this);
		}
		#endregion

		#region Customer Options
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
		{
			// The layout and email template are resolved per customer from the credit note
			// options, like the messages.
			return ResolveCreditNoteSetting(customer, o => o.Layout);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
		{
			return ResolveCreditNoteSetting(customer, o => o.EmailTemplate);
		}
		#endregion

		#region OnPropertyChanged
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, DataObjects.NET.Culture culture, object value)
		{
			// After each GrossTotal change, AccountAmount is reset to TurnoverGross, so a
			// GrossTotal of 120 gives an AccountAmount of -120.
			if (name == "GrossTotal")
			{
				SetProtectedProperty("AccountAmount", TurnoverGross);
			}

			base.OnPropertyChanged(name, culture, value);
		}
		#endregion
	}
}
