/*
 * Pairs an account entry with a cash discount that is held both as a fraction and as a rounded
 * money amount. Setting either one recomputes the other from Entry.AccountAmount, and
 * DiscountPercent is the fraction times 100.
 */
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.Services
{
    public class DiscountSpecifiedAccountEntry
    {
        private decimal discount;
        private decimal discountAmount;

        public DiscountSpecifiedAccountEntry(IAccountEntry entry, decimal cashDiscount)
        {
            this.Entry = entry;
            // Entry must be assigned first, because the Discount setter reads Entry.AccountAmount.
            this.Discount = cashDiscount;
        }

        public IAccountEntry Entry { get; private set; }

        public string Name
        {
            get
            {
                return Entry.Name;
            }
        }

        public decimal TermsDiscountPercent
        {
            get
            {
                // The cast throws InvalidCastException when the entry is not an Invoice.
                return ((Invoice)Entry).PaymentTerms.CashDiscountPercent;
            }
        }
        public decimal Discount
        {
            get
            {
                return discount;
            }
            set
            {
                discount = value;
                // Example: with AccountAmount 250.00 and Discount 0.02, the amount is 5.00 after
                // Calc.RoundMoney.
                discountAmount = Calc.RoundMoney(Entry.AccountAmount * this.Discount);
            }
        }

        public decimal DiscountPercent
        {
            get
            {
                return Discount * 100m;
            }
            set
            {
                Discount = value / 100m;
            }
        }

        public decimal Amount
        {
            get
            {
                return Entry.AccountAmount;
            }
        }

        public decimal NetAmount
        {
            get
            {
                return Entry.AccountAmount - this.DiscountAmount;
            }
        }

        public decimal DiscountAmount
        {
            get
            {
                return discountAmount;
            }
            set
            {
                discountAmount = value;
                // The fraction is not rounded; 3.33 on 100.00 gives 0.0333. A zero AccountAmount
                // throws DivideByZeroException.
                discount = value / Entry.AccountAmount;
            }
        }
    }
}
