/*
 * A reminder document that collects one customer's account entries and derives claim, interest and
 * fee totals from them. Each entry gets one ReminderItem. Recalculate creates, refreshes or
 * deletes these items and then stores the totals. Recalculation runs automatically when the entry
 * collection, Date or Terms change. Assigning a Customer replaces the entries with that customer's
 * overdue open entries. UseJournalEntries uses a private flag so that a bulk replacement triggers
 * only one recalculation. Terms must be a snapshot, and their messages are copied into the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Public outstanding debt or claim a customer has, resulting in fees and interest additions.
    /// </summary>
    public abstract class Reminder
        : Document
        , IAccountEntry
    {
        /// <summary>
        /// Items are contained by the reminder and linked back through ReminderItem.Reminder.
        /// Recalculate keeps exactly one item for each entry in AccountEntries.
        /// </summary>
        [PairTo(typeof(ReminderItem), "Reminder")]
        [Contained, ItemType(typeof(ReminderItem))]
        public abstract DataObjectCollection<ReminderItem> Items { get; }

        /// <summary>
        /// Payment entries, Invoice's and/or prior Reminder's whose payments is related to this reminder
        /// </summary>
        [ItemType(typeof(IAccountEntry))]
        public abstract DataObjectCollection<IAccountEntry> AccountEntries { get; }

        [BlockDeletion]
        [Nullable(false)]
        public abstract ReminderTerms Terms { get; set; }

        [BlockDeletion]
        [Nullable(false)]
        public abstract Currency Currency { get; set; }

        /// <summary>
        /// Journal entry clearing the payment of this reminder	
        /// </summary>
        [SelfReferenceAllowed]
        public abstract IAccountEntry ClosingEntry { get; }
        /// <summary>
        /// Entries whose ClosingEntry points to this reminder. SetClosingItem sets the reverse
        /// link.
        /// </summary>
        [PairTo(typeof(IAccountEntry), "ClosingEntry")]
        public abstract DataObjectCollection<IAccountEntry> ClosedEntries { get; }

        public abstract AccountEntryStatus AccountStatus { get; }
        /// <summary>
        /// Reminders whose AccountEntries include this reminder, which happens when a later
        /// reminder repeats this one.
        /// </summary>
        [PairTo(typeof(Reminder), "AccountEntries")]
        public abstract DataObjectCollection<Reminder> Reminders { get; }

        /// <summary>
        /// Claim, Interest and the totals below are read-only here. They are written through
        /// SetProtectedProperty in saveCalculatedValues.
        /// </summary>
        public abstract decimal Claim { get; }
        public abstract decimal Interest { get; }
        public abstract decimal TotalFees { get; }
        public abstract decimal TotalInterest { get; }
        public abstract decimal TotalClaim { get; }

        [NotPersistent]
        public virtual string ClosingEntriesNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Session.GetService<AccountService>().GetClosingEntriesNames(this); }
        }
        [NotPersistent]
        public virtual Reminder LastReminder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Session.GetService<AccountService>().GetLastReminder(this); }
        }

        public abstract decimal AccountAmount { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetClosingItem(IAccountEntry closingEntry)
        {
            SetProtectedProperty("ClosingEntry", closingEntry);
        }

        [NotPersistent]
        public virtual decimal GrossTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.TotalFees + this.TotalInterest; }
        }

        [NotPersistent]
        public virtual DateTime? DateDue
        {
            // Null when the terms give no credit days. Otherwise it is Date plus those days, for
            // example Date plus 10 days for 10 days of credit.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (Terms.DaysCredit == null) return null; else return Date.AddDays(Terms.DaysCredit.Value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfile companyProfile)
        {
            // The number series comes from the company's default reminder terms, not from a
            // separate company setting.
            this.OnCreate(companyProfile, companyProfile.DefaultReminderTerms.NumberSeries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage1(Customer customer)
        {
            // Each default message falls back to an empty string when no terms are set.
            if (this.Terms != null)
                return this.Terms.Message1;
            else
                return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage2(Customer customer)
        {
            if (this.Terms != null)
                return this.Terms.Message2;
            else
                return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetDefaultMessage3(Customer customer)
        {
            if (this.Terms != null)
                return this.Terms.Message3;
            else
                return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
        {
            if (companyProfile == null)
                throw new ArgumentNullException("companyProfile");

            // A snapshot is assigned, which satisfies the snapshot check in OnPropertyChanged and
            // copies the terms' messages. Both assignments happen before the base initialisation.
            Terms = companyProfile.DefaultReminderTerms.GetSnapshot();
            this.Currency = companyProfile.BaseCurrency;
            base.OnCreate(companyProfile, numberSeries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Customer customer, ReminderTerms terms, IEnumerable<IAccountEntry> journalEntries)
        {
            if (customer == null)
                throw new ArgumentNullException("customer");
            if (journalEntries == null)
                throw new ArgumentNullException("journalEntries");

            // The order matters. The company defaults are set first. Setting Customer then loads
            // the customer's overdue open entries. The given terms snapshot then replaces the
            // defaults. Finally the supplied entries replace whatever the Customer assignment
            // loaded.
            this.OnCreate(customer.CompanyProfile);
            this.Customer = customer;
            this.Terms = terms.GetSnapshot();
            this.UseJournalEntries(journalEntries);
        }

        /// <summary>
        /// True while UseJournalEntries fills AccountEntries. It stops each Add from triggering its
        /// own Recalculate through OnPropertyContentChanged.
        /// </summary>
        private bool disableAutoRecalculation = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UseJournalEntries(IEnumerable<IAccountEntry> journalEntries)
        {
            disableAutoRecalculation = true;
            try
            {
                AccountEntries.Clear();
                foreach (IAccountEntry item in journalEntries)
                {
                    AccountEntries.Add(item);
                }
                // A single recalculation covers the whole new set of entries.
                Recalculate();
            }
            finally
            {
                // The flag is reset in finally, so an exception while adding or recalculating does
                // not leave auto-recalculation switched off.
                disableAutoRecalculation = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Recalculate()
        {
            // A locked reminder cannot be recalculated. Every trigger of recalculation therefore
            // throws once the reminder is locked.
            if (this.IsLocked)
                throw new ObjectIsLockedException(this);

            // Starts with the IDs of all current items. Each one matched to an entry is taken out,
            // and the IDs left at the end belong to entries no longer reminded.
            List<long> itemsRemovalList = new List<long>(Items.GetIDs());

            decimal newValueClaims = 0;
            decimal newValueInterest = 0;
            decimal newValueTotalPreviousInterest = 0;
            decimal newValueFees = 0;

            foreach (IAccountEntry item in AccountEntries)
            {
                // Every entry must belong to this reminder's customer. An entry from another
                // customer aborts the whole recalculation.
                if (item.Customer != Customer)
                {
                    throw new InvalidOperationException("Cannot remind a journal item that belongs to another customer");
                }

                // The lookup scans Items linearly by entry reference.
                ReminderItem rItem = FindItem(item);
                if (rItem == null)
                {
                    rItem = Create.ReminderItem(this, item);
                }
                else
                {
                    itemsRemovalList.Remove(rItem.ID);
                    // Items that already exist are recalculated. New items are counted as
                    // Create.ReminderItem returns them.
                    rItem.Calculate();
                }

                newValueInterest += rItem.Interest;
                newValueClaims += rItem.Claim;
                newValueFees += rItem.Fee;
                if (rItem.AccountEntry is Reminder)
                {
                    // Interest already charged on an earlier reminder is summed separately so it
                    // can be subtracted from this reminder's own interest.
                    newValueTotalPreviousInterest += ((Reminder)rItem.AccountEntry).Interest;
                }
            }

            // Items that are left over are deleted only after the loop, so items matched during
            // the loop are never removed.
            Session.RemoveObjects(itemsRemovalList.ToArray());

            // The arguments go to parameters named interest, oldInterest, claim and oldFees. The
            // last two receive the previous reminders' interest and the summed item fees.
            saveCalculatedValues(newValueInterest, newValueTotalPreviousInterest, newValueClaims, newValueFees);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReminderItem FindItem(IAccountEntry accountEntry)
        {
            foreach (ReminderItem item in Items)
            {
                if (item.AccountEntry == accountEntry)
                    return item;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void saveCalculatedValues(decimal interest, decimal oldInterest, decimal claim, decimal oldFees)
        {
            // Example: items with interest 20 and 30, claims 1000 and 200, and fees 0 and 50; a
            // prior reminder with Interest 15; Terms.Fee 60. This gives Claim 1200, Interest 35,
            // AccountAmount 95, TotalFees 110, TotalInterest 50 and TotalClaim 1360.
            SetProtectedProperty("Claim", claim);
            SetProtectedProperty("Interest", interest - oldInterest);
            // This reads Interest, which was set on the previous line, so the order of these calls
            // matters. The same applies to Claim, TotalFees and TotalInterest in the last line.
            SetProtectedProperty("AccountAmount", Terms.Fee + Interest);

            SetProtectedProperty("TotalFees", oldFees + Terms.Fee);
            SetProtectedProperty("TotalInterest", interest);
            SetProtectedProperty("TotalClaim", Claim + TotalFees + TotalInterest);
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
            // Changes to the entry collection recalculate at once, except during
            // UseJournalEntries.
            if (name == "AccountEntries" && !disableAutoRecalculation)
            {
                Recalculate();
            }
            base.OnPropertyContentChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // Date may not be set to null. The check runs before the base stores the value.
            if (name == "Date" && value == null)
            {
                throw new InvalidOperationException("Date cannot be null on a reminder");
            }
            base.OnSetProperty(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            if (name == "Date" || name == "Terms")
            {
                // Recalculation on a Date or Terms change runs only when both are set.
                if (Date != null && Terms != null)
                {
                    Recalculate();
                }
            }
            if (name == "Customer")
            {
                var openEntries = new List<IAccountEntry>();
                if (this.Customer != null)
                    foreach (IAccountEntry entry in Session.GetService<AccountService>().GetOpenEntries(this.Customer))
                    {
                        Invoice invoice = entry as Invoice;
                        // Invoices that are not yet overdue are left out. An invoice dated day 1
                        // with 14 days of credit is skipped through day 15 and included from day
                        // 16. Entries other than invoices are always included.
                        if (invoice != null && invoice.Date.AddDays(invoice.PaymentTerms.DaysCredit) >= DateTime.Today)
                            continue;
                        openEntries.Add(entry);
                    }
                // When Customer is null the list stays empty, so all entries and items are
                // cleared.
                this.UseJournalEntries(openEntries);
            }
            if (name == "Terms" && value != null)
            {
                ReminderTerms terms = (ReminderTerms) value;
                // Non-snapshot terms are rejected. Recalculation for this change has already run
                // by this point.
                if (!terms.IsSnapshot)
                    throw new InvalidOperationException("The reminder terms is not a snapshot");

                // Null messages in the terms become empty strings.
                this.Message1 = terms.Message1 ?? string.Empty;
                this.Message2 = terms.Message2 ?? string.Empty;
                this.Message3 = terms.Message3 ?? string.Empty;
            }

            base.OnPropertyChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            base.OnStatusChanged(newStatus, oldStatus);

            // The base handler runs first. Moving to Sent schedules the document for sending, and
            // any other status removes it from the schedule.
            if (newStatus == DocumentStatus.Sent)
                ScheduleDocumentForSending(this);
            else
                UnscheduleDocumentForSendProvidersOnExit(this);
        }


        public override string Name
        {
            // Formed as the terms name, a comma and the number, for example "First reminder, 42".
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Terms.Name + ", " + this.Number.ToString(); }
        }

        /// <summary>
        /// Reminders cannot be copied. Any attempt throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Document CreateEmptyCopy(NumberSeries numberSeries, Type type)
        {
            // Forbidden to copy reminders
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
            // The new transfer is created inside this reminder's AccountEntryTransfers collection.
            Create.AccountEntryTransfer(AccountEntryTransfers, fromEntry, toEntry, amount);
        }

        [ItemType(typeof(AccountEntryTransfer))]
        public abstract DataObjectCollection<AccountEntryTransfer> AccountEntryTransfers { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Reminder() { }
    }
}
