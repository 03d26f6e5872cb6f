/*
 * Models a payment reminder for one customer. It holds the open account entries being reminded,
 * one ReminderItem per entry, and totals for claim, fees and interest computed from those items
 * and the terms. Recalculate brings the items in line with AccountEntries and stores the totals;
 * the property hooks trigger it when AccountEntries, Date or Terms change, and a Customer change
 * reloads the customer's overdue entries. UseJournalEntries replaces the entries with a single
 * recalculation by setting a flag that the content-change hook reads. Terms must be snapshots, and
 * their messages are copied into the document when they are set.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using Alrato.Data.Entities;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
    public abstract class Reminder : Document, IDataObject, IAccountEntry, ISecureObject, ISessionBoundObject
    {
        /// <summary>
        /// Set while UseJournalEntries rebuilds AccountEntries, so that each Clear and Add does not
        /// trigger its own Recalculate through OnPropertyContentChanged.
        /// </summary>
        private bool disableAutoRecalculation;

        [ContainedAttribute]
        [ItemType(typeof (ReminderItem))]
        [PairTo(typeof (ReminderItem), "Reminder")]
        public abstract DataObjectCollection<ReminderItem> Items { get; }

        [ItemType(typeof (IAccountEntry))]
        public abstract DataObjectCollection<IAccountEntry> AccountEntries { get; }

        [Nullable(false)]
        [BlockDeletion]
        public abstract ReminderTerms Terms { get; set; }

        [BlockDeletion]
        [Nullable(false)]
        public abstract Currency Currency { get; set; }

        [SelfReferenceAllowed]
        public abstract IAccountEntry ClosingEntry { get; }

        [PairTo(typeof (IAccountEntry), "ClosingEntry")]
        public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

        public abstract AccountEntryStatus AccountStatus { get; }

        /// <summary>
        /// Reminders whose AccountEntries include this reminder, meaning reminders that remind this
        /// one again.
        /// </summary>
        [PairTo(typeof (Reminder), "AccountEntries")]
        public abstract DataObjectCollection<Reminder> Reminders { get; }

        /// <summary>
        /// These totals are read-only; saveCalculatedValues writes them through
        /// SetProtectedProperty.
        /// </summary>
        public abstract decimal Claim { get; }

        public abstract decimal Interest { get; }

        public abstract decimal TotalFees { get; }

        public abstract decimal TotalInterest { get; }

        public abstract decimal TotalClaim { get; }

        public abstract decimal AccountAmount { get; }

        [ItemType(typeof (AccountEntryTransfer))]
        public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

        [NotPersistent]
        public virtual string ClosingEntriesNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<AccountService>().GetClosingEntriesNames(this); }
        }

        [NotPersistent]
        public virtual Reminder LastReminder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<AccountService>().GetLastReminder(this); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetClosingItem(IAccountEntry closingEntry)
        {
            SetProtectedProperty("ClosingEntry", closingEntry);
        }

        [NotPersistent]
        public virtual decimal GrossTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TotalFees + TotalInterest; }
        }

        [NotPersistent]
        public virtual DateTime? DateDue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // There is no due date when the terms give no credit days; otherwise it is the
                // reminder Date plus those days, e.g. day 1 with 14 days gives day 15.
                if(Terms.DaysCredit == null)
                    return null;
                return Date.AddDays(Terms.DaysCredit.Value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfile companyProfile)
        {
            // Numbers the reminder from the number series of the company's default reminder terms.
            OnCreate(companyProfile, companyProfile.DefaultReminderTerms.NumberSeries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage1(Customer customer)
        {
            // The default message comes from the current terms, or is an empty string when no
            // terms are set yet.
            if(Terms != null)
                return Terms.Message1;
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage2(Customer customer)
        {
            if (Terms != null)
                return Terms.Message2;
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage3(Customer customer)
        {
            if (Terms != null)
                return Terms.Message3;
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
        {
            if (companyProfile == null)
                throw new ArgumentNullException("companyProfile");
            // Terms and Currency are set before the base OnCreate. Assigning Terms runs
            // OnPropertyChanged, which requires a snapshot and copies its messages, hence
            // GetSnapshot.
            Terms = companyProfile.DefaultReminderTerms.GetSnapshot();
            Currency = companyProfile.BaseCurrency;
            base.OnCreate(companyProfile, numberSeries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Customer customer, ReminderTerms terms, IEnumerable<IAccountEntry> journalEntries)
        {
            if (customer == null)
                throw new ArgumentNullException("customer");
            if (journalEntries == null)
                throw new ArgumentNullException("journalEntries");
            // Company defaults come first. Setting Customer then loads the customer's overdue
            // entries through OnPropertyChanged, the given terms replace the defaults, and
            // UseJournalEntries finally replaces the loaded entries with journalEntries.
            OnCreate(customer.CompanyProfile);
            Customer = customer;
            Terms = terms.GetSnapshot();
            UseJournalEntries(journalEntries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UseJournalEntries(IEnumerable<IAccountEntry> journalEntries)
        {
            // The finally block clears the flag even if adding or recalculating throws, so later
            // AccountEntries changes recalculate again.
            disableAutoRecalculation = true;
            try
            {
                AccountEntries.Clear();
                foreach (var journalEntry in journalEntries)
                    AccountEntries.Add(journalEntry);
                Recalculate();
            }
            finally
            {
                disableAutoRecalculation = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Recalculate()
        {
            // A locked reminder cannot be recalculated.
            if(IsLocked) 
                throw new ObjectIsLockedException(this);
            // Starts with the IDs of all existing items. Each item still matched to an entry is
            // removed from this list, so after the loop it holds only items whose entries were
            // dropped, and those are deleted.
            var foundItems = new List<long>(Items.GetIDs());
            var interest = new decimal(0); // The total interest beloning to the current Reminder
            var oldInterest = new decimal(0); // The interest belonging to the previous Reminder
            var claim = new decimal(0);
            var fees = new decimal(0);
            foreach (var journalEntry in AccountEntries)
            {
                // Every reminded entry must belong to this reminder's Customer; a mismatch throws
                // before any item is deleted or any total is saved.
                if (journalEntry.Customer != Customer)
                    throw new InvalidOperationException("Cannot remind a journal item that belongs to another customer");
                ReminderItem reminderItem = FindItem(journalEntry);
                // An entry without an item gets a new one; an existing item is recalculated.
                if (reminderItem == null)
                    reminderItem = Create.ReminderItem(this, journalEntry);
                else
                {
                    foundItems.Remove(reminderItem.ID);
                    reminderItem.Calculate();
                }
                interest += reminderItem.Interest;
                claim += reminderItem.Claim;
                fees += reminderItem.Fee;
                // When an entry is itself an earlier reminder, its Interest is summed separately
                // so saveCalculatedValues can split new interest from interest already charged.
                if (reminderItem.AccountEntry is Reminder)
                    oldInterest += ((Reminder) reminderItem.AccountEntry).Interest;
            }
            Session.RemoveObjects(foundItems.ToArray());
            saveCalculatedValues(interest, oldInterest, claim, fees);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReminderItem FindItem(IAccountEntry accountEntry)
        {
            // Linear search comparing AccountEntry by equality; returns null when no item covers
            // the entry.
            foreach (var reminderItem in Items)
                if (reminderItem.AccountEntry == accountEntry)
                    return reminderItem;
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void saveCalculatedValues(decimal interest, decimal oldInterest, decimal claim, decimal oldFees)
        {
            // Order matters: AccountAmount reads the Interest just stored, and TotalClaim reads
            // the new TotalFees and TotalInterest. Example: items summing to claim 1000, fees 50
            // and interest 30, of which 20 comes from an earlier reminder, with Terms.Fee 25, give
            // Interest 10, AccountAmount 35, TotalFees 75, TotalInterest 30 and TotalClaim 1105.
            SetProtectedProperty("Claim", claim);
            SetProtectedProperty("Interest", interest - oldInterest);
            SetProtectedProperty("AccountAmount", Terms.Fee + Interest);
            SetProtectedProperty("TotalFees", oldFees + Terms.Fee);
            SetProtectedProperty("TotalInterest", interest);
            SetProtectedProperty("TotalClaim", claim + TotalFees + TotalInterest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DocumentLayout GetDefaultDocumentLayout(Customer customer)
        {
            return Terms.Layout;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailTemplate GetDefaultEmailTemplate(Customer customer)
        {
            return Terms.EmailTemplate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyContentChanged(string name, Culture culture, object value)
        {
            // When AccountEntries content changes, recalculates before the base hook runs, unless
            // UseJournalEntries is running.
            if (name == "AccountEntries" && !disableAutoRecalculation)
                Recalculate();
            base.OnPropertyContentChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // Rejects a null Date before it is stored.
            if (name == "Date" && value == null)
                throw new InvalidOperationException("Date cannot be null on a reminder");
            base.OnSetProperty(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // A change of Date or Terms recalculates, but only once Terms is set.
            if (name == "Date" || name == "Terms")
            {
                DateTime ignore = Date;
                if (Terms != null)
                    Recalculate();
            }
            if (name == "Customer")
            {
                List<IAccountEntry> accountEntries = new List<IAccountEntry>();
                // Entries come from the customer's open entries. An invoice is skipped while its
                // Date plus its payment credit days is today or later, so only overdue invoices
                // and all other open entries are kept; e.g. an invoice with 30 credit days is
                // skipped through day 30 after its date. A null customer gives an empty list,
                // which clears the entries.
                if (Customer != null)
                    foreach (IAccountEntry entry in Session.GetService<AccountService>().GetOpenEntries(Customer))
                    {
                        if (entry is Invoice)
                        {
                            if (((Invoice) entry).Date.AddDays(((Invoice) entry).PaymentTerms.DaysCredit) >=
                                DateTime.Today)
                            {
                                continue;
                            }
                        }
                        accountEntries.Add(entry);
                    }
                UseJournalEntries(accountEntries);
            }
            if (name == "Terms" && value != null)
            {
                var terms = (ReminderTerms) value;
                // Terms that are not a snapshot are refused; null messages are stored as empty
                // strings.
                if (!terms.IsSnapshot)
                    throw new InvalidOperationException("The reminder terms is not a snapshot");
                Message1 = terms.Message1 ?? string.Empty;
                Message2 = terms.Message2 ?? string.Empty;
                Message3 = terms.Message3 ?? string.Empty;
            }
            base.OnPropertyChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            // Base handling runs first. Moving to Sent schedules the reminder for sending, and any
            // other status unschedules it.
            base.OnStatusChanged(newStatus, oldStatus);

            if (newStatus == DocumentStatus.Sent)
                ScheduleDocumentForSending(this);
            else
                UnscheduleDocumentForSendProvidersOnExit(this);
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Terms.Name + ", " + Number; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Document CreateEmptyCopy(NumberSeries numberSeries, Type type)
        {
            // Reminders cannot be copied as an empty document; calling this always throws.
            throw new NotSupportedException();
        }

        [NotPersistent]
        public virtual decimal OutstandingAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AccountService.GetOutstandingAmount(this); }
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AddTransfer(IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
        {
            // The transfer is created inside this reminder's AccountEntryTransfers collection.
            Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
        }
    }
}
