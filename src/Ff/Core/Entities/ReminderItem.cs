using System;
using System.Linq;
using System.Runtime.CompilerServices;

using DataObjects.NET;

using Alrato.Common;
using Alrato.Common.Exceptions;
using Alrato.Data.Services;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities {
    /// <summary>
    /// Provides a <see cref="ReminderItem"/> through which it's possible to
    /// specify all the information of an <see cref="IAccountEntry">account entry</see>
    /// that is included in the <see cref="Reminder"/>.
    /// </summary>
    public abstract class ReminderItem : EntityBase {

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate() {
            // The parameterless creation path always throws; an item must be created with its
            // reminder and account entry so the amounts can be calculated.
            throw
                new UseOfInvalidConstructorException(Type.SourceType);
        } // OnCreate()
        #endregion

        #region OnCreate
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Reminder reminder, IAccountEntry accountEntry) {
            // Both arguments are stored and used by Calculate straight away, so a null would fail
            // later with a less clear error.
            if (reminder == null) {
                throw new ArgumentNullException("reminder");
            } // if

            if (accountEntry == null) {
                throw new ArgumentNullException("accountEntry");
            } // if

            SetProtectedProperty("Reminder", reminder);
            SetProtectedProperty("AccountEntry", accountEntry);

            // Interest starts on the entry date; for an invoice it is pushed back by the credit
            // days, e.g. dated 1 March with 30 days credit gives 31 March.
            FirstInterestDay = accountEntry.Date;

            if (accountEntry is Invoice) {
                FirstInterestDay = FirstInterestDay.AddDays(((Invoice) accountEntry).PaymentTerms.DaysCredit);
            } // if

            // Calculate runs here explicitly because OnPropertyChanged skips it while IsCreating
            // is true.
            Calculate();
            
            // Fix per provocare la riportata della ricerca in eventuale lista
            Session.GetService<EventService>().ChangedEvent((DataObject) accountEntry);


        } // OnCreate()

        #endregion

        #region Properties

        /// <summary>
        /// <see cref="Reminder">Reminder</see> of which the 
        /// <see cref="ReminderItem"/> is part.
        /// </summary>
        public abstract Reminder Reminder { get; }

        /// <summary>
        /// <see cref="IAccountEntry">Account entry</see> of this 
        /// <see cref="ReminderItem"/>.
        /// </summary>
        [BlockDeletion]
        public abstract IAccountEntry AccountEntry { get; }

        /// <summary>
        /// The first day on which interest will be calculated.
        /// </summary>
        public abstract DateTime FirstInterestDay { get; set; }

        /// <summary>
        /// Number of days interest will be calculcated with.
        /// </summary>
        public abstract int InterestDays { get; }

        /// <summary>
        /// Claim amount du (not including fee and interest).
        /// </summary>
        public abstract decimal Claim { get; }

        /// <summary>
        /// Amount of the fee du.
        /// </summary>
        public abstract decimal Fee { get; }

        /// <summary>
        /// Amount of the interest du.
        /// </summary>
        public abstract decimal Interest { get; }

        /// <summary>
        /// Total amount du (including fee and interest).
        /// </summary>
        public abstract decimal Total { get; }

        #endregion

        #region OnPropertyChanged
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(
            string name, Culture culture, object value) {

            // Changing the first interest day after creation recalculates days, interest and
            // total; during creation the explicit Calculate call covers it.
            if (name == "FirstInterestDay" && !IsCreating) {
                Calculate();
            } // if

            base.OnPropertyChanged(name, culture, value);
        } // OnPropertyChanged()
        #endregion

        #region Calculate
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void Calculate() {
            // Stays zero unless a branch below adds to it, and is stored as Interest before Total
            // is summed.
            decimal interest = 0;

            // indien het transfers van een herinnering betreft
            if (AccountEntry is Reminder) {

                // An earlier reminder carries only its own fee; with Claim and InterestDays both
                // zero the interest below always comes out as zero.
                SetProtectedProperty("Claim", 0m);
                SetProtectedProperty("Fee", ((Reminder) AccountEntry).Terms.Fee);
                SetProtectedProperty("InterestDays", 0);

                // Uses a 360-day year: interest is claim times rate times days/360, rounded by
                // Calc.RoundMoney.
                interest = Calc.RoundMoney(
                                Claim * (Reminder.Terms.InterestRate) *
                                (InterestDays / 360m));

            } else if (AccountEntry is Payment) {
                // A payment brings no fee; its claim and interest come only from transfers to
                // entries that are also on this reminder.
                SetProtectedProperty("Fee", 0m);

                decimal claim = 0, bedrag;
                int dagen;
                DateTime baseDay;
                bool found;

                foreach (AccountEntryTransfer aet in AccountEntry.AccountEntryTransfers) {
                    // A transfer links two entries; take the side that is not this payment.
                    IAccountEntry ae = (aet.ToEntry == AccountEntry)
                                           ? aet.FromEntry
                                           : aet.ToEntry;

                    // zoek het transferobject
                    found = false;
                    // Only entries already listed on the reminder count; transfers to anything
                    // else are ignored.
                    foreach (IAccountEntry item in Reminder.AccountEntries) {
                        found = item == ae;
                        if (found) break;
                    }

                    // per gevonden  transfer
                    if (found) {

                        Invoice inv = ae as Invoice;
                        Reminder rem = ae as Reminder;

                        if (inv != null) {
                            // Interest on an invoice runs from its due date, on a reminder from
                            // its own date.
                            baseDay = inv.Date.AddDays(inv.PaymentTerms.DaysCredit);
                        } else if (rem != null) {
                            baseDay = rem.Date;
                        } else {
                            // Voor dit document (type) alleen intresthet bedrag wat 
                            // in de veldwaarden staat. Geen aanvullende (rente) transfers.
                            continue;
                        } // if

                        // If the payment came after that base day, interest runs from the payment
                        // date instead.
                        if (AccountEntry.Date.Date > baseDay) {
                            baseDay = AccountEntry.Date.Date;

                        }


                        // aantal dagen intrestberekening
                        dagen =
                            Math.Max(0, (Reminder.Date.Date.Subtract(baseDay)).Days);


                        // erbij optellen
                        interest +=
                            Calc.RoundMoney(aet.Amount * (Reminder.Terms.InterestRate) *
                                            ((decimal) dagen / 360));

                        // uitstaand openen factuur bedrag
                        // bijbehorende factuur bedrag vaststellen
                        claim += aet.Amount;

                    } // if

                }
                // InterestDays is not set in this branch and keeps whatever value it already had.
                SetProtectedProperty("Claim", claim);

            } else {
                // Any other entry, such as an invoice, claims its full account amount with
                // interest counted from FirstInterestDay to the reminder date, clamped at zero
                // days.
                SetProtectedProperty("Claim", AccountEntry.AccountAmount);
                SetProtectedProperty("Fee", 0m);
                SetProtectedProperty("InterestDays", Math.Max(0, (Reminder.Date.Date
                                                                   .Subtract(FirstInterestDay)).Days));

                interest = Calc.RoundMoney(
                                Claim*(Reminder.Terms.InterestRate)*
                                (InterestDays/360m));
                
            } // if
            
            // Interest must be stored first because Total reads the Interest property, not the
            // local value.
            SetProtectedProperty("Interest", interest);
            SetProtectedProperty("Total", Claim + Fee + Interest);

        } // Calculate()
        #endregion
    
    } // ReminderItem{}

} // namespace Alrato.Ff.Core.Entities{}
