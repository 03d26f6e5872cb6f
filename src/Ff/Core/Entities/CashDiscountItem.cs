/*
 * Holds one VAT line of a cash discount. Its parent, code and signed net and VAT amounts are fixed
 * at creation and exposed as a VatSpecifiedAmount.
 */
using System;

using Alrato.Data;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CashDiscountItem : EntityBase
	{
		public abstract CashDiscount Parent { get; }

		[BlockDeletion]
		public abstract VatCode VatCode { get; }

		public abstract decimal Net { get; }

		public abstract decimal Vat { get; }

		#region Methods

		/// <summary>
		/// Builds the amount from the stored Net and Vat under the item's own code. The zone must
		/// be non-null.
		/// </summary>
		public virtual VatSpecifiedAmount GetVatSpecifiedAmount(VatZone zone, DateTime date)
		{
			if (zone == null)
				throw new ArgumentNullException("zone");

			VatSpecifiedAmount result = new VatSpecifiedAmount(VatCode);
			result.Net = Net;
			result.Vat = Vat;

			return result;
		}

		protected virtual void OnCreate(CashDiscount parent, VatCode vatCode,
											decimal net, decimal vat)
		{
			// Parent and code are required; net and vat are stored as given, which is negative
			// when called from CashDiscount.
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (vatCode == null)
				throw new ArgumentNullException("vatCode");

			SetProtectedProperty("Parent", parent);
			SetProtectedProperty("VatCode", vatCode);
			SetProtectedProperty("Net", net);
			SetProtectedProperty("Vat", vat);
		}

		#endregion
	}
}
