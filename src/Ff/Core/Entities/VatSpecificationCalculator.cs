using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents an abstract <see cref="VatSpecificationCalculator"/> entity. This class must be inherited.
	/// </summary>
	internal abstract class VatSpecificationCalculator
	{
		#region Public methods

		/// <summary>
		/// Adds an item to the amount.
		/// </summary>
		/// <param name="amount">The amount.</param>
		/// <param name="item">The item.</param>
		/// <param name="vatMode">The VAT mode.</param>
		public abstract void AddItem(VatSpecifiedAmount amount, SalesItem item, VatMode vatMode);

		/// <summary>
		/// Adds the the discount and rounding.
		/// </summary>
		/// <param name="amount">The amount.</param>
		/// <param name="discount">The discount.</param>
		/// <param name="vatMode">The VAT mode.</param>
		public abstract void AddDiscountAndRound(VatSpecifiedAmount amount, decimal discount, VatMode vatMode);

		#endregion
	}
}
