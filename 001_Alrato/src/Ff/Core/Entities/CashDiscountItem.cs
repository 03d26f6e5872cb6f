using System;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Class <c>CashDiscountItem</c> describes the items of the table of cash discount
	/// </summary>
	public abstract class CashDiscountItem : EntityBase
	{
		#region Properties

		/// <summary>
		/// Gets the Cash discount this item is contained in.
		/// </summary>
		/// <value>The cash discount.</value>
		public abstract CashDiscount Parent { get; }

		/// <summary>
		/// Gets the VAT code.
		/// </summary>
		/// <value>The VAT code.</value>
		[BlockDeletion()]
		public abstract VatCode VatCode { get; }

		/// <summary>
		/// Gets the net amount.
		/// </summary>
		/// <value>The net amount.</value>
		public abstract decimal Net { get; }
		
		/// <summary>
		/// Gets the VAT amount.
		/// </summary>
		/// <value>The VAT amount.</value>
		public abstract decimal Vat { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Gets the item's VAT specification, based on the specified vat zone and date.
		/// </summary>
		/// <param name="zone">The vat zone.</param>
		/// <param name="date">The date.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>zone</c> is null.</exception>
		public virtual VatSpecifiedAmount GetVatSpecifiedAmount(VatZone zone, DateTime date)
		{
			// The zone is not used for the amounts; it is still required so that callers always
			// pass a valid zone.
			if (zone == null)
			{
				throw new ArgumentNullException("zone");
			}
			
			// Amounts are returned as stored, already negative from CashDiscount creation.
			return new VatSpecifiedAmount(VatCode)
				{
					Net = Net,
					Vat = Vat
				};
		}

		/// <summary>
		/// Called when creating.
		/// </summary>
		/// <param name="parent">The cash discount.</param>
		/// <param name="vatCode">The VAT code.</param>
		/// <param name="net">The net amount.</param>
		/// <param name="vat">The VAT amount.</param>
		/// <exception cref="ArgumentNullException"></exception>
		protected virtual void OnCreate(CashDiscount parent, VatCode vatCode, decimal net, decimal vat)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			if (vatCode == null)
			{
				throw new ArgumentNullException("vatCode");
			}
			
			// Net and Vat are stored unchanged; the sign is decided by the caller.
			SetProtectedProperty("Parent", parent);
			SetProtectedProperty("VatCode", vatCode);
			SetProtectedProperty("Net", net);
			SetProtectedProperty("Vat", vat);
		}

		#endregion
	}
}
