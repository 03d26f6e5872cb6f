/*
 * Each item links one reminder to one account entry and works out what is claimed for that entry.
 * Items must be created through the two-argument OnCreate, which stores both references, derives
 * FirstInterestDay from the entry and then runs Calculate. Calculate fills the computed Claim,
 * Fee, InterestDays, Interest and Total through SetProtectedProperty. It picks one of three rules,
 * depending on whether the entry is an earlier reminder, a payment or any other entry. Later
 * changes to FirstInterestDay trigger a recalculation through OnPropertyChanged.
 */
using System;
using System.Linq;
using Alrato.Data;
using Alrato.Data.Extensions;
using Alrato.Data.Services;
using Alrato.Common.Exceptions;

namespace Alrato.Ff.Core.Entities {
	[Serializable]
	[DataObjects.NET.Attributes.DisplayName("ReminderItem", "HL_Core_Entities2_ReminderItem")]
	[DataObjects.NET.Attributes.DisplayNamePlural("ReminderItems", "HL_Core_Entities2_ReminderItemPl")]
	[DataObjects.NET.Attributes.Namespace()]
	[DataObjects.NET.Attributes.Documentation(@"An item of a Reminder, contains information about a specific AccountEntry.
Ex. Due date, number of days overdue, amount due, interest and claim.
---
En rad på en Påminnelse innehåller information om ett specifikt konto.
t.ex. förfallodatum, antal dagar över förfallodatum, förfallet belopp, ränta och ränteanspråk.")]
	[DataObjects.NET.Attributes.HierarchyRoot(typeof(DataObjects.NET.Multiple), InheritanceSchema = DataObjects.NET.InheritanceSchema.ClassTable)]
	[DataObjects.NET.Attributes.Index(@"
", ExcludeProperties = new string[] {
        "Reminder"})]
	[DataObjects.NET.Attributes.View(@"CREATE VIEW [ReminderItem] AS


					select 

					ri.ID as ID,
					r.DocumentNumber as Reminder_DocumentNumber,
					a.Number as AccountEntry_AccountNumber,
					ri.Interest as Interest,
					ri.InterestDays as InterestDays,
					ri.Claim as Claim,
					ri.Fee as Fee,
					a.AccountAmount as AccountEntry_AccountAmount,
					ri.FirstInterestDay As FirstInterestDay
		
					from
					   Fi_ReminderItem As ri,
					  [Invoice] as r,
					  [AccountEntry] as a
					where
					  ri.Reminder = r.Id And
					  ri.AccountEntry = a.Id", Dependencies = new string[] {
        "Fi_ReminderItem",
        "Reminder",
        "AccountEntry"})]
	public abstract class ReminderItem : EntityBase {

