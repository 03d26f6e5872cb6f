/*
 * A customer payment recorded as an account entry. On creation it gets a number from the company's
 * payment number series, stores its account amount with the opposite sign, and creates a linked
 * payment receipt. Its display name can include a note, and its address comes from the customer's
 * delivery address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
    public abstract class Payment 
        : SimpleAccountEntry
    {
        public abstract decimal Amount { get; }


        [Nullable]
        public abstract string Note { get; }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // A note that is null, empty or only whitespace leaves the base name unchanged.
                // Otherwise it is appended, as in "base; note".
                if (string.IsNullOrEmpty(Note) || Note.Trim().Length == 0)
                    return base.Name;
                else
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
        public abstract PaymentReceipt PaymentReceipt { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Customer customer, DateTime date, decimal amount, string note)
        {
            base.OnCreate_Common(customer, customer.CompanyProfile.PaymentNumberSeries);

            this.Date = date;
            SetProtectedProperty("Amount", amount);
            // The account amount is the negated payment amount. A payment of 100 is stored with
            // AccountAmount -100.
            SetProtectedProperty("AccountAmount", -amount);
            SetProtectedProperty("Note", note);

            // The receipt is created after the base setup, so the Customer and CustomerName copied
            // from this payment are already set.
            this.PaymentReceipt = Create.PaymentReceipt(this);
            this.PaymentReceipt.Customer = this.Customer;
            this.PaymentReceipt.CustomerName = this.CustomerName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Payment() { }


    }
}
