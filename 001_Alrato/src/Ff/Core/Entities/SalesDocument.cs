/*
 * Adds money totals, VAT settings and VAT breakdowns to item documents whose items are sales
 * items. Calculate sums the items, takes net and VAT from the VatSpecification breakdown (or
 * applies the discount directly when there is no VAT), and stores every total as a protected
 * property. The three breakdown properties use a calculator chosen by the RoundVatOnEachSalesItem
 * option and cache their result against the document's VersionID; Calculate clears those caches
 * before reading the breakdown. Changes to zone, dates or money settings trigger VAT code updates
 * and recalculation, while a customer change adopts the new customer's settings only where the
 * document still holds the old customer's value.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.FinanceValidation;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Base class for all sales documents.
    /// </summary>
    [Abstract]
    public abstract class SalesDocument : ItemsDocument
    {
        /// <summary>
        /// Cached result of VatSpecification and the VersionID it was built for; a differing
        /// VersionID or a null cache makes the getter rebuild.
        /// </summary>
        private int vatSpecificationCacheVersiondId;
        private List<VatSpecifiedAmount> vatSpecificationCache;

        /// <summary>
        /// Cache and version pair for VatSpecificationPerSalesAccount, checked the same way.
        /// </summary>
        private int vatSpecificationPerSalesAccountCacheVersiondId;
        private Dictionary<string, VatSpecifiedAmount> vatSpecificationPerSalesAccountCache;

        /// <summary>
        /// Cache and version pair for VatSpecificationPerVatGroup, checked the same way.
        /// </summary>
        private int vatSpecificationPerVatGroupCacheVersiondId;
        private Dictionary<VatGroup, VatSpecifiedAmount> vatSpecificationPerVatGroupCache;

        /// <summary>
        /// Set while OnPropertyChanged updates item VAT codes, so any Calculate call made meanwhile
        /// returns at once; one full Calculate follows the loop.
        /// </summary>
        private bool suspendCalculation;


        /// <summary>
        /// Gets the net total before each item was discounted.
        /// </summary>
        /// <value>The net total before each item was discounted.</value>
        public abstract decimal NetTotalBeforeDiscount { get; }

        /// <summary>
        /// Gets the net total.
        /// </summary>
        /// <value>The net total.</value>
        public abstract decimal NetTotal { get; }

        /// <summary>
        /// Gets the vat total.
        /// </summary>
        /// <value>The vat total.</value>
        public abstract decimal VatTotal { get; }

        /// <summary>
        /// Gets the gross total before each item was discounted.
        /// </summary>
        /// <value>The gross total before each item was discounted.</value>
        public abstract decimal GrossTotalBeforeDiscount { get; }

        /// <summary>
        /// Gets the gross total.
        /// </summary>
        /// <value>The gross total.</value>
        public abstract decimal GrossTotal { get; }

        /// <summary>
        /// Gets the specification for each vat group.
        /// </summary>
        /// <value>The each vat group specifications.</value>
        [NotPersistent]
        public virtual IList<VatSpecifiedAmount> VatSpecification
        {
            get
            {
                // Rebuilds when nothing is cached or when the document's VersionID has moved since
                // the last build.
                if (vatSpecificationCache == null || vatSpecificationCacheVersiondId != VersionID)
                {
                    // One entry per VAT code ID; in NoVat mode no items are added, so the cached
                    // list is empty.
                    Dictionary<long, VatSpecifiedAmount> items = new Dictionary<long, VatSpecifiedAmount>(2);

                    VatMode vatMode = VatMode;

                    if (vatMode != VatMode.NoVat)
                    {
                        Items.Preload();

                        // With RoundVatOnEachSalesItem set the deprecated calculator is used,
                        // otherwise the normal one; Copy removes this option from copies.
                        VatSpecificationCalculator calculator = (Options & VoucherOptions.RoundVatOnEachSalesItem) != 0
                            ? (VatSpecificationCalculator)DeprecatedSpecificationCalculator.Instance
                            : NormalVatSpecificationCalculator.Instance;

                        // Every item is cast to SalesItem by the foreach, so an item of another
                        // type in Items would throw InvalidCastException.
                        foreach (SalesItem item in Items)
                        {
                            long id = item.VatCode.ID;
                            VatSpecifiedAmount specifiedAmount;

                            if (!items.TryGetValue(id, out specifiedAmount))
                            {
                                items.Add(id, specifiedAmount = new VatSpecifiedAmount(item.VatCode));
                            }

                            calculator.AddItem(specifiedAmount, item, vatMode);
                        }

                        // The discount is applied per entry only after all items are added, so
                        // each entry is discounted and rounded once; two items sharing a VAT code
                        // are rounded together, not separately.
                        decimal discount = Discount;
                        foreach (VatSpecifiedAmount item in items.Values)
                        {
                            calculator.AddDiscountAndRound(item, discount, vatMode);
                        }
                    }

                    vatSpecificationCacheVersiondId = VersionID;
                    // The list is built from the dictionary's values, so its order does not follow
                    // the VAT code IDs.
                    vatSpecificationCache = new List<VatSpecifiedAmount>(items.Values);
                }

                return vatSpecificationCache;
            }
        }

        [NotPersistent]
        public virtual IDictionary<string, VatSpecifiedAmount> VatSpecificationPerSalesAccount
        {
            get
            {
                if (vatSpecificationPerSalesAccountCache == null || vatSpecificationPerSalesAccountCacheVersiondId != VersionID)
                {
                    var items = new Dictionary<string, VatSpecifiedAmount>(2);

                    VatMode vatMode = VatMode;

                    if (vatMode != VatMode.NoVat)
                    {
                        Items.Preload();

                        VatSpecificationCalculator calculator = (Options & VoucherOptions.RoundVatOnEachSalesItem) != 0
                            ? (VatSpecificationCalculator)DeprecatedSpecificationCalculator.Instance
                            : NormalVatSpecificationCalculator.Instance;

                        // Same accumulation as VatSpecification, but keyed by sales account
                        // instead of VAT code ID.
                        foreach (SalesItem item in Items)
                        {
                            var salesAccount = string.Empty;
                            // The key is the sales account of the first reference on the item's
                            // VAT code whose group matches the item's VAT group and which is
                            // active on the document date; with no such reference, or a null
                            // account, the key is the empty string, so all such items share one
                            // entry.
                            foreach (VatCodeReference reference in item.VatCode.References)
                            {
                                if (reference.Group.ID == item.VatGroupId && reference.IsActiveAt(this.Date))
                                {
                                    salesAccount = reference.SalesAccount ?? string.Empty;
                                    break;
                                }
                            }

                            VatSpecifiedAmount specifiedAmount;

                            if (!items.TryGetValue(salesAccount, out specifiedAmount))
                            {
                                // Each entry is created with the VAT code of the first item that
                                // lands on that account, even if later items on the same account
                                // have other codes.
                                items.Add(salesAccount, specifiedAmount = new VatSpecifiedAmount(item.VatCode));
                            }

                            calculator.AddItem(specifiedAmount, item, vatMode);
                        }

                        decimal discount = Discount;
                        foreach (VatSpecifiedAmount item in items.Values)
                        {
                            calculator.AddDiscountAndRound(item, discount, vatMode);
                        }
                    }

                    vatSpecificationPerSalesAccountCacheVersiondId = VersionID;
                    // The dictionary itself is cached and returned, so callers receive the same
                    // instance until the version changes or Calculate clears it.
                    vatSpecificationPerSalesAccountCache = items;
                }

                return vatSpecificationPerSalesAccountCache;
            }
        }

        [NotPersistent]
        public virtual IDictionary<VatGroup, VatSpecifiedAmount> VatSpecificationPerVatGroup
        {
            get
            {
                if (vatSpecificationPerVatGroupCache == null || vatSpecificationPerVatGroupCacheVersiondId != VersionID)
                {
                    var items = new Dictionary<VatGroup, VatSpecifiedAmount>(2);

                    VatMode vatMode = VatMode;

                    if (vatMode != VatMode.NoVat)
                    {
                        Items.Preload();

                        VatSpecificationCalculator calculator = (Options & VoucherOptions.RoundVatOnEachSalesItem) != 0
                            ? (VatSpecificationCalculator)DeprecatedSpecificationCalculator.Instance
                            : NormalVatSpecificationCalculator.Instance;

                        foreach (SalesItem item in Items)
                        {
                            VatSpecifiedAmount specifiedAmount;

                            // Keyed by the item's VatGroup object, so grouping follows VatGroup
                            // equality; each entry keeps the VAT code of its first item.
                            if (!items.TryGetValue(item.VatGroup, out specifiedAmount))
                            {
                                items.Add(item.VatGroup, specifiedAmount = new VatSpecifiedAmount(item.VatCode));
                            }

                            calculator.AddItem(specifiedAmount, item, vatMode);
                        }

                        decimal discount = Discount;
                        foreach (VatSpecifiedAmount item in items.Values)
                        {
                            calculator.AddDiscountAndRound(item, discount, vatMode);
                        }
                    }

                    vatSpecificationPerVatGroupCacheVersiondId = VersionID;
                    vatSpecificationPerVatGroupCache = items;
                }

                return vatSpecificationPerVatGroupCache;
            }
        }

        [NotPersistent]
        public virtual PriceList PriceList
        {
            get
            {
                // Resolved from the customer's sales document settings on each read; it is not
                // stored on the document.
                return ResolveSalesDocumentSetting(Customer, delegate(SalesDocumentOptions o) { return o.PriceList; });
            }
        }


        /// <summary>
        /// Gets the distinct vat group of all items within the document.
        /// </summary>
        /// <value>The distinct vat group.</value>
        [BlockDeletion]
        public abstract VatGroup DistinctVatGroup
        {
            get;
        }

        /// <summary>
        /// Gets or sets the vat zone.
        /// </summary>
        /// <value>The vat zone.</value>
        [BlockDeletion]
        public abstract VatZone VatZone { get; set; }

        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        /// <value>The currency.</value>
        [BlockDeletion]
        [Nullable(false)]
        public abstract Currency Currency { get; set; }

        /// <summary>
        /// Gets or sets the vat mode.
        /// </summary>
        /// <value>The vat mode.</value>
        public abstract VatMode VatMode { get; set; }

        /// <summary>
        /// Gets or sets the rounding mode.
        /// </summary>
        /// <value>The rounding mode.</value>
        public abstract RoundingMode RoundingMode { get; set; }

        /// <summary>
        /// Gets the rounded total.
        /// </summary>
        /// <value>The rounded total.</value>
        public abstract decimal RoundedTotal { get; }

        /// <summary>
        /// Gets the rounding amount.
        /// </summary>
        /// <value>The rounding amount.</value>
        public abstract decimal RoundingAmount { get; }

        /// <summary>
        /// Gets or sets the discount.
        /// </summary>
        /// <value>The discount.</value>
        public abstract decimal Discount { get; set; }


        #region Protected Members

        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries)
        {
            // Creating without an explicit number delegates with number zero.
            OnCreate(companyProfile, numberSeries, 0);
        }

        protected override void OnCreate(CompanyProfile companyProfile, NumberSeries numberSeries, int number)
        {
            // Base creation runs first; the company's sales document options then seed VAT mode,
            // zone, currency, discount and rounding mode.
            base.OnCreate(companyProfile, numberSeries, number);

            VatMode = companyProfile.SalesDocumentOptions.VatModeResolved;

            VatZone = companyProfile.SalesDocumentOptions.VatZoneResolved;
            // Creation fails when no VAT zone can be resolved from the company options.
            if (VatZone == null)
            {
                throw new NoVatZoneDefinedException(this);
            }

            VatGroup defaultVatGroup = companyProfile.SalesDocumentOptions.VatGroupResolved;
            // A resolvable default VAT group is required for creation to succeed.
            if (defaultVatGroup == null)
            {
                throw new NoVatGroupDefinedException(this);
            }

            Currency = companyProfile.SalesDocumentOptions.Currency;
            Discount = companyProfile.SalesDocumentOptions.DiscountResolved;

            // A missing rounding mode falls back to the enum's default value.
            RoundingMode = companyProfile.SalesDocumentOptions.RoundingMode.GetValueOrDefault();

            // Payment terms are set only on document types that define that field, and always as a
            // snapshot, which OnSetProperty requires.
            if (Type.Fields["PaymentTerms"] != null)
            {
                SetProperty("PaymentTerms", companyProfile.InvoiceOptions.PaymentTermsResolved.GetSnapshot());
            }
        }

        protected internal virtual void Calculate()
        {
            // Returns without touching any total while item VAT codes are being updated.
            if (suspendCalculation)
            {
                return;
            }

            decimal netTotalBeforeDiscount = 0.00M;
            decimal grossTotalBeforeDiscount = 0.00M;

            decimal netTotal = 0.00M;
            decimal vatTotal = 0.00M;

            bool distinctVatGroupInvalid = false;
            VatGroup distinctVatGroup = null;

            // Clearing the caches forces VatSpecification, read below, to rebuild even when
            // VersionID has not changed.
            vatSpecificationCache = null;
            vatSpecificationPerSalesAccountCache = null;
            vatSpecificationPerVatGroupCache = null;

            Items.Preload();

            // The distinct group check runs only when VAT applies; in NoVat mode the stored
            // DistinctVatGroup ends up null.
            bool doDistinctVatGroupCheck = VatMode != VatMode.NoVat;
            foreach (SalesItem item in Items)
            {
                netTotalBeforeDiscount = netTotalBeforeDiscount + item.NetTotal;
                grossTotalBeforeDiscount = grossTotalBeforeDiscount + item.GrossTotal;

                // Comparison stops once a second group is seen: groups A, A, B give null, groups
                // A, A give A, and no items give null.
                if (doDistinctVatGroupCheck && !distinctVatGroupInvalid)
                {
                    VatGroup itemVatGroup = item.VatGroup;
                    if (distinctVatGroup == null)
                    {
                        distinctVatGroup = itemVatGroup;
                    }
                    else if (distinctVatGroup != itemVatGroup)
                    {
                        distinctVatGroupInvalid = true;
                    }
                }
            }

            // With VAT, net and VAT totals are sums over the breakdown, which already includes
            // discount and rounding; without VAT the VAT total stays zero.
            if (doDistinctVatGroupCheck)
            {
                foreach (VatSpecifiedAmount spec in VatSpecification)
                {
                    netTotal += spec.Net;
                    vatTotal += spec.Vat;
                }
            }
            else
            {
                // Discount is a fraction from 0 to 1, so a summed net of 200.00 with discount 0.10
                // gives 200.00 × 0.90 = 180.00 after money rounding.
                netTotal = Calc.RoundMoney(netTotalBeforeDiscount * (1 - Discount));
            }

            // Totals before discount are plain sums of item totals and are not rounded here.
            SetProtectedProperty("NetTotalBeforeDiscount", netTotalBeforeDiscount);
            SetProtectedProperty("GrossTotalBeforeDiscount", grossTotalBeforeDiscount);

            SetProtectedProperty("NetTotal", netTotal);
            SetProtectedProperty("VatTotal", vatTotal);
            // Gross is net plus VAT; the rounded total and rounding amount are derived by reading
            // GrossTotal back, so it must be stored first.
            SetProtectedProperty("GrossTotal", netTotal + vatTotal);
            SetProtectedProperty("RoundedTotal", Calc.RoundMoney(GrossTotal, RoundingMode));
            SetProtectedProperty("RoundingAmount", Calc.GetRoundingAmount(GrossTotal, RoundingMode));

            SetProtectedProperty("DistinctVatGroup", distinctVatGroupInvalid ? null : distinctVatGroup);
        }

        protected override void OnChangeCustomer(Customer newCustomer)
        {
            // The VAT zone always follows the new customer's setting, whatever the document held
            // before.
            VatZone = ResolveSalesDocumentSetting(
                newCustomer,
                delegate(SalesDocumentOptions o) { return o.VatZone; });

            base.OnChangeCustomer(newCustomer);

            // Each following setting is replaced by the new customer's value only when the
            // document still holds the value resolved from Customer; a value that differs from it
            // is kept.
            if (ResolveSalesDocumentSetting(Customer, delegate(SalesDocumentOptions o) { return o.Currency; }) == Currency)
            {
                Currency = ResolveSalesDocumentSetting(newCustomer, delegate(SalesDocumentOptions o) { return o.Currency; });
            }

            if (ResolveSalesDocumentSetting(Customer, delegate(SalesDocumentOptions o) { return o.VatMode; }) == VatMode)
            {
                // A missing VAT mode for the new customer falls back to Net; a missing discount
                // becomes zero and a missing rounding mode becomes the enum default.
                VatMode = ResolveSalesDocumentSetting(newCustomer, delegate(SalesDocumentOptions o) { return o.VatMode; }) ?? VatMode.Net;
            }

            if (ResolveSalesDocumentSetting(
                Customer, delegate(SalesDocumentOptions o) { return o.Discount; }) == Discount)
            {
                Discount = ResolveSalesDocumentSetting(newCustomer, delegate(SalesDocumentOptions o) { return o.Discount; }).GetValueOrDefault();
            }

            if (ResolveSalesDocumentSetting(Customer, delegate(SalesDocumentOptions o) { return o.RoundingMode; }) == RoundingMode)
            {
                RoundingMode = ResolveSalesDocumentSetting(newCustomer, delegate(SalesDocumentOptions o) { return o.RoundingMode; }).GetValueOrDefault();
            }

            if (Type.Fields["PaymentTerms"] != null)
            {
                var paymentTerms = (PaymentTerms)GetProperty("PaymentTerms");
                // Payment terms are swapped only if the current ones are a read-only snapshot
                // whose Original is the terms resolved from Customer; the replacement is again a
                // snapshot.
                if (paymentTerms.IsReadOnly
                    && paymentTerms.Original == ResolveInvoiceSetting(Customer, delegate(InvoiceOptions o) { return o.PaymentTerms; }))
                {
                    SetProperty(
                        "PaymentTerms",
                        ResolveInvoiceSetting(newCustomer, delegate(InvoiceOptions o) { return o.PaymentTerms; }).GetSnapshot());
                }
            }

            if (Type.Fields["DeliveryAddress"] != null)
            {
                var deliveryAddress = (Address)GetProperty("DeliveryAddress");
                // The delivery address is replaced unless it already belongs to the new customer;
                // it becomes a snapshot of the new customer's delivery address, or null when there
                // is none.
                if (deliveryAddress == null || deliveryAddress.Owner != newCustomer)
                {
                    deliveryAddress = (newCustomer == null || newCustomer.DeliveryAddress == null) ? null : newCustomer.DeliveryAddress.GetSnapshot();
                    SetProperty("DeliveryAddress", deliveryAddress);
                }
            }
        }

        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // Discount must lie from 0 to 1 inclusive: 0.15 passes, 1.5 or −0.1 throws.
            if (name == "Discount" && ((decimal)value < 0 || (decimal)value > 1))
            {
                throw new ArgumentOutOfRangeException();
            }

            // Snapshot checks are skipped while the document is being removed; otherwise payment
            // terms must be a non-null snapshot, while a null delivery address is allowed.
            if (!IsRemoving)
            {
                if (name == "PaymentTerms" && (value == null || !((PaymentTerms)value).IsSnapshot))
                {
                    throw new InvalidOperationException("The payment terms is not a snapshot");
                }

                if (name == "DeliveryAddress" && value != null && !((Address)value).IsSnapshot)
                {
                    throw new InvalidOperationException("The delivery address is not a snapshot");
                }
            }

            base.OnSetProperty(name, culture, value);
        }

        public override Document Copy(NumberSeries numberSeries, bool keepRelation, bool negatives, bool? copyMessages)
        {
            var copy = (SalesDocument)base.Copy(numberSeries, keepRelation, negatives, copyMessages);

            // The copy always uses the normal VAT calculator, and its totals are recomputed with
            // it right away.
            copy.RemoveOption(VoucherOptions.RoundVatOnEachSalesItem);
            copy.Calculate();

            return copy;
        }

        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            if (!IsRemoving)
            {
                // Zone and date changes can change each item's VAT code, so codes are updated with
                // calculation suspended and the document is then calculated once.
                if (name == "VatZone" || name == "Date" || name == "DeliveryDate")
                {
                    suspendCalculation = true;
                    try
                    {
                        foreach (Item item in Items)
                        {
                            // For an invoice with a delivery date, VAT codes are chosen by that
                            // date instead of the default.
                            if (this is Invoice && ((Invoice)this).DeliveryDate.HasValue)
                            {
                                ((SalesItem)item).UpdateVatCode(((Invoice)this).DeliveryDate.Value);
                            }
                            else
                            {
                                ((SalesItem)item).UpdateVatCode();
                            }                            
                        }
                    }
                    finally
                    {
                        // The finally block resets the flag even if an update throws, so later
                        // calculations are not blocked.
                        suspendCalculation = false;
                    }

                    // recalculate document
                    Calculate();
                }

                else if (name == "Discount" || name == "VatMode" || name == "Currency" || name == "RoundingMode")
                {
                    // recalculate document
                    Calculate();
                }

                else if (name == "Address" || name == "DeliveryAddress")
                {
                    // Address changes only resolve the VAT zone again; they do not recalculate
                    // directly.
                    VatZone = ResolveVatZone();
                }
            }

            // Base handling runs after the document's own reactions to the change.
            base.OnPropertyChanged(name, culture, value);
        }

        /// <summary>
        /// Resolves the vat zone for the current document.
        /// </summary>
        /// <returns>The resolved vat zone, can not be null.</returns>
        protected virtual VatZone ResolveVatZone()
        {
            // The delivery address zone wins; a delivery address without a zone falls through to
            // the main address, then to the customer's sales document setting.
            if (Type.Fields["DeliveryAddress"] != null)
            {
                var deliveryAddress = (Address)GetProperty("DeliveryAddress");
                if (deliveryAddress != null && deliveryAddress.VatZone != null)
                {
                    return deliveryAddress.VatZone;
                }
            }

            VatZone vatZone = Address == null ? null : Address.VatZone;
            if (vatZone == null)
            {
                vatZone = ResolveSalesDocumentSetting(Customer, delegate(SalesDocumentOptions o) { return o.VatZone; });
            }

            return vatZone;
        }

        #endregion


        #region Public Members

        public virtual new SalesItem AppendNewItem()
        {
            // Hides the base method to return SalesItem; the cast assumes CreateItem produces
            // sales items.
            return (SalesItem)base.AppendNewItem();
        }

        public virtual new SalesItem InsertNewItem(int index)
        {
            // Same as AppendNewItem, but the new item is placed at the given index.
            return (SalesItem)base.InsertNewItem(index);
        }

        #endregion
    }
}
