using System;
using System.Linq;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Simple account entry.
	/// </summary>
	public abstract class SimpleAccountEntry : Voucher, IAccountEntry
	{
		#region Properties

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
		/// Gets the account status.
		/// </summary>
		/// <value>The account status.</value>
		public abstract AccountEntryStatus AccountStatus { get; }

		/// <summary>
		/// Gets the closing entries' names.
		/// </summary>
		/// <value>The closing entries' names.</value>
		[NotPersistent()]
		public virtual string ClosingEntriesNames
		{
			get { return Session.GetService<AccountService>().GetClosingEntriesNames(this); }
		}

		/// <summary>
		/// Gets the reminders.
		/// </summary>
		/// <value>The reminders.</value>
		[PairTo(typeof(Reminder), "AccountEntries")]
		public abstract DataObjectCollection<Reminder> Reminders { get; }

		/// <summary>
		/// Gets the account amount.
		/// </summary>
		/// <value>The account amount.</value>
		public abstract decimal AccountAmount { get; }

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

		/// <summary>
		/// Gets the account entry transfers.
		/// </summary>
		/// <value>The account entry transfers.</value>
		[ItemType(typeof(AccountEntryTransfer))]
		public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is locked.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is locked; otherwise, <c>false</c>.
		/// </value>
		public override bool IsLocked
		{
			get
			{
				// An entry can be edited only while it is being created; afterwards it is always
				// locked.
				return !IsCreating;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether to allow deletion.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if allow delete; otherwise, <c>false</c>.
		/// </value>
		public override bool AllowDelete
		{
			get
			{
				// Deletion is allowed only when the entry is open or closes itself, and no
				// reminder refers to it.
				return (ClosingEntry == this || ClosingEntry == null) && LastReminder == null;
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
		/// Called from the business method OnCreate().
		/// </summary>
		/// <param name="customer">The customer.</param>
		/// <param name="numberSeries">The number series.</param>
		[Transactional(TransactionMode.TransactionRequired)]
		protected void OnCreate_Common(Customer customer, NumberSeries numberSeries)
		{
			// Checked before base creation because the company profile is read from the customer.
			if (customer == null)
			{
				throw new ArgumentNullException("customer");
			}
			
			base.OnCreate(customer.CompanyProfile, numberSeries);
			this.Customer = customer;
			// Every simple entry starts open; closing happens later through SetClosingItem.
			SetProtectedProperty("AccountStatus", AccountEntryStatus.Open);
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

		#endregion

	}
}
