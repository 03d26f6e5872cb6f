/*
 * Keeps customer accounts in balance by matching positive (debit) and negative (credit) account
 * entries through transfers, then reopening, summing and reporting them. Closing goes from
 * CloseEntries, which checks and balances the set, to OrganizeList, which orders it, to
 * CloseEntriesEx, which pairs debits with credits until nothing is outstanding. SuggestPayment
 * looks for a subset of open entries, with optional discounts, whose total equals an amount paid.
 * CreateReminders groups open entries by customer and by their latest reminder, and it builds new
 * reminders through the session's CreationService. Transfers are the shared state:
 * GetOutstandingAmount, DeleteAccountEntryTransfers and the closing methods all read or change
 * each entry's AccountEntryTransfers.
 */
namespace Alrato.Ff.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using DataObjects.NET;
    using Entities;
    using Exceptions;
    using Alrato.Data.Entities;

    public abstract class AccountService : DataService
    {
        /// <summary>
        /// Resolves the CreationService from the current session on every access instead of caching
        /// it.
        /// </summary>
        private CreationService Create
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.Session.GetService<CreationService>();
            }
        }

        /// <summary>
        /// Get all open items in the customer account.
        /// </summary>
        /// <param name="customer">The customer.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<IAccountEntry> GetOpenEntries(Customer customer)
        {
            if (customer == null)
            {
                throw new ArgumentNullException("customer");
            }
            List<IAccountEntry> openEntries = new List<IAccountEntry>(16);
            // Reloads the journal before filtering so that statuses reflect the stored state and
            // not stale in-memory values.
            customer.Journal.Reload();
            foreach (IAccountEntry entry in customer.Journal)
            {
                if (entry.AccountStatus == AccountEntryStatus.Open)
                {
                    openEntries.Add(entry);
                }
            }
            return openEntries;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CloseEntries(IEnumerable<IAccountEntry> entries, bool allowCorrection)
        {
            // Defaults to requiring that all entries belong to one customer.
            CloseEntries(entries, allowCorrection, false);
        }

        /// <param name="entries">The entries.</param>
        /// <param name="allowCorrection">if set to <c>true</c> create correction account entry if needed.</param>
        /// <param name="allowDifferentCustomers">Set to true to allow entries from more than one customer.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CloseEntries(IEnumerable<IAccountEntry> entries, bool allowCorrection, bool allowDifferentCustomers)
        {
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }
            // The input is copied because the list is extended with a correction and then
            // shortened by the closing item. An empty sequence is rejected with the same exception
            // as null.
            List<IAccountEntry> list = new List<IAccountEntry>(entries);
            if (list.Count == 0)
            {
                throw new ArgumentNullException("entries");
            }
            // Throws if any entry is not Open, or, unless allowed, if the customers differ.
            decimal outstandingAmount = this.SumOfAccountEntries(list, allowDifferentCustomers);
            if (outstandingAmount != 0M)
            {
                if (!allowCorrection)
                {
                    throw new SumOfAccountEntriesNotZeroException();
                    
                }
                else
                {
                    // The correction is created for the first entry's customer with the full
                    // outstanding sum, which brings the set's total to zero. CloseEntriesEx needs
                    // a zero total to finish.
                    list.Add(this.Create.Correction(list[0].Customer, outstandingAmount));
                }
            }
            IAccountEntry closingItem = list[0];
            foreach (IAccountEntry ae in list)
            {
                // Picks the latest-dated entry, but a non-invoice replaces a current invoice pick
                // whatever its date. For example, with an invoice dated the 5th first and a
                // payment dated the 3rd, the payment becomes the closing item.
                if (ae.Date > closingItem.Date || (closingItem is Invoice && !(ae is Invoice)))
                {
                    closingItem = ae;
                }
            }
            list.Remove(closingItem);
            this.CloseEntriesUnsafe(closingItem, list);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual void CloseEntriesUnsafe(IAccountEntry closing, IEnumerable<IAccountEntry> closes)
        {
            List<IAccountEntry> organizedList = this.OrganizeList(closes);
            organizedList.Add(closing);
            CloseEntriesEx(closing, organizedList, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void UpgradeClosedEntriesDuringUpgrade(DataObjectCollection<IAccountEntry> closedEntries)
        {
            List<IAccountEntry> organizedList = this.OrganizeList(closedEntries);
            // Passes a null closing item with updateClosingItem false, so transfers are added but
            // no entry's closing reference is changed.
            CloseEntriesEx(null, organizedList, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CloseEntriesEx(IAccountEntry closing, List<IAccountEntry> entriesToClose, bool updateClosingItem)
        {
            // First pass: entries already at zero (rounded to four decimals) need no transfer.
            // When updating, they are marked as closed by the closing item. The index is stepped
            // back after RemoveAt so the next element is not skipped.
            for (int i = 0; i < entriesToClose.Count; i++)
            {
                if (Math.Round(entriesToClose[i].OutstandingAmount, 4) == 0)
                {
                    if (updateClosingItem)
                        entriesToClose[i].SetClosingItem(closing);

                    entriesToClose.RemoveAt(i);
                    i--;
                }
            }
            // Each pass pairs one debit with one credit. If only one sign remains, the amounts did
            // not sum to zero and an InvalidProgramException is thrown.
            while (entriesToClose.Count > 0)
            {
                IAccountEntry debitEntry = null;
                IAccountEntry creditEntry = null;
                // With the descending sort from OrganizeList, scanning from the front finds the
                // largest remaining debit.
                for (int i = 0; i < entriesToClose.Count; i++)
                {
                    if (entriesToClose[i].OutstandingAmount > 0)
                    {
                        debitEntry = entriesToClose[i];
                        break;
                    }
                }
                // Scanning from the back finds the most negative remaining credit.
                for (int i = entriesToClose.Count - 1; i >= 0; i--)
                { 
                    if (entriesToClose[i].OutstandingAmount < 0)
                    {
                        creditEntry = entriesToClose[i];
                        break;
                    }
                }
                if (debitEntry == null)
                {
                    throw new InvalidProgramException("debitEntry is null when closing entries");
                }
                if (creditEntry == null)
                {
                    throw new InvalidProgramException("creditEntry is null when closing entries");
                }
                // The transfer is the smaller of the two remaining amounts, negated. For example,
                // with a debit of 100 and a credit of -60 the transfer is -60. By
                // GetOutstandingAmount, the credit (From) becomes -60 - (-60) = 0 and the debit
                // (To) becomes 100 + (-60) = 40.
                decimal transferAmount = -Math.Min(Math.Abs(creditEntry.OutstandingAmount), debitEntry.OutstandingAmount);
                // The same transfer is recorded on both entries, so each side's transfer list
                // includes it.
                debitEntry.AddTransfer(creditEntry, debitEntry, transferAmount);
                creditEntry.AddTransfer(creditEntry, debitEntry, transferAmount);
                // Rounding to four decimals lets tiny residues count as closed. Each fully settled
                // side points its closing item at the counterpart of this transfer.
                if (Math.Round(creditEntry.OutstandingAmount, 4) == 0)
                {
                    if (updateClosingItem)
                    {
                        creditEntry.SetClosingItem(debitEntry);
                    }
                    entriesToClose.Remove(creditEntry);
                }
                if (Math.Round(debitEntry.OutstandingAmount, 4) == 0)
                {
                    if (updateClosingItem)
                    {
                        debitEntry.SetClosingItem(creditEntry);
                    }
                    entriesToClose.Remove(debitEntry);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<IAccountEntry> OrganizeList(IEnumerable<IAccountEntry> entries)
        {
            // Sorts a copy by outstanding amount in descending order. For example, [-50, 30, 100]
            // becomes [100, 30, -50]: debits come first, largest first, and credits end with the
            // most negative.
            List<IAccountEntry> orderedList = new List<IAccountEntry>(entries);
            orderedList.Sort(delegate(IAccountEntry a, IAccountEntry b)
            {
                return b.OutstandingAmount.CompareTo(a.OutstandingAmount);
            });
            return orderedList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ClosePartialEntries(List<IAccountEntry> entries)
        {
            List<IAccountEntry> credits = new List<IAccountEntry>(entries.Count);
            List<IAccountEntry> debits = new List<IAccountEntry>(entries.Count);

            // Sorts the caller's list in place by date, so older debits are settled first by older
            // credits.
            entries.Sort(delegate(IAccountEntry a, IAccountEntry b)
            {
                return a.Date.CompareTo(b.Date);
            });

            foreach (IAccountEntry ae in entries)
            {
                // Entries with zero outstanding land among the credits but are skipped in the
                // matching loop below.
                if (ae.OutstandingAmount > 0)
                {
                    debits.Add(ae);
                }
                else
                {
                    credits.Add(ae);
                }
            }

            // With only one sign present there is nothing to match.
            if (credits.Count == 0 || debits.Count == 0)
            {
                return;
            }

            foreach (IAccountEntry debit in debits)
            {
                if (debit.OutstandingAmount == 0)
                {
                    continue;
                }
                foreach (IAccountEntry credit in credits)
                {
                    if (credit.OutstandingAmount == 0)
                    {
                        continue;
                    }
                    // Same sizing as CloseEntriesEx, but checked against exact zero without
                    // rounding. Moving to the next debit happens once the current one is fully
                    // settled.
                    decimal transferAmount = -Math.Min(Math.Abs(credit.OutstandingAmount), debit.OutstandingAmount);
                    debit.AddTransfer(credit, debit, transferAmount);
                    credit.AddTransfer(credit, debit, transferAmount);

                    if (credit.OutstandingAmount == 0)
                    {
                        credit.SetClosingItem(debit);
                    }
                    if (debit.OutstandingAmount == 0)
                    {
                        debit.SetClosingItem(credit);
                        break;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ReOpenAccountEntry(IAccountEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            // Requires an existing closing entry. An entry without one causes
            // AccountEntryIsClosedException. Reopening works by deleting the entry's transfers.
            IAccountEntry closing = entry.ClosingEntry;
            if (closing == null)
            {
                throw new AccountEntryIsClosedException();
            }
            DeleteAccountEntryTransfers(entry);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual decimal SumOfAccountEntries(IEnumerable<IAccountEntry> entries, bool allowDifferentCustomers)
        {
            // The public overload always rejects entries that are not Open.
            return SumOfAccountEntries(entries, allowDifferentCustomers, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static decimal SumOfAccountEntries(IEnumerable<IAccountEntry> entries, bool allowDifferentCustomers, bool stopOnClosedStatus)
        {
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }
            IAccountEntry firstEntry = null;
            decimal sum = 0;
            foreach (IAccountEntry entry in entries)
            {
                if (firstEntry == null)
                {
                    firstEntry = entry;
                }
                if (stopOnClosedStatus && entry.AccountStatus != AccountEntryStatus.Open)
                {
                    throw new AccountStatusIsNotOpenException();
                }
                if (!allowDifferentCustomers && entry.Customer != firstEntry.Customer)
                { 
                    throw new CustomerNotSameOnAllAccountEntries(); 
                }
                sum += entry.OutstandingAmount;
            }
            return sum;
        }

        /// <summary>
        /// Returns a list of "DiscountSpecifiedAccountEntries" DiscountSpecifiedAccountEntry contains
        /// the Entry of type IAccountEntry and an extra field (property) Discount with the code
        /// type decimal.
        /// 
        /// This method try to figure out if the customer can pay by using various discount models
        /// Cash Discount, Rounding amount forgiving or Clean debt.
        /// </summary>
        /// <param name="customer">The customer that needs to be pay the Invoice.</param>
        /// <param name="amount">The amount that the customer has paid to bank.</param>
        /// <returns>A list of 'DiscountSpecifiedAccountEntries'.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<DiscountSpecifiedAccountEntry> SuggestPayment(Customer customer, decimal amount)
        {
            if (customer == null)
            {
                throw new ArgumentNullException("customer");
            }

            // A zero payment yields an empty list before the journal is loaded.
            if (amount == 0)
            {
                return new List<DiscountSpecifiedAccountEntry>(0);
            }

            List<IAccountEntry> entries = this.GetOpenEntries(customer);

            return this.SuggestPayment(entries, amount);
        }

        /// <summary>
        /// Returns a list of "DiscountSpecifiedAccountEntries" DiscountSpecifiedAccountEntry contains
        /// the Entry of type IAccountEntry and an extra field (property) Discount with the code
        /// type decimal.
        /// 
        /// This method try to figure out if the customer can pay by using various discount models
        /// Cash Discount, Rounding amount forgiving or Clean debt.
        /// </summary>
        /// <param name="entries">The account entries that the customer is supposed to pay.</param>
        /// <param name="amount">The amount that the customer has paid to bank.</param>
        /// <returns>A list of 'DiscountSpecifiedAccountEntries'.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<DiscountSpecifiedAccountEntry> SuggestPayment(List<IAccountEntry> entries, decimal amount)
        {
            // Returns the first subset of candidate entries whose amounts total exactly the paid
            // amount. It returns null when there are 10 or more entries or when no subset matches,
            // and an empty list when the amount is zero.
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }

            if (amount == 0)
            {
                return new List<DiscountSpecifiedAccountEntry>(0);
            }

            // Each entry adds up to three candidates, and the power set of n candidates has 2^n
            // subsets, so larger inputs are refused.
            if (entries.Count >= 10)
            {
                return null;
            }

            List<DiscountSpecifiedAccountEntry> specifieds = new List<DiscountSpecifiedAccountEntry>(entries.Count * 2);

            foreach (IAccountEntry entry in entries)
            {
                Invoice invoice = entry as Invoice;
                // Every entry yields a zero-discount candidate. An invoice with a nonzero cash
                // discount also yields a candidate with that discount. A sales document with a
                // nonzero rounding amount also yields one discounted by the negated rounding
                // amount.
                if (invoice is Invoice && invoice.PaymentTerms.CashDiscount != 0)
                {
                    specifieds.Add(new DiscountSpecifiedAccountEntry(entry, invoice.PaymentTerms.CashDiscount));
                }

                SalesDocument docs = entry as SalesDocument;
                if (docs is SalesDocument && docs.RoundingAmount != 0)
                {
                    specifieds.Add(new DiscountSpecifiedAccountEntry(entry, -docs.RoundingAmount));
                }

                specifieds.Add(new DiscountSpecifiedAccountEntry(entry, 0));
            }

            List<List<DiscountSpecifiedAccountEntry>> mixes = CreatePowerSet(specifieds.ToArray());
            foreach (List<DiscountSpecifiedAccountEntry> mix in mixes)
            {
                decimal calc = 0;
                List<IAccountEntry> sug = new List<IAccountEntry>(mix.Count);

                int i;
                // A subset that uses the same entry twice breaks early. This leaves i below
                // mix.Count, so the subset is rejected below.
                for (i = 0; i < mix.Count; i++)
                {
                    if (sug.Contains(mix[i].Entry))
                    {
                        break;
                    }
                    sug.Add(mix[i].Entry);
                    calc += mix[i].NetAmount;
                }

                // The comparison is exact decimal equality. The empty subset sums to 0 and cannot
                // match because amount is nonzero here.
                if (calc == amount && i == mix.Count)
                {
                    return mix;
                }
            }

            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<List<T>> CreatePowerSet<T>(IList<T> source)
        {
            // Builds all subsets by doubling. For each item, every subset that already exists is
            // copied with the item appended. For example, [a, b] gives [], [a], [b], [a, b]. Items
            // inside a subset keep their source order.
            List<List<T>> powerSet = new List<List<T>>((int)Math.Pow(2, source.Count));
            powerSet.Add(new List<T>());
            foreach (T item in source)
            {
                // The count is captured before the loop so that subsets added in this pass are not
                // extended again with the same item.
                int count = powerSet.Count;
                for (int i = 0; i < count; i++)
                {
                    List<T> set = new List<T>(powerSet[i]);
                    set.Add(item);
                    powerSet.Add(set);
                }
            }
            return powerSet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual Reminder GetLastReminder(IAccountEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            Reminder reminder = null;
            // Null reminders are skipped. On equal dates the first one seen is kept, because the
            // comparison is strict. Returns null when there is no reminder.
            foreach (Reminder r in entry.Reminders)
            {
                if (r != null)
                {
                    if (reminder == null || r.Date > reminder.Date)
                    {
                        reminder = r;
                    }
                }
            }
            return reminder;
        }

        /// <summary>
        /// Creates reminders out of the items, dated today, grouped per customer.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="terms">The terms.</param>
        /// <returns>A collection of reminders.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<Reminder> CreateReminders(IEnumerable<IAccountEntry> items, ReminderTerms terms)
        {
            // Dates the reminders with the local date at the time of the call.
            return this.CreateReminders(items, DateTime.Today, terms);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<Reminder> CreateReminders(IEnumerable<IAccountEntry> items, DateTime date, ReminderTerms terms)
        {
            Dictionary<Customer, List<IAccountEntry>> dic = new Dictionary<Customer, List<IAccountEntry>>(8);
            // Any non-open entry aborts the call before any reminder is created. Entries are then
            // grouped by customer, and each group is handled by the per-customer overload.
            foreach (IAccountEntry entry in items)
            {
                if (entry.AccountStatus != AccountEntryStatus.Open)
                {
                    throw new AccountStatusIsNotOpenException();
                }
                Customer customer = entry.Customer;
                List<IAccountEntry> list;
                if (!dic.TryGetValue(customer, out list))
                {
                    dic.Add(customer, list = new List<IAccountEntry>(2));
                }
                list.Add(entry);
            }

            List<Reminder> reminders = new List<Reminder>();
            foreach (KeyValuePair<Customer, List<IAccountEntry>> kvp in dic)
            {
                reminders.AddRange(this.CreateReminders(kvp.Key, kvp.Value, date, terms));
            }
            return reminders;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<Reminder> CreateReminders(Customer customer, IEnumerable<IAccountEntry> items, DateTime date, ReminderTerms terms)
        {
            // Entries with no reminder collect in misc. Every other entry is grouped under its
            // reminder: the entry itself if it is a reminder, otherwise its LastReminder.
            List<IAccountEntry> misc = new List<IAccountEntry>();
            Dictionary<Reminder, List<IAccountEntry>> rentries = new Dictionary<Reminder, List<IAccountEntry>>(8);
            foreach (IAccountEntry entry in items)
            {
                if (entry.Customer != customer)
                {
                    throw new CustomerNotSameOnAllAccountEntries();
                }
                if (entry.AccountStatus != AccountEntryStatus.Open)
                {
                    throw new AccountStatusIsNotOpenException();
                }
                Reminder r = entry as Reminder ?? entry.LastReminder;
                if (r != null)
                {
                    List<IAccountEntry> list;
                    if (!rentries.TryGetValue(r, out list))
                    {
                        rentries.Add(r, list = new List<IAccountEntry>(2));
                    }
                    if (!list.Contains(entry))
                    {
                        list.Add(entry);
                    }
                    // Pulls in the reminder's still-open items, so a new reminder repeats
                    // everything that is still unpaid from the earlier one.
                    foreach (ReminderItem item in r.Items)
                    {
                        if (!list.Contains(item.AccountEntry) && item.AccountEntry.AccountStatus == AccountEntryStatus.Open)
                        {
                            list.Add(item.AccountEntry);
                        }
                    }
                    // Adds the earlier reminder to its own group when the group was reached
                    // through one of its items.
                    if (!(entry is Reminder) && !list.Contains(r))
                    {
                        list.Add(r);
                    }
                }
                else
                {
                    misc.Add(entry);
                }
            }

            // Widens each group with every entry linked through transfers, so related payments
            // appear together on the new reminder.
            foreach (KeyValuePair<Reminder, List<IAccountEntry>> kvp in rentries)
            {
                this.AddAnyAccountEntryTransfers(kvp.Value);
            }

            List<Reminder> reminders = new List<Reminder>();
            foreach (KeyValuePair<Reminder, List<IAccountEntry>> kvp in rentries)
            {
                List<IAccountEntry> list = kvp.Value;

                for (int i = 0; i < misc.Count; i++)
                {
                    IAccountEntry entry = misc[i];
                    // Moves into this group each unreminded negative entry dated from the
                    // reminder's date up to the new date, inclusive. For example, a payment on the
                    // 12th falls into a group whose reminder is dated the 10th when the new date
                    // is the 15th. Removing it from misc with i-- keeps the index correct and lets
                    // only the first matching group take it.
                    if (entry.AccountAmount < 0 && entry.Date >= kvp.Key.Date && entry.Date <= date)
                    {
                        if (!list.Contains(entry))
                        {
                            list.Add(entry);
                        }
                        misc.RemoveAt(i--);
                    }
                }

                // One new reminder is created per earlier reminder, dated with the given date.
                Reminder reminder = this.Create.Reminder(customer, terms, list);
                reminder.Date = date;
                reminders.Add(reminder);
            }

            this.AddAnyAccountEntryTransfers(misc);

            // Leftover entries get a reminder only if they net to a positive debt. Status checking
            // is off because entries pulled in through transfers are not checked for Open, while
            // customers must still match.
            if (misc.Count > 0 && SumOfAccountEntries(misc, false, false) > 0)
            {
                Reminder reminder = this.Create.Reminder(customer, terms, misc);
                reminder.Date = date;
                reminders.Add(reminder);
            }

            return reminders;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAnyAccountEntryTransfers(List<IAccountEntry> list)
        {
            // Indexes over the growing list so that added counterparts are scanned too, which
            // follows chains of transfers. The Contains check keeps each entry once and ends the
            // loop.
            for (int i = 0; i < list.Count; i++)
            {
                IAccountEntry entry = list[i];
                foreach (AccountEntryTransfer tr in entry.AccountEntryTransfers)
                {
                    // The counterpart is whichever side of the transfer is not this entry.
                    IAccountEntry other = tr.FromEntry != entry ? tr.FromEntry : tr.ToEntry;
                    if (!list.Contains(other))
                    {
                        list.Add(other);
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetClosingEntriesNames(IAccountEntry accountEntry)
        {
            StringBuilder builder = new StringBuilder();
            // Lists the names of the entries on the other side of each transfer, separated by
            // commas, or returns an empty string when there are none.
            foreach (AccountEntryTransfer acet in accountEntry.AccountEntryTransfers)
            {
                if (acet.FromEntry == accountEntry)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(", ");
                    }
                    builder.Append(acet.ToEntry.Name);
                }

                if (acet.ToEntry == accountEntry)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(", ");
                    }
                    builder.Append(acet.FromEntry.Name);
                }
            }

            return builder.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static decimal GetRoundingSum(IEnumerable<IAccountEntry> accountEntries)
        {
            // Sums the rounding amounts of sales documents only. Other entry types add nothing.
            decimal sum = 0;
            foreach (IAccountEntry entry in accountEntries)
            {
                if (entry is SalesDocument)
                {
                    sum += ((SalesDocument)entry).RoundingAmount;
                }
            }
            return sum;
        }

        /// <summary>
        /// Deletes the account entry transfers.
        /// </summary>
        /// <param name="accountEntry">The account entry.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAccountEntryTransfers(IAccountEntry accountEntry)
        {
            List<AccountEntryTransfer> removed = new List<AccountEntryTransfer>();
            // For each transfer touching the entry, finds the matching transfer records on the
            // counterpart in the same direction. Both are collected before any is removed, so no
            // transfer collection changes while it is being enumerated.
            foreach (AccountEntryTransfer tr1 in accountEntry.AccountEntryTransfers)
            {
                if (tr1.FromEntry == accountEntry)
                {
                    foreach (AccountEntryTransfer tr2 in tr1.ToEntry.AccountEntryTransfers)
                    {
                        if (tr2.FromEntry == accountEntry)
                        {
                            removed.Add(tr1);
                            removed.Add(tr2);
                        }
                    }
                }

                if (tr1.ToEntry == accountEntry)
                {
                    foreach (AccountEntryTransfer tr2 in tr1.FromEntry.AccountEntryTransfers)
                    {
                        if (tr2.ToEntry == accountEntry)
                        {
                            removed.Add(tr1);
                            removed.Add(tr2);
                        }
                    }
                }
            }

            // After each removal, an entry that now has a nonzero outstanding amount loses its
            // closing item. An entry still at zero keeps its closing item.
            for (int i = 0; i < removed.Count; i++)
            {
                IAccountEntry closing = removed[i].FromEntry;
                IAccountEntry closes = removed[i].ToEntry;
                removed[i].Remove();
                if (closing.OutstandingAmount != 0)
                {
                    closing.SetClosingItem(null);
                }
                if (closes.OutstandingAmount != 0)
                {
                    closes.SetClosingItem(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static decimal GetOutstandingAmount(IAccountEntry accountEntry)
        {
            // Starts from the entry's own amount, subtracts transfers where it is FromEntry and
            // adds transfers where it is ToEntry. For example, a debit of 100 that is ToEntry of a
            // -60 transfer gives 40.
            decimal amount = accountEntry.AccountAmount;
            foreach (AccountEntryTransfer tr in accountEntry.AccountEntryTransfers)
            {
                if (tr.FromEntry == accountEntry)
                {
                    amount -= tr.Amount;
                }
                else
                {
                    amount += tr.Amount;
                }
            }
            return amount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AssignDraftDeposits(List<Voucher> deposits, Document invoice)
        {
            // Clearing first makes the registered deposits equal the given list instead of adding
            // to earlier ones.
            ClearDraftDeposits(invoice);
            foreach (Voucher deposit in deposits)
            {
                invoice.RegisteredDeposits.Add(deposit);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClearDraftDeposits(Document invoice)
        {
            invoice.RegisteredDeposits.Clear();
        }

    }
}
