/*
 * Pairs an account entry with a cash discount held as a fraction and keeps a rounded discount
 * amount in step with it. Setting the fraction, the percent or the amount recomputes the other
 * side from the entry's AccountAmount.
 */
namespace Alrato.Ff.Core.Services {
	public class DiscountSpecifiedAccountEntry {

		private decimal discount;
		private decimal discountAmount;

		public DiscountSpecifiedAccountEntry(Alrato.Ff.Core.Entities.IAccountEntry entry, decimal cashDiscount) {
			this.Entry = entry;
			// Entry must be set first, because the Discount setter reads Entry.AccountAmount.
			Discount = cashDiscount;
		}

		private Alrato.Ff.Core.Entities.IAccountEntry entry;
		public Alrato.Ff.Core.Entities.IAccountEntry Entry {
			get {
				return entry;
			}
			private  set {
				entry = value;
			}
		}

		public string Name {
			get {
				return Entry.Name;
			}
		}

		public decimal TermsDiscountPercent {
			get {
				// Requires the entry to be an Invoice; any other IAccountEntry throws
				// InvalidCastException here.
				return ((Alrato.Ff.Core.Entities.Invoice) Entry).PaymentTerms.CashDiscountPercent;
			}
		}
		public decimal Discount {
			get {
				return this.discount;
			}
			set {
				this.discount = value;
				// Example: AccountAmount 250 and Discount 0.02 give 5 before Calc.RoundMoney;
				// NetAmount then subtracts this stored, rounded value.
				this.discountAmount = Alrato.Ff.Core.Services.Calc.RoundMoney(this.Entry.AccountAmount * this.Discount);
			}
		}

		public decimal DiscountPercent {
			get {
				return this.Discount * 100m; 
			}
			set {
				this.Discount = value / 100m;
			}
		}

		public decimal Amount {
			get {
				return this.Entry.AccountAmount;
			}
		}

		public decimal NetAmount {
			get {
				return this.Entry.AccountAmount - this.DiscountAmount;
			}
		}

		public decimal DiscountAmount {
			get {
				return this.discountAmount;
			}
			set {
				this.discountAmount = value;
				// The reverse of the Discount setter, with no rounding; a zero AccountAmount makes
				// the decimal division throw DivideByZeroException.
				this.discount = value / this.Entry.AccountAmount;
			}
		}
	}
}
