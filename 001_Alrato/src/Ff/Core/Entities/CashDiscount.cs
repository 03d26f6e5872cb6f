using System;
using System.Collections.Generic;
using System.Linq;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Class <c>CashDiscount</c> describes a cash discount granted on an invoice, split over the invoice's VAT codes.
	/// </summary>
	public abstract class CashDiscount : SimpleAccountEntry, ITurnoverEntry
	{
		#region Properties

		/// <summary>
		/// Gets the invoice the discount is granted on.
		/// </summary>
		/// <value>The invoice.</value>
		[BlockDeletion()]
		public abstract Invoice Invoice { get; }

		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <value>The status.</value>
		public abstract DocumentStatus Status { get; }

		/// <summary>
		/// Gets the VAT zone.
		/// </summary>
		/// <value>The VAT zone.</value>
		[BlockDeletion()]
		public abstract VatZone VatZone { get; }

		/// <summary>
		/// Gets the VAT mode.
		/// </summary>
		/// <value>The VAT mode.</value>
		public abstract VatMode VatMode { get; }

		/// <summary>
		/// Gets the turnover's net amount.
		/// </summary>
		/// <value>The turnover's net amount.</value>
		public abstract decimal TurnoverNet { get; }

		/// <summary>
		/// Gets the turnover's VAT amount.
		/// </summary>
		/// <value>The turnover's VAT amount.</value>
		public abstract decimal TurnoverVat { get; }

		/// <summary>
		/// Gets the turnover's gross amount.
		/// </summary>
		/// <value>The turnover's gross amount.</value>
		public abstract decimal TurnoverGross { get; }

		/// <summary>
		/// Gets the turnover rounding amount.
		/// </summary>
		/// <value>The turnover rounding amount.</value>
		[NotPersistent()]
		public virtual decimal TurnoverRoundingAmount
		{
			get
			{
				// Cash discount amounts are rounded per line, so there is never a separate
				// rounding amount.
				return 0;
			}
		}

		/// <summary>
		/// Gets the items of discount
		/// </summary>
		[Contained()]
		[PairTo(typeof(CashDiscountItem), "Parent")]
		public abstract DataObjectCollection<CashDiscountItem> Items { get; }

		/// <summary>
		/// Gets the cash discount's VAT specification.
		/// </summary>
		/// <value>The VAT specification.</value>
		[NotPersistent()]
		public virtual IList<VatSpecifiedAmount> VatSpecification
		{
			get
			{
				if (VatZone == null)
				{
					// VAT specifications need the zone to be resolved, so a discount without one
					// cannot report VAT.
					throw new NoVatZoneDefinedException(this);
				}
				
				List<VatSpecifiedAmount> vatSpecification = new List<VatSpecifiedAmount>(Items.Count);
				foreach (CashDiscountItem item in Items)
				{
					vatSpecification.Add(item.GetVatSpecifiedAmount(VatZone, Date));
				}
				return vatSpecification;
			}
		}

		/// <summary>
		/// Gets the cash discount's VAT specification per VAT group.
		/// </summary>
		/// <value>The VAT specification per VAT group.</value>
		[NotPersistent()]
		public virtual IDictionary<VatGroup, VatSpecifiedAmount> VatSpecificationPerVatGroup
		{
			get
			{
				if (VatZone == null)
				{
					throw new NoVatZoneDefinedException(this);
				}
				
				// Items that share a VAT group are summed into one entry; the VatCode kept for the
				// group is the first item's code.
				Dictionary<VatGroup, VatSpecifiedAmount> vatSpecification = new Dictionary<VatGroup, VatSpecifiedAmount>(2);
				VatGroup vatGroup;
				foreach (CashDiscountItem item in Items)
				{
					vatGroup = VatService.FindVatGroup(VatZone, item.VatCode, Date);
					if (!vatSpecification.ContainsKey(vatGroup))
					{
						vatSpecification.Add(vatGroup, new VatSpecifiedAmount(item.VatCode));
					}
					
					vatSpecification[vatGroup] = vatSpecification[vatGroup] + item.GetVatSpecifiedAmount(VatZone, Date);
				}
				
				return vatSpecification;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called on create.
		/// </summary>
		/// <param name="invoice">The invoice.</param>
		/// <param name="grossDiscount">The gross discount.</param>
		/// <exception cref="ArgumentNullException"></exception>
		protected virtual void OnCreate(Invoice invoice, decimal grossDiscount)
		{
			if (invoice == null)
			{
				throw new ArgumentNullException("invoice");
			}
			Customer customer = invoice.Customer;
			OnCreate_Common(customer, customer.CompanyProfile.CashDiscountNumberSeries);
			SetProtectedProperty("Status", DocumentStatus.Sent);
			SetProtectedProperty("Invoice", invoice);
			SetProtectedProperty("VatZone", invoice.VatZone);
			SetProtectedProperty("VatMode", invoice.VatMode);
			Date = invoice.Date;
			decimal totalNet;
			decimal totalVat = 0;
			// Without VAT the whole gross discount becomes net, and no items are created.
			if (invoice.VatMode == VatMode.NoVat)
			{
				// No VAT charged.
				totalNet = Calc.RoundMoney(grossDiscount);
			}
			else
			{
				// Invoice.GrossTotal must not be zero. Example: a discount of 10 on a gross total
				// of 200 gives a proportion of 0.05.
				decimal proportion = grossDiscount / invoice.GrossTotal;
				totalNet = 0;
				IList<VatSpecifiedAmount> discountVatSpecification = invoice.VatSpecification;
				for (int i = 0; i < discountVatSpecification.Count; i++)
				{
					decimal net, vat;
					// The last VAT line takes whatever is left of the discount, so rounding on the
					// earlier lines never makes the totals differ from grossDiscount. Example:
					// with a 10.00 discount and earlier lines of 4.20 net and 0.80 VAT, the rest
					// is 5.00, which is then split by the last code's rate.
					if (i == discountVatSpecification.Count - 1)
					{
						VatCode vatCode = discountVatSpecification[i].VatCode;
						decimal restAmount = grossDiscount - totalNet - totalVat;
						vat = Calc.RoundMoney(vatCode.GrossToVat(restAmount));
						net = Calc.RoundMoney(restAmount - vat);
					}
					else
					{
						net = Calc.RoundMoney(discountVatSpecification[i].Net * proportion);
						vat = Calc.RoundMoney(discountVatSpecification[i].Vat * proportion);
					}
					
					// Items are stored negative because the discount reduces what the customer
					// owes.
					Create.CashDiscountItem(this, discountVatSpecification[i].VatCode, -net, -vat);
					totalNet += net;
					totalVat += vat;
				}
			}
			
			// Turnover amounts are negative, and the gross value is the sum of the rounded parts,
			// so it equals the rounded discount.
			SetProtectedProperty("TurnoverNet", -totalNet);
			SetProtectedProperty("TurnoverVat", -totalVat);
			SetProtectedProperty("TurnoverGross", -totalNet - totalVat);
			SetProtectedProperty("AccountAmount", TurnoverGross);
		}

		/// <summary>
		/// Gets the cash discount's descriptive name.
		/// </summary>
		/// <value>The cash discount's descriptive name.</value>
		public override string Name
		{
			// Shows 0 for the invoice number when no invoice is set.
			get { return String.Format(Alrato.Ff.Localization.Strings.CashDiscountName, Number, Invoice == null ? 0 : Invoice.Number); }
		}

		#endregion
	}
}
