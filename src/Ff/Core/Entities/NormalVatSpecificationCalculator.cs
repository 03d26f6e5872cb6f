using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a normal <see cref="VatSpecificationCalculator"/>.
	/// </summary>
	internal class NormalVatSpecificationCalculator : VatSpecificationCalculator
	{
		#region Constants

		private static readonly VatSpecificationCalculator instance = new NormalVatSpecificationCalculator();

		#endregion

		#region Properties

		/// <summary>
		/// Gets the only instance of the <see cref="VatSpecificationCalculator"/> entity.
		/// </summary>
		/// <value>The instance.</value>
		[CoverMethod]
		public static VatSpecificationCalculator Instance { get { return instance; } }

		#endregion

		#region Public methods

		/// <summary>
		/// Adds an item to the amount.
		/// </summary>
		/// <param name="amount">The amount.</param>
		/// <param name="item">The item.</param>
		/// <param name="vatMode">The VAT specification mode.</param>
		[CoverMethod]
		public override void AddItem(VatSpecifiedAmount amount, SalesItem item, VatMode vatMode)
		{
			// In gross mode Net temporarily holds the gross sum; AddDiscountAndRound splits it
			// into net and VAT later.
			amount.Net += (vatMode == VatMode.Gross ? item.GrossTotal : item.NetTotal);
		}

		/// <summary>
		/// Adds the the discount and rounding.
		/// </summary>
		/// <param name="amount">The amount.</param>
		/// <param name="discount">The discount.</param>
		/// <param name="vatMode">The VAT specification mode.</param>
		[CoverMethod]
		public override void AddDiscountAndRound(VatSpecifiedAmount amount, decimal discount, VatMode vatMode)
		{
			if (vatMode == VatMode.Gross)
			{
				amount.Net = Calc.RoundMoney(amount.Net * (1M - discount));
				// Example with Rate 0.19 and 119.00 discounted gross: VAT is 19.00 and Net becomes
				// 100.00 after the subtraction.
				amount.Vat = Calc.RoundMoney((amount.Net / (1 + amount.VatCode.Rate)) * amount.VatCode.Rate);
				
				// Net must be reduced after VAT is derived from the gross, since VAT is computed
				// from the gross value still held in Net.
				amount.Net -= amount.Vat;
			}
			else
			{
				amount.Net = Calc.RoundMoney(amount.Net * (1M - discount));
				amount.Vat = Calc.RoundMoney(amount.Net * amount.VatCode.Rate);
			}
		}

		#endregion
	}
}
