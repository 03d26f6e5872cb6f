/*
 * Serves as the base for single-amount account entries such as cash discounts and corrections. It
 * tracks the closing entry, reminders and transfers. Subclasses must call OnCreate_Common during
 * creation to get a number from the given series, assign the customer and open the entry.
 */
using System;

using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Enkelvoudige boeking zonder BTW specificatie en rentefunctionaliteit,
	/// bijv. voor creditnota's.
	/// </summary>
	public abstract class SimpleAccountEntry : Voucher, IAccountEntry
	{
		/// <summary>
		/// Gesloten door het genoemde object
		/// </summary>
		[SelfReferenceAllowed]
		public abstract IAccountEntry ClosingEntry { get; }

		[PairTo(typeof(IAccountEntry), "ClosingEntry")]
		public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

		public abstract AccountEntryStatus AccountStatus { get; }

		[PairTo(typeof(Reminder), "AccountEntries")]
		public abstract DataObjectCollection<Reminder> Reminders { get; }

		public abstract decimal AccountAmount { get; }


		#region Data access
		

		[NotPersistent]
		public virtual string ClosingEntriesNames
		{
			get { return Session.GetService<AccountService>().GetClosingEntriesNames(this); }
		}

		[NotPersistent]
		public virtual Reminder LastReminder
		{
			get { return Session.GetService<AccountService>().GetLastReminder(this); }
		}

		public override bool IsLocked
		{
			// The entry is editable only while it is being created and locked from then on.
			get { return !IsCreating; }
		}

		public override bool AllowDelete
		{
			// Deletion is allowed only if the entry is unclosed or closed by itself, and has no
			// reminder.
			get { return ((ClosingEntry == this) || (ClosingEntry == null)) && (LastReminder == null); }
		}

		public virtual void SetClosingItem(IAccountEntry closingEntry)
		{
			SetProtectedProperty("ClosingEntry", closingEntry);
		}


		[Transactional(TransactionMode.TransactionRequired)]
		protected void OnCreate_Common(Customer customer, NumberSeries numberSeries)
		{
			if (customer == null)
				throw new ArgumentNullException("customer");

			// Runs the base creation with the company profile before the customer is assigned.
			// This whole step needs an active transaction.
			OnCreate(customer.CompanyProfile, numberSeries);

			Customer = customer;
			// Every new entry starts Open.
			SetProtectedProperty("AccountStatus", AccountEntryStatus.Open);
		}

		#endregion

		#region AccountEntryTransfers

		[ItemType(typeof(AccountEntryTransfer))]
		public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

		/// <summary>
		/// Openstaand bedrag van de boeking (det totaal minus de tegenboekingen)
		/// </summary>
		[NotPersistent]
		public virtual decimal OutstandingAmount
		{
			get { return AccountService.GetOutstandingAmount(this); }
		}

		public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
		{
			Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
		}

		#endregion
	}
}
