using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents an item sold on a SALES order.
	/// </summary>
	public abstract class SalesOrderItem : SalesItem
	{
		/// <summary>
		/// Gets the quantity that was already invoiced.
		/// Read from <see cref="Entities.Item.RelatedItems">item relations</see>.
		/// </summary>
		/// <value></value>
		public abstract decimal QuantityInvoiced { get; }

		/// <summary>
		/// Gets the quantity that was already delivered.
		/// Read from <see cref="Entities.Item.RelatedItems">item relations</see>.
		/// </summary>
		/// <value></value>
		public abstract decimal QuantityDelivered { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is possibly required.
		/// </summary>
		/// <value>
		/// <c>true</c> if possibly required; otherwise, <c>false</c>.
		/// </value>
		public abstract bool PossiblyRequired { get; set; }

		#region Calculation related

		/// <summary>
		/// Calculates the total.
		/// </summary>
		/// <param name="conversionMode">The conversion mode.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override decimal CalculateTotal(VatComponent conversionMode)
		{
			// A possibly required line adds 0 to the total until the flag is cleared.
			if (PossiblyRequired)
			{
				return 0;
			}
			else
			{
				return base.CalculateTotal(conversionMode);
			}
		}
		#endregion

		/// <summary>
		/// Updates the outstanding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void UpdateOutstanding()
		{
			decimal toBeInvoiced = 0;
			decimal toBeDelivered = 0;
			// Rebuilds both totals from the related items on each call, so repeated calls do not
			// add up twice.
			foreach (Item ri in RelatedItems)
			{
				if (ri is InvoiceItem)
				{
					// Despite its name, this total is the quantity already invoiced, and it is
					// stored as QuantityInvoiced.
					toBeInvoiced += ri.Quantity;
				}
				else if (ri is DeliveryNoteItem)
				{
					toBeDelivered += ri.Quantity;
				}
			}
			// Both totals are set through the protected setter because the properties have no
			// public setter.
			SetProtectedProperty("QuantityInvoiced", toBeInvoiced);
			SetProtectedProperty("QuantityDelivered", toBeDelivered);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool IsFieldLocked(string name)
		{
			// The outstanding quantities stay writable when other fields are locked, so
			// UpdateOutstanding can still run.
			return base.IsFieldLocked(name) && name != "QuantityDelivered" && name != "QuantityInvoiced";
		}
	}
}
