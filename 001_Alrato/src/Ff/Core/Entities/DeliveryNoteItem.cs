/*
 * Delivery note item that keeps the outstanding quantities of its source sales order item current:
 * OnSetProperty remembers the old source, and OnPropertyChanged updates the old and new sources
 * after Source or Quantity changes.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common;
using Alrato.Common.EventArguments;
using Alrato.Common.Exceptions;
using Alrato.Ff.Core.Core;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.EventArguments;
using Alrato.Common.Events;

namespace Alrato.Ff.Core.Entities
{
    public abstract class DeliveryNoteItem : Item
    {
        public abstract DateTime Date { get; set; }

        /// <summary>
        /// Set only while Source is being changed, holding the old source if it was a
        /// SalesOrderItem, and cleared once the change is handled.
        /// </summary>
        private SalesOrderItem previousSource;

        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            if (name == "Source")
            {
                previousSource = Source as SalesOrderItem;
            }

            base.OnSetProperty(name, culture, value);
        }

        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // Example: moving from order item A to B updates A here and B below; setting A again
            // skips this block and updates A once below.
            if (name == "Source" && previousSource != null)
            {
                if (previousSource != Source)
                {
                    previousSource.UpdateOutstanding();
                }
                previousSource = null;
            }

            if (Source is SalesOrderItem)
            {
                if (name == "Quantity" || name == "Source")
                {
                    ((SalesOrderItem)Source).UpdateOutstanding();
                }
            }

            base.OnPropertyChanged(name, culture, value);
        }

        public override Item CopyTo(ItemsDocument targetParent, bool negatives)
        {
            var item = base.CopyTo(targetParent, negatives);

            // Copies into sales items get their price reloaded from the product.
            if (item is SalesItem && Product != null)
            {
                ((SalesItem)item).LoadPriceFromProduct(Product);
            }

            return item;
        }

        protected DeliveryNoteItem()
        {
        }
    }
}