		/// <summary>
		/// The Reminder that contains this item.
		/// </summary>
		[Caption("Reminder", "HL_Core_Entities11_ReminderItem_Reminder")]
		[Documentation("The Reminder that contains this item.\r\n---\r\nPåminnelsen som den här raden innehåller detal" +
			"jer för.")]
		[DataObjects.NET.Attributes.Field(false)]
		[DataObjects.NET.Attributes.NonIndexedReference(OnTargetRemove = DataObjects.NET.OnRemoveAction.Deny)]
		[DataObjects.NET.Attributes.Association(LowerBound = 1, UpperBound = 1)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract Alrato.Ff.Core.Entities.Reminder Reminder { 
			[System.Diagnostics.DebuggerStepThrough()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
		
		// Deleting the referenced entry is denied while this item points to it.
		[BlockDeletion()]
		[DataObjects.NET.Attributes.Field(false)]
		[DataObjects.NET.Attributes.NonIndexedReference(OnTargetRemove = DataObjects.NET.OnRemoveAction.Deny)]
		[DataObjects.NET.Attributes.Association(LowerBound = 0, UpperBound = 1)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract Alrato.Ff.Core.Entities.IAccountEntry AccountEntry { 
			[System.Diagnostics.DebuggerStepThrough()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
		
		// This is the start of the interest period. It is persisted, unlike the computed amounts
		// below, and it is the only input whose change triggers a recalculation.
		[DataObjects.NET.Attributes.Field]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract System.DateTime FirstInterestDay { get; set; }
		
		// InterestDays, Claim, Fee, Interest and Total are not persisted and have no public
		// setter; Calculate writes each one through SetProtectedProperty.
		[DataObjects.NET.Attributes.NotPersistent()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract int InterestDays { get; }
		
		[DataObjects.NET.Attributes.NotPersistent()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract decimal Claim { get; }
		
		[DataObjects.NET.Attributes.NotPersistent()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract decimal Fee { get; }
		
		[DataObjects.NET.Attributes.NotPersistent()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract decimal Interest { get; }
		
		[DataObjects.NET.Attributes.NotPersistent()]
		[System.Diagnostics.DebuggerNonUserCode()]
		public abstract decimal Total { get; }
		
		/// <summary>
		/// Called when an entity is created.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnCreate()
		{
			// Rejects the parameterless creation path, so every item is created with a reminder
			// and an account entry.
			throw new UseOfInvalidConstructorException(Type.SourceType);
		}
		
		/// <summary>
		/// Called when an entity is created.
		/// </summary>
		/// <param name="reminder">The Reminder connected to this object</param>
		/// <param name="accountEntry">The Account Entry connected to this object</param>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(Alrato.Ff.Core.Entities.Reminder reminder, IAccountEntry accountEntry)
		{
			// Both references are required because Calculate dereferences Reminder and
			// AccountEntry.
			if (reminder == null) {
				throw new ArgumentNullException("reminder");
			}
			
			if (accountEntry == null) {
				throw new ArgumentNullException("accountEntry");
			}
			
			// The two references are get-only properties, so they can only be assigned through
			// SetProtectedProperty.
			SetProtectedProperty("Reminder", reminder);
			SetProtectedProperty("AccountEntry", accountEntry);
			
			FirstInterestDay = accountEntry.Date;
			
			// For an invoice, interest starts when credit ends: with DaysCredit 30,
			// FirstInterestDay lands 30 days after the invoice date.
			if (accountEntry is Invoice) {
				FirstInterestDay = FirstInterestDay.AddDays(((Invoice) accountEntry).PaymentTerms.DaysCredit);
			}
			
			// Runs only once both references and FirstInterestDay are in place, because Calculate
			// reads them.
			Calculate();
			
			// Raises a changed event for the account entry through the session's EventService.
			Session.GetService<EventService>().ChangedEvent((DataObjects.NET.DataObject) accountEntry);
		}
		
		/// <summary>
		/// Called when a property is changed.
		/// </summary>
		/// <param name="name">The logical name of the property.</param>
		/// <param name="culture">The culture of the string.</param>
		/// <param name="value">The new value.</param>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, DataObjects.NET.Culture culture, object value)
		{
			// Skipped during creation because OnCreate may assign FirstInterestDay twice and then
			// calls Calculate itself.
			if (IsCreating == false) {
				switch (name) {
					case "FirstInterestDay": {
						Calculate();
						break;
					}
				}
			}
			base.OnPropertyChanged(name,culture,value);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void Calculate()
		{
			decimal interest = 0;
			
			// An earlier reminder contributes only its own fee. Claim and InterestDays are set to
			// zero, so the interest computed below is zero too.
			if (AccountEntry is Alrato.Ff.Core.Entities.Reminder) {
				SetProtectedProperty("Claim", 0M);
				SetProtectedProperty("Fee", ((Alrato.Ff.Core.Entities.Reminder) AccountEntry).Terms.Fee);
				SetProtectedProperty("InterestDays", 0);
				interest = Calc.RoundMoney(Claim*this.Reminder.Terms.InterestRate*((decimal) InterestDays/360));
			} else if (this.AccountEntry is Alrato.Ff.Core.Entities.Payment) {
				// A payment has no fee. Its claim is rebuilt from the transfers that link it to
				// entries on this same reminder.
				SetProtectedProperty("Fee", 0M);
				decimal claim = 0;
				// The Payment entry can be partially paid towards any Invoice or previous Reminders
				// also included in this Reminder
				foreach(AccountEntryTransfer transfer in this.AccountEntry.AccountEntryTransfers) {
					// A transfer can point either way, so the related entry is whichever end is
					// not this payment.
					IAccountEntry relatedEntry = transfer.ToEntry == this.AccountEntry ? transfer.FromEntry : transfer.ToEntry;
					// But we only include those who are connected with the same reminder
					bool related = false;
					foreach(IAccountEntry entry in this.Reminder.AccountEntries) {
						// The assignment inside the condition leaves related true only when the
						// loop breaks on a match.
						if(related = (entry == relatedEntry)) break;
					}
					if(related) {
						Invoice relatedInvoice = relatedEntry as Invoice;
						Reminder relatedReminder = relatedEntry as Reminder;
						DateTime firstInterestDay;
						if(relatedInvoice != null) {
							// We only charge interest for the due-time of the invoice
							firstInterestDay = relatedInvoice.Date.AddDays(relatedInvoice.PaymentTerms.DaysCredit);
						} else if (relatedReminder != null) {
							// If it's a previous reminder we will charge interest since the reminder date
							// Unless this entry is paid after the reminder date.
							firstInterestDay = relatedReminder.Date;
						} else {
							// Entries that are neither invoices nor reminders add nothing to the
							// claim or the interest.
							continue;
						}
						// Interest starts at whichever is later: the due date or reminder date, or
						// the payment date.
						if(this.AccountEntry.Date.Date > firstInterestDay) {
							firstInterestDay = this.AccountEntry.Date.Date;
						}
						// Days are clamped at zero, and each transfer is rounded separately before
						// summing. For example, amount 1000 at rate 0.08 over 45 days gives 1000 *
						// 0.08 * 45 / 360 = 10.
						int numberOfDays = Math.Max(0, Reminder.Date.Date.Subtract(firstInterestDay).Days);
						interest += Calc.RoundMoney(transfer.Amount*Reminder.Terms.InterestRate*((decimal) numberOfDays/360));
						claim += transfer.Amount;
					}
				}
				SetProtectedProperty("Claim", claim);
			} else {
				// Any other entry claims its full account amount, with interest from
				// FirstInterestDay to the reminder date on a 360-day year. For example, 500 at
				// rate 0.12 over 30 days gives 500 * 0.12 * 30 / 360 = 5.
				SetProtectedProperty("Claim", AccountEntry.AccountAmount);
				SetProtectedProperty("Fee", 0M);
				SetProtectedProperty("InterestDays", Math.Max(0, Reminder.Date.Date.Subtract(FirstInterestDay).Days));
				interest = Calc.RoundMoney(Claim*this.Reminder.Terms.InterestRate*((decimal) InterestDays/360));
			}
			// Total reads Claim, Fee and Interest back from the properties, so it must be set
			// after all three.
			SetProtectedProperty("Interest", interest);
			SetProtectedProperty("Total", (Claim + Fee + Interest));
		}
		
		/// <summary>
		/// Default constructor. No initialization is done and this constructor should not be called by user code.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected ReminderItem()
		{
		}
	}
}
