/*
 * Keeps a sales document's totals, VAT breakdowns and customer-derived settings consistent with
 * its items. When a relevant property changes, OnPropertyChanged refreshes item VAT codes or
 * resolves the VAT zone and then calls Calculate. Calculate sums the item totals, takes net and
 * VAT from the VatSpecification breakdown, and stores the results as protected properties. The
 * three VAT breakdowns are built lazily from the items and cached against VersionID, and Calculate
 * clears them so that the next read rebuilds them. OnSetProperty checks incoming values first; the
 * discount must be a fraction, and the terms and address must be snapshots.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents sales document (order, credit invoice, invoice).
	/// </summary>
	/// <remarks>Inherits from <see cref="ItemsDocument"/> class.</remarks>
	[Abstract]
	public abstract partial class SalesDocument : ItemsDocument
	{
		#region Storages

		/// <summary>
		/// VersionID at which the cache below was built; a different current VersionID makes the
		/// getter rebuild it.
		/// </summary>
		private int vatSpecificationCacheVersiondId;
		private List<VatSpecifiedAmount> vatSpecificationCache;

		private int vatSpecificationPerSalesAccountCacheVersiondId;
		private Dictionary<string, VatSpecifiedAmount> vatSpecificationPerSalesAccountCache;

		private int vatSpecificationPerVatGroupCacheVersiondId;
		private Dictionary<VatGroup, VatSpecifiedAmount> vatSpecificationPerVatGroupCache;

		/// <summary>
		/// Set while item VAT codes are being refreshed so that Calculate returns at once instead
		/// of running once per item.
		/// </summary>
		private bool suspendCalculation;

		#endregion

		#region Properties

		/// <summary>
		/// Net total before discount.
		/// </summary>
		public abstract decimal NetTotalBeforeDiscount { get; }

		/// <summary>
		/// Net total minus total discount for document.
		/// </summary>
		public abstract decimal NetTotal { get; }

		/// <summary>
		/// VAT total (calculated on net total).
		/// </summary>
		public abstract decimal VatTotal { get; }

		/// <summary>
		/// Gross total before discount.
		/// </summary>
		public abstract decimal GrossTotalBeforeDiscount { get; }

		/// <summary>
		/// Gross total minus total discount for document.
		/// </summary>
		public abstract decimal GrossTotal { get; }

		/// <summary>
		/// Rounding mode.
		/// </summary>
		public abstract RoundingMode RoundingMode { get; set; }

		/// <summary>
		/// Total with rounding.
		/// </summary>
		public abstract decimal RoundedTotal { get; }

		/// <summary>
		/// Represents rounding diefference.
		/// </summary>
		public abstract decimal RoundingAmount { get; }

		/// <summary>
		/// Discount percentage.
		/// </summary>
		public abstract decimal Discount { get; set; }

		/// <summary>
		/// <see cref="VatGroup"/> if all items on the document have the same.
		/// </summary>
		[BlockDeletion]
		public abstract VatGroup DistinctVatGroup { get; }

		/// <summary>
		/// VAT zone for the document.
		/// </summary>
		/// <remarks>This is usually copied from the customer and shoud not be modified unless you know what you are doing.</remarks>
		[BlockDeletion]
		public abstract VatZone VatZone { get; set; }

		/// <summary>
		/// Document currency.
		/// </summary>
		/// <remarks>This is usually copied from the customer aswell.</remarks>
		[Nullable(false), BlockDeletion]
		public abstract Currency Currency { get; set; }

		/// <summary>
		/// VAT mode.
		/// </summary>
		public abstract VatMode VatMode { get; set; }

		/// <summary>
		/// Gets all VAT specifications on the document.
		/// </summary>
		[NotPersistent]
		public virtual IList<VatSpecifiedAmount> VatSpecification
		{
			get
			{
				// A rebuild happens when Calculate has cleared the cache or when the document's
				// VersionID has moved on since the last build.
				if (vatSpecificationCache == null || vatSpecificationCacheVersiondId != VersionID)
				{
					var map = new Dictionary<long, VatSpecifiedAmount>( 2 );

					// With NoVat the map stays empty, so an empty list is cached and returned.
					switch (VatMode)
					{
						case VatMode.NoVat:
							break;

						default:
							Items.Preload();
							// The deprecated calculator is chosen only when the
							// RoundVatOnEachSalesItem option flag is set; otherwise the normal one
							// is used.
							VatSpecificationCalculator calculator = (Options & VoucherOptions.RoundVatOnEachSalesItem) == 0
							                                        	? (VatSpecificationCalculator) NormalVatSpecificationCalculator.Instance
							                                        	: DeprecatedSpecificationCalculator.Instance;

							foreach (SalesItem salesItem in Items)
							{
								// Items are grouped by VAT code ID, so items sharing a code add
								// into one VatSpecifiedAmount.
								long id = salesItem.VatCode.ID;
								VatSpecifiedAmount item;
								if (!map.TryGetValue(id, out item))
									map.Add(id, item = new VatSpecifiedAmount(salesItem.VatCode));

								calculator.AddItem(item, salesItem, VatMode);
							}

							// The document discount is applied and rounded only after every item
							// has been added to its group.
							decimal discount = Discount;
							foreach (var value in map.Values)
								calculator.AddDiscountAndRound(value, discount, VatMode);
							break;
					}

					vatSpecificationCacheVersiondId = VersionID;
					// A new list is built from the map values, so callers get a list rather than
					// the map.
					vatSpecificationCache = new List<VatSpecifiedAmount>(map.Values);
				}
				return vatSpecificationCache;
			}
		}

		/// <summary>
		/// Gets all VAT specifications on the document. A VAT specification is created for each sales account.
		/// </summary>
		[NotPersistent]
		public virtual IDictionary<string, VatSpecifiedAmount> VatSpecificationPerSalesAccount
		{
			get
			{
				if (vatSpecificationPerSalesAccountCache == null || vatSpecificationPerSalesAccountCacheVersiondId != VersionID)
				{
					var map = new Dictionary<string, VatSpecifiedAmount>(2);

					switch(VatMode)
					{
						case VatMode.NoVat:
							break;

						default:
							Items.Preload();
							VatSpecificationCalculator calculator = (Options & VoucherOptions.RoundVatOnEachSalesItem) == 0
							                                        	? (VatSpecificationCalculator) NormalVatSpecificationCalculator.Instance
							                                        	: DeprecatedSpecificationCalculator.Instance;

							foreach (SalesItem salesItem in Items)
							{
								string salesAccount = string.Empty;

								// The first reference for the item's VAT group that is active at
								// the document Date supplies the account; an item with no such
								// reference, or with a null account, goes under the empty-string
								// key.
								foreach (var reference in salesItem.VatCode.References)
									if (reference.Group.ID == salesItem.VatGroupId && reference.IsActiveAt(Date))
									{
										salesAccount = reference.SalesAccount ?? string.Empty;
										break;
									}

								VatSpecifiedAmount item;
								if (!map.TryGetValue(salesAccount, out item))
									map.Add(salesAccount, item = new VatSpecifiedAmount(salesItem.VatCode));
     		
								calculator.AddItem(item, salesItem, VatMode);
							}

							decimal discount = Discount;
							foreach (VatSpecifiedAmount value in map.Values)
								calculator.AddDiscountAndRound(value, discount, VatMode);

							break;
					}

					vatSpecificationPerSalesAccountCacheVersiondId = VersionID;
					// The map itself is cached and returned, so callers share the cached
					// dictionary.
					vatSpecificationPerSalesAccountCache = map;
				}
				return vatSpecificationPerSalesAccountCache;
			}
		}

		/// <summary>
		/// Gets all VAT specifications on the document. A VAT specification is created for each VAT group.
		/// </summary>
		[NotPersistent]
		public virtual IDictionary<VatGroup, VatSpecifiedAmount> VatSpecificationPerVatGroup
		{
			get
			{
				if (vatSpecificationPerVatGroupCache == null || vatSpecificationPerVatGroupCacheVersiondId != VersionID)
				{
					var map = new Dictionary<VatGroup, VatSpecifiedAmount>( 2 );

					switch (VatMode)
					{
						case VatMode.NoVat:
							break;

						default:
							Items.Preload();
							VatSpecificationCalculator calculator = (Options & VoucherOptions.RoundVatOnEachSalesItem) == 0
							                                        	? (VatSpecificationCalculator) NormalVatSpecificationCalculator.Instance
							                                        	: DeprecatedSpecificationCalculator.Instance;

							foreach (SalesItem salesItem in Items)
							{
								VatSpecifiedAmount item;
								if (!map.TryGetValue(salesItem.VatGroup, out item))
									map.Add(salesItem.VatGroup, item = new VatSpecifiedAmount(salesItem.VatCode));

								calculator.AddItem(item, salesItem, VatMode);
							}

							decimal discount = Discount;
							foreach (VatSpecifiedAmount value in map.Values)
								calculator.AddDiscountAndRound(value, discount, VatMode);

							break;
					}

					vatSpecificationPerVatGroupCacheVersiondId = VersionID;
					vatSpecificationPerVatGroupCache = map;
				}
				return vatSpecificationPerVatGroupCache;
			}
		}

		/// <summary>
		/// Default price list resolved from <see cref="Customer"/>.
		/// </summary>
		[NotPersistent]
		public virtual PriceList PriceList
		{
			get { return ResolveSalesDocumentSetting(Customer, o => o.PriceList); }
		}

		#endregion Properties

		#region Methods

		protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
		{
			OnCreate(companyProfile, numberSeries, 0);
		}

		protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries, int number)
		{
			// The base class is set up first; the company profile's resolved options then supply
			// the VAT and pricing defaults.
			base.OnCreate(companyProfile, numberSeries, number);

			var options = companyProfile.SalesDocumentOptions;

			VatMode = options.VatModeResolved;
			VatZone = options.VatZoneResolved;
			// A document cannot be created without a resolved VAT zone or VAT group; either one
			// missing throws.
			if (VatZone == null)
				throw new NoVatZoneDefinedException(this);

			if (options.VatGroupResolved == null)
				throw new NoVatGroupDefinedException(this);

			Currency = options.Currency;
			Discount = options.DiscountResolved;
			RoundingMode = options.RoundingMode.GetValueOrDefault();

			// Payment terms are set only on document types that define such a field, and a
			// snapshot is stored because OnSetProperty rejects anything else.
			if (Type.Fields["PaymentTerms"] != null)
				SetProperty("PaymentTerms", companyProfile.InvoiceOptions.PaymentTermsResolved.GetSnapshot());
		}

		protected override void OnChangeCustomer(Customer newCustomer)
		{
			// The VAT zone always follows the new customer, before the base class handles the
			// change.
			VatZone = ResolveSalesDocumentSetting(newCustomer, o => o.VatZone);

			base.OnChangeCustomer(newCustomer);

			// Each setting below is replaced only when the document still holds the value resolved
			// from Customer, so a value that differs from it is kept.
			if (ResolveSalesDocumentSetting(Customer, o => o.Currency) == Currency)
				Currency = ResolveSalesDocumentSetting(newCustomer, o => o.Currency);

			if (ResolveSalesDocumentSetting(Customer, o => o.VatMode) == VatMode)
				VatMode = ResolveSalesDocumentSetting(newCustomer, o => o.VatMode) ?? VatMode.Net;

			if (ResolveSalesDocumentSetting(Customer, o => o.Discount) == Discount)
				Discount = ResolveSalesDocumentSetting(newCustomer, o => o.Discount).GetValueOrDefault();

			if (ResolveSalesDocumentSetting(Customer, o => o.RoundingMode) == RoundingMode)
				RoundingMode = ResolveSalesDocumentSetting(newCustomer, o => o.RoundingMode).GetValueOrDefault();

			if (Type.Fields["PaymentTerms"] != null)
			{
				var dummy = (PaymentTerms)GetProperty("PaymentTerms");
				// Read-only payment terms are replaced only when their Original is the customer's
				// resolved terms, again keeping terms that differ.
				if (dummy.IsReadOnly)
				{
					if (dummy.Original == ResolveInvoiceSetting(Customer, o => o.PaymentTerms))
						SetProperty("PaymentTerms", ResolveInvoiceSetting(newCustomer, o => o.PaymentTerms).GetSnapshot());
				}
			}

			if (Type.Fields["DeliveryAddress"] != null)
			{
				Address dummy = (Address) GetProperty("DeliveryAddress");
				// The delivery address is kept only when it is already owned by the new customer,
				// compared by reference; otherwise it becomes a snapshot of the new customer's
				// address, or null.
				if (dummy == null || !ReferenceEquals(dummy.Owner, newCustomer))
					SetProperty("DeliveryAddress", newCustomer == null || newCustomer.DeliveryAddress == null ? null : newCustomer.DeliveryAddress.GetSnapshot());
			}
		}

		protected override void OnSetProperty(string name, DataObjects.NET.Culture culture, object value)
		{
			switch (name)
			{
				case "Discount":
					// Discount is a fraction from 0 to 1 inclusive: 0.15 gives a net of 0.85 times
					// the pre-discount net in Calculate.
					if ((decimal)value < 0 || (decimal)value > 1)
						throw new ArgumentOutOfRangeException();
					break;
			}

			// Snapshot checks are skipped while the document is being removed.
			if (!IsRemoving)
			{
				switch (name)
				{
					case "PaymentTerms":
						// Payment terms may not be null, while a delivery address may be.
						if (value == null || !((PaymentTerms) value).IsSnapshot)
							throw new InvalidOperationException("The payment terms is not a snapshot");
						break;

					case "DeliveryAddress":
						if (value != null && !((Address) value).IsSnapshot)
							throw new InvalidOperationException("The delivery address is not a snapshot");
						break;
				}
			}

			base.OnSetProperty(name, culture, value);
		}

		public override Document Copy(NumberSeries numberSeries, bool keepRelation, bool negatives, bool? copyMessages)
		{
			var result = (SalesDocument)base.Copy(numberSeries, keepRelation, negatives, copyMessages);
			// The copy always drops per-item VAT rounding and is recalculated with the normal
			// calculator.
			result.RemoveOption(VoucherOptions.RoundVatOnEachSalesItem);
			result.Calculate();
			return result;
		}

		protected override void OnPropertyChanged(string name, DataObjects.NET.Culture culture, object value)
		{
			if (!IsRemoving)
			{
				switch(name)
				{
					case "VatZone":
					case "Date":
					case "DeliveryDate":
						// Calculate is suppressed while each item refreshes its VAT code, and the
						// finally block clears the flag even if an update throws; one Calculate
						// then runs for the whole document.
						suspendCalculation = true;
						try
						{
							foreach (Item item in Items)
							{
								// An invoice with a delivery date picks item VAT codes by that
								// date; all other documents use the parameterless update.
								if (this is Invoice && ((Invoice) this).DeliveryDate != null)
									((SalesItem) item).UpdateVatCode(((Invoice) this).DeliveryDate.Value);
								else
									((SalesItem)item).UpdateVatCode();
							}
						}
						finally
						{
							suspendCalculation = false;
						}
						Calculate();
						break;

					case "Discount":
					case "VatMode":
					case "Currency":
					case "RoundingMode":
						Calculate();
						break;

					case "Address":
					case "DeliveryAddress":
						// Address changes only re-resolve the VAT zone here; totals are not
						// recalculated in this case.
						VatZone = ResolveVatZone();
						break;
				}
			}

			base.OnPropertyChanged(name, culture, value);
		}

		protected virtual VatZone ResolveVatZone()
		{
			// The delivery address zone wins, then the document address zone, then the customer
			// setting; null is returned when none resolves.
			if (Type.Fields["DeliveryAddress"] != null)
			{
				var deliveryAddress = (Address)GetProperty("DeliveryAddress");
				if (deliveryAddress != null && deliveryAddress.VatZone != null)
					return deliveryAddress.VatZone;
			}

			return (Address == null ? null : Address.VatZone)
				?? ResolveSalesDocumentSetting(Customer, o => o.VatZone);
		}

		public virtual SalesItem AppendNewItem()
		{
			return (SalesItem) base.AppendNewItem();
		}

		public virtual SalesItem InsertNewItem(int index)
		{
			return (SalesItem) base.InsertNewItem(index);
		}

		protected internal virtual void Calculate()
		{
			if (suspendCalculation)
				return;

			decimal totalNetPreDiscount = 0;
			decimal totalGrossPreDiscount = 0;
			decimal netTotal = 0;
			decimal vatTotal = 0;

			bool isDistinct = false;
			VatGroup distinctVatGroup = null;

			// All three VAT specification caches are cleared here.
			vatSpecificationCache = null;
			vatSpecificationPerSalesAccountCache = null;
			vatSpecificationPerVatGroupCache = null;

			Items.Preload();

			var applyVat = VatMode != VatMode.NoVat;

			//Calculate totals from items
			foreach (SalesItem item in Items)
			{
				totalNetPreDiscount += item.NetTotal;
				totalGrossPreDiscount += item.GrossTotal;

				// Only the first item's VatGroup is kept; isDistinct becomes true once any later
				// item has a different group by reference, and the loop then stops comparing.
				if (applyVat && !isDistinct)
				{
					var vatGroup = item.VatGroup;
					if (distinctVatGroup == null)
						distinctVatGroup = vatGroup;
					else
					{
						if (!ReferenceEquals(distinctVatGroup, vatGroup))
							isDistinct = true;
					}
				}
			}

			if (applyVat)
			{
				//Calculate totals from spec
				foreach (var spec in VatSpecification)
				{
					netTotal += spec.Net;
					vatTotal += spec.Vat;
				}
			}
			else
				netTotal = Calc.RoundMoney(totalNetPreDiscount * (1 - Discount));

			SetProtectedProperty("NetTotalBeforeDiscount", totalNetPreDiscount);
			SetProtectedProperty("GrossTotalBeforeDiscount", totalGrossPreDiscount);
			SetProtectedProperty("NetTotal", netTotal);
			SetProtectedProperty("VatTotal", vatTotal);
			// GrossTotal is stored before the next two lines, because both read it back through
			// the property.
			SetProtectedProperty("GrossTotal", netTotal + vatTotal);
			SetProtectedProperty("RoundedTotal", Calc.RoundMoney(GrossTotal, RoundingMode));
			SetProtectedProperty("RoundingAmount", Calc.GetRoundingAmount(GrossTotal, RoundingMode));

			// DistinctVatGroup is null when items differ in VAT group, when there are no items, or
			// under NoVat.
			SetProtectedProperty("DistinctVatGroup", isDistinct ? null : distinctVatGroup);
		}

		#endregion Methods
	}
}
