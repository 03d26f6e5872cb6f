/*
 * Represents a customer payment as an account entry that also owns a receipt. OnCreate numbers the
 * payment from the company's payment series and stores the amount as given, with its account
 * effect negated. It then creates a PaymentReceipt that copies the customer details from the
 * payment.
 */
using System;
using System.Runtime.CompilerServices;
using DataObjects.NET.Attributes;
namespace Alrato.Ff.Core.Entities
{
    public abstract class Payment : SimpleAccountEntry
    {
        #region Generated Properties
        public abstract decimal Amount { get; }
        [Nullable]
        public abstract string Note { get; }
        public abstract PaymentReceipt PaymentReceipt { get; set; }
        #endregion

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null, empty or whitespace-only note leaves the base name unchanged; otherwise
                // the note is appended after "; ".
                if (string.IsNullOrEmpty(Note) || Note.Trim().Length == 0)
                    return base.Name;
                return base.Name + "; " + Note;
            }
        }

        [NotPersistent]
        public virtual Address Address
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Customer.DeliveryAddress; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { throw new NotImplementedException(); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Customer customer, DateTime date, decimal amount, string note)
        {
            OnCreate_Common(customer, customer.CompanyProfile.PaymentNumberSeries);
            Date = date;
            SetProtectedProperty("Amount", amount);
            // The account effect is the negated amount: a payment of 100 gives AccountAmount -100.
            SetProtectedProperty("AccountAmount", -amount);
            SetProtectedProperty("Note", note);

            PaymentReceipt = Create.PaymentReceipt(this);
            PaymentReceipt.Customer = Customer;
            PaymentReceipt.CustomerName = CustomerName;
        }
    }
}
