using DataObjects.NET.Modelling;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// An item of a <see cref="SalesOrder"/> that processed together with sales chain.
	/// </summary>
	public abstract class SalesOrderItem : SalesItem
	{

		/// <summary>
		/// Gets a quantity that processed by <see cref="Invoice"/>.
		/// </summary>
		public abstract decimal QuantityInvoiced
		{
			get;
		}

		/// <summary>
		/// Gets a quantity that processed by <see cref="DeliveryNote"/>.
		/// </summary>
		public abstract decimal QuantityDelivered
		{
			get;
		}

		/// <summary>
		/// When true the item is not calculated in the total. "Possibly" means that the item needs to be confirmed/ordered in a separate legal document.  
		/// </summary>
		public abstract bool PossiblyRequired
		{
			get;
			set;
		}
		/// <summary>
		/// Items marked PossiblyRequired contribute zero to the document total whatever their price
		/// and quantity.
		/// </summary>
		protected override decimal CalculateTotal(VatComponent conversionMode)
			{
				return PossiblyRequired ? (decimal)0 : base.CalculateTotal(conversionMode);
			}

		/// <summary>
		/// Updates outstanding counters from related items such as invoice or delivery note items.
		/// </summary>
		public virtual void UpdateOutstanding()
		{
			// Counters are rebuilt from scratch on every call, summing all related invoice and
			// delivery note items; other related item types are ignored. Calling it twice gives
			// the same result.
			decimal quantityInvoiced = 0;
			decimal quantityDelivered = 0;
			foreach (Item item in RelatedItems) {
				if (item is InvoiceItem) {
					quantityInvoiced += item.Quantity;
				} else if (item is DeliveryNoteItem) {
					quantityDelivered += item.Quantity;
				}
			}
			SetProtectedProperty("QuantityInvoiced", quantityInvoiced);
			SetProtectedProperty("QuantityDelivered", quantityDelivered);
		}

		#region Callbacks

		/// <summary>
		/// The outstanding counters stay writable even when the item is otherwise locked, so
		/// UpdateOutstanding can still run on a processed order.
		/// </summary>
		protected override bool IsFieldLocked(string name)
		{
			return base.IsFieldLocked (name) && name != "QuantityDelivered" && name != "QuantityInvoiced";
		}

		#endregion
	}
}
