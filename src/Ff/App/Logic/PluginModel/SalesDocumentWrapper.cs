/*
 * Adds sales behaviour on top of the items document wrapper: totals, discount and VAT come
 * straight from the SalesDocument entity. A typed list of sales items is filled through the base
 * class's population hooks. The list is built on first access to Items through ISalesDocument.
 */
using System.Collections.Generic;
using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class SalesDocumentWrapper : ItemsDocumentWrapper, ISalesDocument
    {
        public SalesDocumentWrapper(EntityWrapperContext context, Core.Entities.EntityBase source) : base(context, source) { }

        protected new Core.Entities.SalesDocument Source
        {
            get { return (Core.Entities.SalesDocument) base.Source; }
        }

        public new ISalesItem AppendItem()
        {
            // Throws InvalidCastException if the base class appends an item that is not an
            // ISalesItem.
            return (ISalesItem) base.AppendItem();
        }

        ICollection<ISalesItem> ISalesDocument.Items
        {
            get
            {
                // salesItems is set only in OnPopulateItemsStart, so the first read relies on
                // PopulateItems calling that hook. Later reads return the same collection.
                if (salesItems == null) PopulateItems();
                return salesItems;
            }
        }

        public decimal NetTotalBeforeDiscount { get { return Source.NetTotalBeforeDiscount; } }

        protected override void OnPopulateItem(ItemWrapper item)
        {
            // The base handling runs first, then the item is added to the typed list; an item that
            // is not an ISalesItem throws here.
            base.OnPopulateItem(item);
            salesItems.Add((ISalesItem) item);
        }

        protected override void OnPopulateItemsStart()
        {
            base.OnPopulateItemsStart();
            // A new list is created each time population starts, so repopulating discards the
            // earlier items.
            salesItems = new List<ISalesItem>();
        }

        private ICollection<ISalesItem> salesItems;

        public decimal NetTotal { get { return Source.NetTotal; } }
        public decimal GrossTotalBeforeDiscount { get { return Source.GrossTotalBeforeDiscount; } }
        public decimal GrossTotal { get { return Source.GrossTotal; } }
        public decimal VatTotal { get { return Source.VatTotal; } }

        public decimal Discount
        {
            get { return Source.Discount; }
            // Writes the discount straight to the entity.
            set { Source.Discount = value; }
        }

        /// <summary>
        /// Returns null when the document has no VAT zone; otherwise the context's cached wrapper.
        /// </summary>
        public IVatZone VatZone { get { return Context.Get<VatZoneWrapper>(Source.VatZone); } }

        public VatMode VatMode { get { return Source.VatMode; } }
    }
}
