/*
 * Represents a sales document line whose unit price and unit cost are each stored with a flag
 * saying whether the amount includes VAT. Net, gross, VAT and default-mode views, and the line
 * totals, are derived by passing these amounts to Calc together with the item's VAT code and the
 * owning SalesDocument's VatMode. The VAT code is a stored protected property looked up from the
 * document's VAT zone, the item's VAT group and a date. It is refreshed when VatGroup or Document
 * changes, and lazily on first read. Changes to pricing fields, removal and copying each make the
 * owning SalesDocument recalculate.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
    [Abstract]
    public abstract class SalesItem : Item
    {
        /// <summary>
        /// Changing the group refreshes VatCode through OnPropertyChanged and then recalculates the
        /// document.
        /// </summary>
        [BlockDeletion]
        public abstract VatGroup VatGroup { get; set; }

        /// <summary>
        /// The cost may be null; the UnitCost* properties below read it in the basis recorded by
        /// UnitCostIsGross.
        /// </summary>
        public abstract decimal? UnitCost { get; set; }
        public abstract bool UnitCostIsGross { get; set; }

        public abstract decimal UnitPrice { get; set; }
        /// <summary>
        /// There is no public setter, so the flag is written through SetProtectedProperty in
        /// SetUnitPrice, LoadPriceFromProduct and CopyTo.
        /// </summary>
        public abstract bool UnitPriceIsGross { get; }

        /// <summary>
        /// Stored as a fraction that OnSetProperty limits to the range 0 to 1, so 0.15 means 15
        /// percent.
        /// </summary>
        public abstract decimal Discount { get; set; }

        [Nullable]
        public abstract DateTime? ProductDate { get; set; }

        #region Transient properties

        [NotPersistent]
        public virtual long VatGroupId
        {
            get
            {
                // Returns 0 when no group is set; the setter looks the id up in the session, and
                // anything that is not a VatGroup becomes null through the as cast.
                VatGroup entity = VatGroup;

                if (entity != null)
                {
                    return entity.ID;
                }

                return 0;
            }

            set
            {
                VatGroup = Session[value] as VatGroup;
            }
        }

        [BlockDeletion]
        public virtual VatCode VatCode
        {
            get
            {
                // If no code is stored yet, one is computed on demand. It stays null when the item
                // has no document, and UpdateVatCode throws when the zone or group is missing.
                VatCode vatCode = (VatCode)GetProperty("VatCode");
                if (vatCode == null)
                {
                    UpdateVatCode();
                    vatCode = (VatCode)GetProperty("VatCode");
                }

                return vatCode;
            }
        }

        #endregion

        #region Transient methods

        [NotPersistent]
        public virtual string DateFormatted
        {
            get
            {
                DateTime? date = ProductDate;
                return date == null ? null : ProductDate.Value.ToShortDateString();
            }
        }

        [NotPersistent]
        public virtual decimal DiscountPercent
        {
            // Discount 0.15 reads as 15; setting 150 stores 1.5, which OnSetProperty rejects.
            get { return Discount * 100; }
            set { Discount = value / 100; }
        }

        /// <summary>
        /// Only SalesDocuments are accepted. The VAT group comes from the customer's resolved
        /// options, or from the company profile when the document has no customer, and ProductDate
        /// is cleared before base creation.
        /// </summary>
        protected override void OnCreate(ItemsDocument document)
        {
            if (!(document is SalesDocument))
            {
                throw new ArgumentException("document is not of type SalesDocument", "document");
            }

            Customer customer = document.Customer;

            VatGroup = customer == null
                           ? document.CompanyProfile.SalesDocumentOptions.VatGroup
                           : customer.SalesDocumentOptions.Resolve(o => o.VatGroup);

            ProductDate = null;

            base.OnCreate(document);
        }

        [NotPersistent]
        public virtual decimal UnitPriceNet
        {
            get { return DoVatConversion(UnitPrice, UnitPriceIsGross, VatComponent.Net).Value; }
            // The number is stored unchanged and only the flag is changed, so the same value is
            // afterwards read as net.
            set { SetUnitPrice(value, false); }
        }

        [NotPersistent]
        public virtual decimal UnitPriceGross
        {
            get { return DoVatConversion(UnitPrice, UnitPriceIsGross, VatComponent.Gross).Value; }
            set { SetUnitPrice(value, true); }
        }

        [NotPersistent]
        public virtual decimal UnitPriceDefault
        {
            get { return DoVatConversion(UnitPrice, UnitPriceIsGross, DefaultVatMode()).Value; }
            // Default setters and getters follow the document: any VatMode other than Net counts
            // as gross.
            set { SetUnitPrice(value, DefaultVatModeIsGross()); }
        }

        [NotPersistent]
        public virtual decimal? UnitCostNet
        {
            get { return DoVatConversion(UnitCost, UnitCostIsGross, VatComponent.Net); }
            set { SetUnitCost(value, false); }
        }

        [NotPersistent]
        public virtual decimal? UnitCostGross
        {
            get { return DoVatConversion(UnitCost, UnitCostIsGross, VatComponent.Gross); }
            set { SetUnitCost(value, true); }
        }

        [NotPersistent]
        public virtual decimal? UnitCostDefault
        {
            get { return DoVatConversion(UnitCost, UnitCostIsGross, DefaultVatMode()); }
            set { SetUnitCost(value, DefaultVatModeIsGross()); }
        }

        private VatComponent DefaultVatMode()
        {
            return DefaultVatModeIsGross() ? VatComponent.Gross : VatComponent.Net;
        }

        private bool DefaultVatModeIsGross()
        {
            // For example, a document in Net mode makes the Default properties read and write net
            // amounts.
            return !(((SalesDocument)Document).VatMode == VatMode.Net);
        }

        [NotPersistent]
        public virtual decimal UnitPriceVat
        {
            get { return DoVatConversion(UnitPrice, UnitPriceIsGross, VatComponent.Vat).Value; }
        }

        [NotPersistent]
        public virtual decimal NetTotal
        {
            get { return CalculateTotal(VatComponent.Net); }
        }

        [NotPersistent]
        public virtual decimal GrossTotal
        {
            get { return CalculateTotal(VatComponent.Gross); }
        }

        [NotPersistent]
        public virtual decimal VatTotal
        {
            get { return CalculateTotal(VatComponent.Vat); }
        }

        #endregion

        #region Private methods

        private decimal? DoVatConversion(decimal? value, bool isGross, VatComponent mode)
        {
            // Reading VatCode here may trigger its lazy lookup.
            return Calc.DoVatConversion(value, isGross, mode, VatCode, ((SalesDocument)Document).VatMode);
        }

        protected virtual decimal CalculateTotal(VatComponent conversionMode)
        {
            // Example: price 10, quantity 3, discount 0.1 gives 27. The amount is rounded before
            // conversion and is still in UnitPrice's own gross or net basis.
            decimal unitPriceNet = Calc.RoundMoney(UnitPrice * Quantity * (1 - Discount));
            return DoVatConversion(unitPriceNet, UnitPriceIsGross, conversionMode).Value;
        }

        private void SetUnitPrice(decimal value, bool isGross)
        {
            // The value keeps its number, and the flag records which basis it is in.
            UnitPrice = value;
            SetProtectedProperty("UnitPriceIsGross", isGross);
        }

        private void SetUnitCost(decimal? value, bool isGross)
        {
            UnitCost = value;
            SetProtectedProperty("UnitCostIsGross", isGross);
        }

        protected override void LoadFromProduct(Product product)
        {
            base.LoadFromProduct(product);
            LoadPriceFromProduct(product);
        }

        /// <summary>
        /// Copies the VAT group and cost from the product. The price comes from the document's
        /// price list and falls back to 0 when there is no list or the list resolves no price.
        /// </summary>
        public virtual void LoadPriceFromProduct(Product product)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            VatGroup = product.VatGroup;

            UnitCost = product.UnitCost;
            UnitCostIsGross = product.UnitCostIsGross;

            // pricelist may be null while no Pricelist is assigned to the SalesDocument,
            // so the UnitPrice is set to 0
            if (((SalesDocument)Document).PriceList == null)
            {
                UnitPrice = 0;
                return;
            }

            decimal unitPrice;
            bool unitPriceIsGross;
            if (((SalesDocument)Document).PriceList.ResolvePrice(product, out unitPrice, out unitPriceIsGross))
            {
                UnitPrice = unitPrice;
                SetProtectedProperty("UnitPriceIsGross", unitPriceIsGross);
            }
            else
            {
                UnitPrice = 0;
            }
        }

        /// <summary>
        /// Does nothing without a document; otherwise the document date is the effective date for
        /// the lookup.
        /// </summary>
        protected internal virtual void UpdateVatCode()
        {
            SalesDocument document = (SalesDocument)Document;
            if (document == null)
            {
                return;
            }

            UpdateVatCode(document.Date);
        }

        /// <summary>
        /// Throws when the document has no VAT zone or the item has no VAT group; the code returned
        /// by VatService is stored as a protected property.
        /// </summary>
        protected internal virtual void UpdateVatCode(DateTime effectiveDate)
        {
            SalesDocument document = (SalesDocument)Document;
            if (document == null)
            {
                return;
            }

            VatZone vatZone = document.VatZone;
            if (vatZone == null)
            {
                throw new NoVatZoneDefinedException(document);
            }

            VatGroup vatGroup = VatGroup;
            if (vatGroup == null)
            {
                throw new NoVatGroupDefinedException(this);
            }

            SetProtectedProperty("VatCode", VatService.GetCode(vatZone, vatGroup, effectiveDate, false));
        }

        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            // Rejects an out-of-range discount before it is stored.
            if (name == "Discount" && ((decimal)value < 0 || (decimal)value > 1))
            {
                throw new ArgumentOutOfRangeException();
            }

            base.OnSetProperty(name, culture, value);
        }

        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // Nothing is refreshed while the item is being removed.
            if (!IsRemoving)
            {
                if (name == "VatGroup" || name == "Document")
                {
                    UpdateVatCode();
                }

                // By operator precedence, a Quantity change recalculates even during creation,
                // while the other pricing fields recalculate only when not creating; all are
                // skipped while copying.
                if (!IsBeingCopied && (
                    name == "Quantity" ||
                    (name == "PossiblyRequired" ||
                    name == "UnitPrice" ||
                    name == "Discount" ||
                    name == "UnitPriceIsGross" ||
                    name == "VatGroup" ||
                    name == "VatCode")
                    && !IsCreating))
                {
                    ((SalesDocument)Document).Calculate();
                }
            }

            base.OnPropertyChanged(name, culture, value);
        }

        protected override void OnRemove()
        {
            // The document is read before base removal so it can be recalculated afterwards.
            SalesDocument document = (SalesDocument)Document;

            base.OnRemove();

            if (document != null)
            {
                document.Calculate();
            }
        }

        #endregion

        #region Public implementation

        public override Item CopyTo(ItemsDocument targetParent, bool negatives)
        {
            // The gross flag is protected, so it is copied explicitly. The target document is
            // recalculated here because OnPropertyChanged skips recalculation while an item is
            // being copied.
            Item result = base.CopyTo(targetParent, negatives);
            SalesItem target = result as SalesItem;

            if (target != null)
            {
                target.SetProtectedProperty("UnitPriceIsGross", UnitPriceIsGross);
                ((SalesDocument)target.Document).Calculate();
            }

            return result;
        }

        public override Product CreateProduct()
        {
            // Cost and its basis go onto the new product.
            Product product = base.CreateProduct();

            product.UnitCost = UnitCost;
            product.UnitCostIsGross = UnitCostIsGross;
            // When the document has a price list, the item's price and gross flag are written
            // to the product's price in that list.
            if (((SalesDocument)Document).PriceList != null)
            {
                ProductPrice price = ((SalesDocument)Document).PriceList.GetOrCreatePrice(product);
                price.UnitPrice = UnitPrice;
                price.UnitPriceIsGross = UnitPriceIsGross;
            }

            return product;
        }

        protected override bool IsFieldLocked(string name)
        {
            // VatCode counts as unlocked while no code is stored, so it can still be filled;
            // otherwise the base rule decides.
            return ((name != "VatCode" || GetProperty("VatCode") != null) && base.IsFieldLocked(name));
        }

        #endregion
    }

    /// <summary>
    /// Adds no members and inherits all pricing and VAT behaviour from SalesItem.
    /// </summary>
    public abstract class CreditNoteItem : SalesItem
    {
    }
}
