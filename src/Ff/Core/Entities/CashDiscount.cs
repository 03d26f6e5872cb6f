/*
 * Records a cash discount granted on an invoice as a non-modifiable, already-sent account entry.
 * OnCreate spreads the gross discount over the invoice's VAT lines proportionally and stores one
 * CashDiscountItem per line with negated amounts. It then stores the negated net, VAT and gross
 * totals as turnover, and AccountAmount mirrors the gross. The VAT specification properties
 * rebuild per-line or per-group amounts from those items.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;

using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CashDiscount : SimpleAccountEntry, IAccountEntry, ITurnoverEntry
	{
		/// <summary>
		/// De oorspronkelijke factuur waarop dit cash discount voordeel 
		/// toegekend wordt.
		/// </summary>
		[BlockDeletion]
		public abstract Invoice Invoice { get; }

		public abstract DocumentStatus Status { get; }

		#region VatSpecification

		[BlockDeletion]
		public abstract VatZone VatZone { get; }

		public abstract VatMode VatMode { get; }

		[ContainedAttribute]
		[PairTo(typeof(CashDiscountItem), "Parent")]
		public abstract DataObjectCollection<CashDiscountItem> Items { get; }

		#endregion

		#region Turnover

		public abstract decimal TurnoverNet { get; }

		public abstract decimal TurnoverVat { get; }
		
		public abstract decimal TurnoverGross { get; }

		[NotPersistent]
		public virtual decimal TurnoverRoundingAmount
		{
			get { return 0; }
		}

		[NotPersistent]
		public virtual IList<VatSpecifiedAmount> VatSpecification
		{
			get
			{
				if (VatZone == null)
					throw new NoVatZoneDefinedException(this);

				// Yields one entry per item in item order. Items are not merged by VAT code here.
				List<VatSpecifiedAmount> result = new List<VatSpecifiedAmount>(Items.Count);
				foreach (CashDiscountItem item in Items)
				{
					result.Add(item.GetVatSpecifiedAmount(VatZone, Date));
				}

				return result;
			}
		}

		[NotPersistent]
		public virtual IDictionary<VatGroup, VatSpecifiedAmount> VatSpecificationPerVatGroup
		{
			get
			{
				if (VatZone == null)
					throw new NoVatZoneDefinedException(this);

				// Items are grouped by the VAT group their code maps to in the zone at the entry
				// date. Each group starts as an empty amount for the first item's code and
				// accumulates the rest with +=.
				Dictionary<VatGroup, VatSpecifiedAmount> result = new Dictionary<VatGroup, VatSpecifiedAmount>(2);
				foreach (CashDiscountItem item in Items)
				{
					VatGroup group = VatService.FindVatGroup(VatZone, item.VatCode, Date);
					if (!result.ContainsKey(group))
					{
						result.Add(group, new VatSpecifiedAmount(item.VatCode));
					}
					
					result[group] += item.GetVatSpecifiedAmount(VatZone, Date);
				}

				return result;
			}
		}

		#endregion

		#region Methods

		///<summary>
		///Called when created.
		/// </summary>
		protected virtual void OnCreate(Invoice invoice, decimal grossDiscount)
		{
			if (invoice == null)
				throw new ArgumentNullException("invoice");

			Customer customer = invoice.Customer;
			OnCreate_Common(customer, customer.CompanyProfile.CashDiscountNumberSeries);

			SetProtectedProperty("Status", DocumentStatus.Sent);	//non modifiable document
			SetProtectedProperty("Invoice", invoice);				//reference to invoice to which cash discount applies
			SetProtectedProperty("VatZone", invoice.VatZone);
			SetProtectedProperty("VatMode", invoice.VatMode);

			// The discount takes the invoice date, so VAT lookups by Date use the invoice's rates.
			Date = invoice.Date;

			decimal discountRemainder;
			decimal allocatedAmount = 0;

			if (invoice.VatMode == VatMode.NoVat)
			{
				// Without VAT no items are created: the whole rounded discount counts as net and
				// VAT stays 0.
				discountRemainder = Calc.RoundMoney(grossDiscount);
			}
			else
			{
				// Allocate discount amount to invoice items, also respecting different VAT percentages.
				decimal discountRatio = grossDiscount / invoice.GrossTotal;
				discountRemainder = 0;

				IList<VatSpecifiedAmount> vatSpecList = invoice.VatSpecification;
				for (int i = 0; i < vatSpecList.Count; i++)
				{
					// Fix any errors (especially in calculated VAT amounts) 
					// by including remainder in the last item.
					decimal discountNet, discountVat;
					// The last line absorbs rounding differences, so net plus VAT over all lines
					// equals grossDiscount exactly. Example: a discount of 4 on a gross total of
					// 200 gives a ratio of 0.02. A first line of net 100 and VAT 21 gets 2.00 and
					// 0.42, and the last line takes 4 - 2.00 - 0.42 = 1.58, split by its code's
					// GrossToVat. A single-line invoice goes entirely through this branch.
					if (i == vatSpecList.Count - 1)
					{
						VatCode vatCode = vatSpecList[i].VatCode;
						decimal amountToProcess = (grossDiscount - discountRemainder - allocatedAmount);
						discountVat = Calc.RoundMoney(vatCode.GrossToVat(amountToProcess));
						discountNet = Calc.RoundMoney(amountToProcess - discountVat);
					}
					else
					{
						discountNet = Calc.RoundMoney(vatSpecList[i].Net * discountRatio);
						discountVat = Calc.RoundMoney(vatSpecList[i].Vat * discountRatio);
					}

					Create.CashDiscountItem(this, vatSpecList[i].VatCode, -discountNet, -discountVat);
					
					// Despite its name, discountRemainder sums the net allocated so far and
					// allocatedAmount sums the VAT. The last-line formula relies on both.
					discountRemainder += discountNet;
					allocatedAmount += discountVat;
				}
			}
			
			SetProtectedProperty("TurnoverNet", -discountRemainder);
			SetProtectedProperty("TurnoverVat", -allocatedAmount);
			SetProtectedProperty("TurnoverGross", -discountRemainder - allocatedAmount);
			SetProtectedProperty("AccountAmount", TurnoverGross);
		}


		public override string Name
		{
			// Shows 0 as the invoice number when no invoice is linked.
			get { return string.Format(Strings.CashDiscountName, Number, Invoice != null ? Invoice.Number : 0); }
		}

		#endregion
	}
}
