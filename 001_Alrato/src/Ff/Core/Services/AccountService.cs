/*
 * Settles a customer's account entries against each other, and builds payment suggestions and
 * reminders from them. CloseEntries checks that the entries are open and sum to zero, or adds a
 * correction entry. It then picks a closing entry and hands everything to CloseEntriesEx, which
 * repeatedly pairs the first debit with the last credit in a list sorted by outstanding amount and
 * records transfers on both sides until every amount is zero. ClosePartialEntries does a similar
 * date-ordered pairing that may leave amounts open, and DeleteAccountEntryTransfers removes
 * transfers. SuggestPayment searches subsets of open entries for an exact amount, and
 * CreateReminders groups open entries by customer and previous reminder before creating new
 * Reminder objects through the session's CreationService.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Services
{
    public abstract class AccountService : DataObjects.NET.DataService
    {
        /// <summary>
        /// Looks the CreationService up from the session on every access; CreateReminders uses it
        /// to build each Reminder.
        /// </summary>
        private CreationService Create
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return this.Session.GetService<CreationService>(); } }

        /// <summary>
        /// Returns the customer's journal entries whose AccountStatus is Open, in journal order; an
        /// empty journal gives an empty list, never null. SuggestPayment(Customer, decimal) uses
        /// this as its candidate set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<IAccountEntry> GetOpenEntries(Customer customer)
        {
            if (customer == null)
            {
                throw new ArgumentNullException("customer");
            }

            var result = new List<IAccountEntry>(16);
            // The journal is reloaded before it is enumerated, so the filter works on a fresh load
            // of the collection.
            customer.Journal.Reload();

            foreach (IAccountEntry entry in customer.Journal)
            {
                if (entry.AccountStatus == AccountEntryStatus.Open)
                {
                    result.Add(entry);
                }
            }

            return result;
        }

        /// <summary>
        /// Closes the entries while requiring them all to belong to one customer; see the
        /// three-argument overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CloseEntries(IEnumerable<IAccountEntry> entries, bool allowCorrection)
        {
            CloseEntries(entries, allowCorrection, false);
        }

        /// <summary>
        /// Validates and settles a whole group of entries. Every entry must be Open and, unless
        /// allowDifferentCustomers is set, share one customer, and the outstanding amounts must add
        /// up to zero. With allowCorrection a nonzero sum is balanced by a correction entry for the
        /// first entry's customer; otherwise SumOfAccountEntriesNotZeroException is thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CloseEntries(IEnumerable<IAccountEntry> entries, bool allowCorrection, bool allowDifferentCustomers)
        {
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }
            // Copies the sequence so it is enumerated once and the correction entry can be
            // appended without touching the caller's collection. An empty list is rejected with
            // the same exception type as null.
            var entriesList = new List<IAccountEntry>(entries);
            if (entriesList.Count == 0)
            {
                throw new ArgumentNullException("entries");
            }

            // Throws AccountStatusIsNotOpenException or CustomerNotSameOnAllAccountEntries before
            // anything is changed, since the open-status check is on here.
            decimal sumOfAccountEntries = SumOfAccountEntries(entriesList, allowDifferentCustomers);

            if (sumOfAccountEntries != 0)
            {
                if (allowCorrection)
                {
                    // The correction is created with the sum itself and joins the list, so the
                    // settlement below runs over the corrected set; for example, entries of +100
                    // and -80 pass a sum of 20 to Correction.
                    IAccountEntry correctionEntry = Session.GetService<CreationService>().Correction(entriesList[0].Customer, sumOfAccountEntries);

                    entriesList.Add(correctionEntry);
                }
                else
                {
                    throw new SumOfAccountEntriesNotZeroException();
                }
            }


            //find closing object
            IAccountEntry closingEntry = entriesList[0];
            // An entry replaces the current candidate if it is dated later, or if the candidate is
            // an Invoice and the entry is not, so the outcome depends on list order. For an
            // invoice on day 5 followed by a payment on day 3, the payment wins because the
            // candidate is an invoice; with the payment first, the later invoice wins.
            foreach (IAccountEntry entry in entriesList)
            {
                if (entry.Date > closingEntry.Date || (closingEntry is Invoice && !(entry is Invoice)))
                {
                    closingEntry = entry;
                }
            }

            //remove closing object from list
            entriesList.Remove(closingEntry);

            // The closing entry is removed above and passed separately, so it sits at the end of
            // the sorted list and becomes the closing item of entries that start at zero.
            CloseEntriesUnsafe(closingEntry, entriesList);
        }


        /// <summary>
        /// Sorts the entries by outstanding amount, descending, and appends the closing entry
        /// unsorted at the end. That entry is the first credit picked if it is negative, and is
        /// picked as a debit only when no sorted positive remains. No zero-sum or status check is
        /// done here, so callers must pass balanced entries or CloseEntriesEx runs out of one side
        /// and throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual void CloseEntriesUnsafe(IAccountEntry closing, IEnumerable<IAccountEntry> closes)
        {
            List<IAccountEntry> entriesToClose = OrganizeList(closes);

            entriesToClose.Add(closing);

            CloseEntriesEx(closing, entriesToClose, true);
        }


        /// <summary>
        /// Settles the given collection against itself like CloseEntriesUnsafe, but with no closing
        /// entry and updateClosingItem false, so only transfers are recorded and no closing item is
        /// set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void UpgradeClosedEntriesDuringUpgrade(Data.Entities.DataObjectCollection<IAccountEntry> closedEntries)
        {
            List<IAccountEntry> entriesToClose = OrganizeList(closedEntries);

            CloseEntriesEx(null, entriesToClose, false);
        }

        /// <summary>
        /// Consumes the list: an entry is removed once its outstanding amount, rounded to four
        /// decimals, reaches zero. When updateClosingItem is set, each removed entry gets the
        /// counterpart that closed it, or the closing entry for those that start at zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CloseEntriesEx(IAccountEntry closing, List<IAccountEntry> entriesToClose, bool updateClosingItem)
        {
            // remove entries with zero outstanding amounts
            for (int i = 0; i < entriesToClose.Count; i++)
            {
                // This is a while rather than an if, because after RemoveAt the next entry slides
                // into index i and must be checked too; the break stops at the end of the list.
                // Rounding to four places treats, say, 0.00004 as zero.
                while (Math.Round(entriesToClose[i].OutstandingAmount, 4) == 0)
                {
                    if (updateClosingItem)
                    {
                        entriesToClose[i].SetClosingItem(closing);
                    }

                    entriesToClose.RemoveAt(i); // zero entries will be removed. length decreases!

                    if (entriesToClose.Count <= i)
                    {
                        break;
                    }
                }
            }

            // go until all entries are closed
            while (entriesToClose.Count > 0)
            {
                // fetch first positive entry
                IAccountEntry debitEntry = null;
                // Because the list was sorted descending, the first positive entry is the largest
                // remaining debit, unless only the appended closing entry is positive.
                for (int i = 0; i < entriesToClose.Count; i++)
                {
                    IAccountEntry e = entriesToClose[i];
                    if (e.OutstandingAmount > 0)
                    {
                        debitEntry = e;
                        break;
                    }
                }

                // fetch last negative entry
                IAccountEntry creditEntry = null;
                // Scanning from the end finds the appended closing entry first if it is negative,
                // otherwise the most negative sorted entry.
                for (int i = entriesToClose.Count - 1; i >= 0; i--)
                {
                    IAccountEntry e = entriesToClose[i];
                    if (e.OutstandingAmount < 0)
                    {
                        creditEntry = e;
                        break;
                    }
                }

                // make sure we are not stuck if someone messes up
                if (debitEntry == null)
                {
                    // With a zero total both sides empty together; these checks fire when they
                    // don't, such as an upgrade collection that does not net to zero.
                    throw new System.InvalidProgramException("debitEntry is null when closing entries");
                }
                if (creditEntry == null)
                {
                    throw new System.InvalidProgramException("creditEntry is null when closing entries");
                }

                // find closable amount
                decimal transferAmount = -(Math.Min(Math.Abs(creditEntry.OutstandingAmount), debitEntry.OutstandingAmount));

                // transfer amount to debit
                debitEntry.AddTransfer(creditEntry, debitEntry, transferAmount);

                // deduct amount from credit
                creditEntry.AddTransfer(creditEntry, debitEntry, transferAmount);

                // close to amount zero elements
                if (Math.Round(creditEntry.OutstandingAmount, 4) == 0)
                {
                    if (updateClosingItem)
                    {
                        // A credit that is used up is marked as closed by the debit it paid, and
                        // the debit likewise below; when both reach zero in the same pass both are
                        // removed.
                        creditEntry.SetClosingItem(debitEntry);
                    }

                    entriesToClose.Remove(creditEntry);
                }
                // GetOutstandingAmount subtracts a transfer on its FromEntry and adds it on its
                // ToEntry. So with a credit of -120 and a debit of +100, the transfer amount -100
                // moves the credit to -20 and the debit to 0; the debit is removed here and the
                // credit stays for the next pass.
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

        /// <summary>
        /// Returns a new list sorted by OutstandingAmount from highest to lowest, for example +50,
        /// +10, -5, -60. List.Sort is not stable, so entries with equal amounts may come out in any
        /// order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<IAccountEntry> OrganizeList(IEnumerable<IAccountEntry> entries)
        {
            // sort entries descending
            List<IAccountEntry> entriesToClose = new List<IAccountEntry>(entries);

            entriesToClose.Sort(delegate(IAccountEntry a, IAccountEntry b)
            {
                return b.OutstandingAmount.CompareTo(a.OutstandingAmount);
            });

            return entriesToClose;
        }



        /// <summary>
        /// Matches debits with credits in date order and, unlike CloseEntries, may leave amounts
        /// open; there is no zero-sum or status check. The caller's list is sorted in place, and
        /// comparisons here are exact, with no rounding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ClosePartialEntries(List<IAccountEntry> entries)
        {
            List<IAccountEntry> creditEntries = new List<IAccountEntry>(entries.Count);
            List<IAccountEntry> debitEntries = new List<IAccountEntry>(entries.Count);

            entries.Sort(delegate(IAccountEntry a, IAccountEntry b)
            {
                return a.Date.CompareTo(b.Date);
            });

            foreach (IAccountEntry e in entries)
            {
                if (e.OutstandingAmount > 0)
                {
                    debitEntries.Add(e);
                }
                else
                {
                    // Entries whose outstanding amount is zero fall into the credit list; the
                    // nonzero check below skips them.
                    creditEntries.Add(e);
                }
            }

            if (creditEntries.Count == 0 || debitEntries.Count == 0)
            {
                // Nothing can be matched when either side is empty, so no transfers are made.
                return;
            }

            decimal transferAmount;
            // Each debit, oldest first, draws from the oldest credits that still have an amount
            // until it reaches zero. For example, with debits +60 and +40 against one credit of
            // -70, the first debit takes -60 and closes. The second takes the remaining -10, which
            // closes the credit and leaves that debit at 30.
            foreach (IAccountEntry de in debitEntries)
            {
                if (de.OutstandingAmount != 0)
                {
                    foreach (IAccountEntry cr in creditEntries)
                    {
                        if (cr.OutstandingAmount != 0)
                        {
                            //transfer as much as the smaller outstanding amount covers
                            transferAmount = -Math.Min(Math.Abs(cr.OutstandingAmount), de.OutstandingAmount);

                            //tranfer the amount, seems to be that debit and credit work differently (i.e. credit have the subtraction of the debit entrie)
                            de.AddTransfer(cr, de, transferAmount);
                            cr.AddTransfer(cr, de, transferAmount);

                            //close the amount if 0
                            if (cr.OutstandingAmount == 0)
                            {
                                cr.SetClosingItem(de);
                            }

                            //close the amount if 0
                            if (de.OutstandingAmount == 0)
                            {
                                de.SetClosingItem(cr);
                                // Once this debit is settled, the remaining credits are left for
                                // the next debit.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the transfers linking the entry to its partners through
        /// DeleteAccountEntryTransfers. An entry with no ClosingEntry is rejected with
        /// AccountEntryIsClosedException before any transfer is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ReOpenAccountEntry(IAccountEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            IAccountEntry closingEntry = entry.ClosingEntry;

            if (closingEntry == null)
            {
                throw new AccountEntryIsClosedException();
            }

            DeleteAccountEntryTransfers(entry);
        }

        /// <summary>
        /// The public form always checks that every entry is Open. The private overload can skip
        /// that check for CreateReminders, whose lists may hold transfer partners that are not
        /// open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual decimal SumOfAccountEntries(IEnumerable<IAccountEntry> entries, bool allowDifferentCustomers)
        {
            return SumOfAccountEntries(entries, allowDifferentCustomers, true);
        }

        /// <summary>
        /// Adds up OutstandingAmount over the entries and throws on the first entry that breaks a
        /// rule; an empty sequence returns 0. Each customer is compared with != against the first
        /// entry's customer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static decimal SumOfAccountEntries(IEnumerable<IAccountEntry> entries, bool allowDifferentCustomers, bool stopOnClosedStatus)
        {
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }

            IAccountEntry firstEntry = null;

            decimal result = 0;

            foreach (IAccountEntry entry in entries)
            {
                // The first entry is the reference for the customer check, so it passes against
                // itself.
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

                result += entry.OutstandingAmount;
            }

            return result;
        }

        /// <summary>
        /// A zero amount returns an empty list without reading the journal; otherwise the
        /// customer's open entries are searched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<DiscountSpecifiedAccountEntry> SuggestPayment(Customer customer, decimal amount)
        {
            if (customer == null)
            {
                throw new ArgumentNullException("customer");
            }

            if (amount == 0)
            {
                return new List<DiscountSpecifiedAccountEntry>(0);
            }

            List<IAccountEntry> entries = GetOpenEntries(customer);

            return SuggestPayment(entries, amount);
        }

        /// <summary>
        /// Looks for a set of entries whose amounts add up exactly to amount, each taken plain or
        /// with a cash discount or rounding adjustment. Returns an empty list for a zero amount,
        /// and null when there are 10 or more entries or no combination matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<DiscountSpecifiedAccountEntry> SuggestPayment(List<IAccountEntry> entries, decimal amount)
        {
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }

            if (amount == 0)
            {
                return new List<DiscountSpecifiedAccountEntry>(0);
            }

            if (entries.Count < 10)
            {
                // Each entry contributes up to three variants: one with the invoice's cash
                // discount, one with the negated rounding amount of a sales document, and one with
                // no discount.
                List<DiscountSpecifiedAccountEntry> discountList = new List<DiscountSpecifiedAccountEntry>(entries.Count * 2);

                foreach (IAccountEntry entry in entries)
                {
                    Invoice invEntry = entry as Invoice;
                    if (invEntry != null)
                    {
                        if (invEntry.PaymentTerms.CashDiscount != 0)
                        {
                            discountList.Add(new DiscountSpecifiedAccountEntry(entry, invEntry.PaymentTerms.CashDiscount));
                        }
                    }

                    SalesDocument sdEntry = entry as SalesDocument;
                    if (sdEntry != null)
                    {
                        if (sdEntry.RoundingAmount != 0)
                        {
                            discountList.Add(new DiscountSpecifiedAccountEntry(entry, -sdEntry.RoundingAmount));
                        }
                    }

                    discountList.Add(new DiscountSpecifiedAccountEntry(entry, 0));
                }

                // With n variants the power set has 2^n subsets; nine entries with all three
                // variants give 27 variants and 134,217,728 subsets.
                List<List<DiscountSpecifiedAccountEntry>> powerSet = CreatePowerSet(discountList.ToArray());

                foreach (List<DiscountSpecifiedAccountEntry> result in powerSet)
                {
                    decimal ag = 0;
                    List<IAccountEntry> uniques = new List<IAccountEntry>(result.Count);
                    int i;
                    // A subset is rejected as soon as an entry appears twice, which stops two
                    // variants of one entry from both counting; the loop then ends with i below
                    // result.Count.
                    for (i = 0; i < result.Count; i++)
                    {
                        if (uniques.Contains(result[i].Entry))
                        {
                            break;
                        }

                        uniques.Add(result[i].Entry);
                        ag += result[i].NetAmount;
                    }

                    // The first qualifying subset in power-set order is returned. The empty subset
                    // sums to 0 and can't match, since amount is nonzero here. For example, if
                    // entries A and B have plain NetAmount values of 30 and 70, an amount of 100
                    // is met by the subset [A, B].
                    if (ag == amount && i == result.Count)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds every subset by doubling: for each source item, every existing subset is copied
        /// with the item appended. For [x, y] the order is [], [x], [y], [x, y]. The outer list is
        /// preallocated to 2^n.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<List<T>> CreatePowerSet<T>(IList<T> source)
        {
            List<List<T>> list =
                new List<List<T>>((int)Math.Pow(2, source.Count));
            list.Add(new List<T>());

            foreach (T item in source)
            {
                // count is captured first, so the subsets added in this pass are not extended
                // again with the same item.
                int count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    List<T> newList = new List<T>(list[i])
                    {
                        item
                    };
                    list.Add(newList);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the reminder with the latest Date among entry.Reminders, skipping null slots, or
        /// null when there is none. On equal dates, the one enumerated first is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual Reminder GetLastReminder(IAccountEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            Reminder result = null;
            foreach (Reminder reminder in entry.Reminders)
            {
                if (reminder != null)
                {
                    if (result == null || reminder.Date > result.Date)
                    {
                        result = reminder;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses DateTime.Today as the reminder date.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<Reminder> CreateReminders(IEnumerable<IAccountEntry> items, ReminderTerms terms)
        {
            return CreateReminders(items, DateTime.Today, terms);
        }

        /// <summary>
        /// Groups the items by customer and rejects any entry that is not Open. It then builds
        /// reminders for each customer with the per-customer overload and concatenates the results
        /// in dictionary enumeration order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<Reminder> CreateReminders(IEnumerable<IAccountEntry> items, DateTime date, ReminderTerms terms)
        {
            // Customers are keyed by their own equality. The status check runs during grouping, so
            // a closed entry aborts the call before any reminder is created.
            Dictionary<Customer, List<IAccountEntry>> customerToEntriesDict = new Dictionary<Customer, List<IAccountEntry>>(8);
            List<IAccountEntry> entriesList;
            Customer currCustomer;

            foreach (IAccountEntry item in items)
            {
                if (item.AccountStatus != AccountEntryStatus.Open)
                {
                    throw new AccountStatusIsNotOpenException();
                }

                currCustomer = item.Customer;

                if (!customerToEntriesDict.TryGetValue(currCustomer, out entriesList))
                {
                    customerToEntriesDict.Add(currCustomer, entriesList = new List<IAccountEntry>(2));
                }

                entriesList.Add(item);
            }

            List<Reminder> savedReminders = new List<Reminder>();

            foreach (KeyValuePair<Customer, List<IAccountEntry>> customerAndEntries in customerToEntriesDict)
            {
                savedReminders.AddRange(CreateReminders(customerAndEntries.Key, customerAndEntries.Value, date, terms));
            }

            return savedReminders;
        }

        /// <summary>
        /// Builds reminders for one customer's open entries. An already reminded entry is grouped
        /// under its last reminder, together with that reminder's other open items and the reminder
        /// itself; entries never reminded go to restList. Each group then gets a new Reminder dated
        /// date, and the rest list gets one only if its total is positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual List<Reminder> CreateReminders(Customer customer, IEnumerable<IAccountEntry> items, DateTime date, ReminderTerms terms)
        {
            List<IAccountEntry> restList = new List<IAccountEntry>();
            Dictionary<Reminder, List<IAccountEntry>> newEntriesDict = new Dictionary<Reminder, List<IAccountEntry>>(8);

            List<IAccountEntry> entriesList;
            Reminder lastReminderFound;

            foreach (IAccountEntry item in items)
            {
                if (item.Customer != customer)
                {
                    throw new CustomerNotSameOnAllAccountEntries();
                }
                if (item.AccountStatus != AccountEntryStatus.Open)
                {
                    throw new AccountStatusIsNotOpenException();
                }

                // A Reminder passed in is treated as its own last reminder; any other entry uses
                // its LastReminder property.
                lastReminderFound = item as Reminder ?? item.LastReminder;

                if (lastReminderFound != null)
                {
                    if (!newEntriesDict.TryGetValue(lastReminderFound, out entriesList))
                    {
                        newEntriesDict.Add(lastReminderFound, entriesList = new List<IAccountEntry>(2));
                    }
                    if (!entriesList.Contains(item))
                    {
                        entriesList.Add(item);
                    }

                    foreach (ReminderItem reminderItem in lastReminderFound.Items)
                    {
                        if (!entriesList.Contains(reminderItem.AccountEntry) && reminderItem.AccountEntry.AccountStatus == AccountEntryStatus.Open)
                        {
                            entriesList.Add(reminderItem.AccountEntry);
                        }
                    }

                    // The previous reminder is added to the group when it is reached through one
                    // of its items; when the item is the reminder itself, it is already in the
                    // list from above.
                    if (!(item is Reminder) && !entriesList.Contains(lastReminderFound))
                    {
                        entriesList.Add(lastReminderFound);
                    }
                }
                else
                {
                    //has no reminder, could be a new foregone sales document
                    restList.Add(item);
                }
            }

            //fetch all entries with the negative moneys in between
            foreach (KeyValuePair<Reminder, List<IAccountEntry>> rc in newEntriesDict)
            {
                // Pulls every entry connected by transfers into each group, so payments already
                // set against a reminded entry are carried along.
                AddAnyAccountEntryTransfers(rc.Value);
            }

            List<Reminder> currSavedReminders = new List<Reminder>();
            List<IAccountEntry> currEntriesList;
            IAccountEntry restItem;
            Reminder savedReminder;

            foreach (KeyValuePair<Reminder, List<IAccountEntry>> p in newEntriesDict)
            {
                currEntriesList = p.Value;

                for (int i = 0; i < restList.Count; i++)
                {
                    restItem = restList[i];

                    // Negative rest items dated from the reminder's date up to the new reminder
                    // date join this group. They are removed from restList, so each credit joins
                    // only the first group in dictionary order that accepts it; i-- keeps the
                    // index on the element that moved into slot i.
                    if (restItem.AccountAmount < 0 && restItem.Date >= p.Key.Date && restItem.Date <= date /*stop adding items when later reminded, reminders are not allowed to overlap*/)
                    {
                        if (!currEntriesList.Contains(restItem))
                        {
                            currEntriesList.Add(restItem);
                        }

                        restList.RemoveAt(i--);
                    }
                }

                // Create.Reminder builds the reminder from the group; its Date is then set to the
                // requested date.
                savedReminder = Create.Reminder(customer, terms, currEntriesList);
                savedReminder.Date = date;
                currSavedReminders.Add(savedReminder);
            }

            //save rest items from customer
            AddAnyAccountEntryTransfers(restList);
            if (restList.Count > 0)
            {
                // The open-status check is off because the transfer partners added above may not
                // be open. A rest list that nets to zero or less, such as an invoice of 50 fully
                // offset by a payment of -50, gets no reminder.
                if (SumOfAccountEntries(restList, false, false) > 0)
                {
                    Reminder restReminder = Create.Reminder(customer, terms, restList);
                    restReminder.Date = date;
                    currSavedReminders.Add(restReminder);
                }
            }

            return currSavedReminders;
        }

        /// <summary>
        /// Expands the list in place to all entries reachable through transfers. Count is re-read
        /// on each iteration, so partners appended here are scanned too, and entries already
        /// present are not added twice. If A has a transfer with B and B has one with C, starting
        /// from [A] yields [A, B, C].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAnyAccountEntryTransfers(List<IAccountEntry> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                IAccountEntry entry = list[i];
                IAccountEntry entryTarget;
                foreach (AccountEntryTransfer transfer in entry.AccountEntryTransfers)
                {
                    entryTarget = (transfer.FromEntry == entry) ? transfer.ToEntry : transfer.FromEntry;

                    if (!list.Contains(entryTarget))
                    {
                        list.Add(entryTarget);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the names of the entries on the other side of each of this entry's transfers,
        /// comma separated and in transfer order; an entry without transfers gives an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetClosingEntriesNames(IAccountEntry accountEntry)
        {
            StringBuilder sb = new StringBuilder();

            foreach (AccountEntryTransfer transfer in accountEntry.AccountEntryTransfers)
            {
                if (transfer.FromEntry == accountEntry)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(transfer.ToEntry.Name);
                }

                if (transfer.ToEntry == accountEntry)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(transfer.FromEntry.Name);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Adds up RoundingAmount over the SalesDocument entries only; other entry types count as
        /// zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static decimal GetRoundingSum(IEnumerable<IAccountEntry> accountEntries)
        {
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
        /// Removes the transfers between this entry and its partners. Settling calls AddTransfer on
        /// both sides, so for each transfer found here, the partner's record with the same
        /// direction is collected as well, and both are removed below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DeleteAccountEntryTransfers(IAccountEntry accountEntry)
        {
            List<AccountEntryTransfer> data = new List<AccountEntryTransfer>();
            foreach (AccountEntryTransfer tran1 in accountEntry.AccountEntryTransfers)
            {
                if (tran1.FromEntry == accountEntry)
                {
                    foreach (AccountEntryTransfer tran2 in tran1.ToEntry.AccountEntryTransfers)
                    {
                        if (tran2.FromEntry == accountEntry)
                        {
                            data.Add(tran1);
                            data.Add(tran2);
                        }
                    }
                }
                if (tran1.ToEntry == accountEntry)
                {
                    foreach (AccountEntryTransfer tran2 in tran1.FromEntry.AccountEntryTransfers)
                    {
                        if (tran2.ToEntry == accountEntry)
                        {
                            data.Add(tran1);
                            data.Add(tran2);
                        }
                    }
                }
            }

            // Removal happens only after the enumeration above, so the transfer collections are
            // not changed while they are being walked.
            for (int i = 0; i < data.Count; i++)
            {
                IAccountEntry from = data[i].FromEntry, to = data[i].ToEntry;

                // After each removal, an endpoint left with a nonzero outstanding amount loses its
                // closing item; an endpoint still at exactly zero keeps it.
                data[i].Remove();

                // close out old closing items
                if (from.OutstandingAmount != 0)
                    from.SetClosingItem(null);

                if (to.OutstandingAmount != 0)
                    to.SetClosingItem(null);
            }
        }

        /// <summary>
        /// Computes the open remainder from AccountAmount: a transfer is subtracted when the entry
        /// is its FromEntry and added otherwise. For example, AccountAmount 100 with one incoming
        /// transfer of -100 gives 0, and AccountAmount -120 as FromEntry of that same transfer
        /// gives -20.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static decimal GetOutstandingAmount(IAccountEntry accountEntry)
        {
            decimal amount = accountEntry.AccountAmount;

            foreach (AccountEntryTransfer transfer in accountEntry.AccountEntryTransfers)
            {
                if (transfer.FromEntry == accountEntry)
                {
                    amount -= transfer.Amount;
                }
                else
                {
                    amount += transfer.Amount;
                }
            }

            return amount;
        }

        /// <summary>
        /// Replaces the document's registered deposits with the given vouchers; clearing first
        /// means a second call does not append to the first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AssignDraftDeposits(List<Voucher> deposits, Document invoice)
        {
            ClearDraftDeposits(invoice);

            foreach (Voucher registeredDeposit in deposits)
            {
                invoice.RegisteredDeposits.Add(registeredDeposit);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClearDraftDeposits(Document invoice)
        {
            invoice.RegisteredDeposits.Clear();
        }
    }
}
