using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a deprecated <see cref="VatSpecificationCalculator"/>.
	/// </summary>
	internal class DeprecatedSpecificationCalculator: VatSpecificationCalculator
	{
		#region Constants

		private static readonly VatSpecificationCalculator instance = new DeprecatedSpecificationCalculator();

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
			// Adds the item totals as they are, ignoring vatMode.
			amount.Net += item.NetTotal;
			amount.Vat += item.VatTotal;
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
			// Net and VAT are discounted and rounded separately, so their sum can differ from the
			// rounded discounted gross by a cent.
			amount.Net = Calc.RoundMoney(amount.Net * (1M - discount));
			amount.Vat = Calc.RoundMoney(amount.Vat * (1M - discount));
		}

		#endregion
	}
}
