/*
 * Gives documents a contained collection of items, each paired to its document through the item's
 * Document field. Subclasses supply CreateItem, which AppendNewItem calls directly and
 * InsertNewItem calls inside a transaction before moving the new item to the requested index.
 * SortedItems returns a fresh list ordered by each item's Index, and the copy path uses that
 * order. When the status crosses the None boundary, every item is told whether the document was
 * sent or returned, and copying to another items document appends copies of the items.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Holds a abstract base class for ItemsDocuments
    /// </summary>
    [Abstract]
    public abstract class ItemsDocument : Document
    {
        [Contained(true)]
        [ItemType(typeof(Item))]
        [PairTo(typeof(Item), "Document")]
        public abstract DataObjectCollection<Item> Items { get; }

        protected abstract Item CreateItem();

        [NotPersistent]
        public virtual IList<Item> SortedItems
        {
            get
            {
                Items.Preload();
                // The list is a new copy, so sorting it leaves Items untouched; List.Sort is
                // unstable, so items with equal Index values have no defined order.
                List<Item> items = new List<Item>(Utils.CastEnumerable<Item>(Items));
                items.Sort(delegate(Item x, Item y) { return x.Index.CompareTo(y.Index); });
                return items;
            }
        }


        [Transactional]
        public virtual Item AppendNewItem()
        {
            return CreateItem();
        }

        [Transactional]
        public virtual Item InsertNewItem(int index)
        {
            Item item = null;

            // Creation and re-indexing run as one transactional unit; the item is captured from
            // the delegate so it can be returned after the transaction.
            Session.ExecTransactionally(
                TransactionMode.Auto, delegate
                {
                    item = CreateItem();
                    item.SetIndex(index);
                });

            return item;
        }


        protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            base.OnStatusChanged(newStatus, oldStatus);

            // Sent means moving from a status at or below None to one above it; the reverse counts
            // as returned, and a change that stays on one side of None notifies no item.
            if (oldStatus <= DocumentStatus.None && newStatus > DocumentStatus.None)
            {
                // document was sent:

                foreach (Item item in Items)
                {
                    item.OnDocumentSent();
                }
            }
            else if (oldStatus > DocumentStatus.None && newStatus <= DocumentStatus.None)
            {
                // document was returned:

                foreach (Item item in Items)
                {
                    item.OnDocumentReturned();
                }
            }
        }

        protected override void CopyContent(Document targetDocument, bool negatives, bool? copyMessages)
        {
            base.CopyContent(targetDocument, negatives, copyMessages);

            // Items are copied only when the target can hold items; any other document kind gets
            // just the base content.
            if (targetDocument is ItemsDocument)
            {
                AppendItemsToDocument((ItemsDocument)targetDocument, negatives);
            }
        }

        /// <summary>
        /// Appends the items to document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="negatives">if set to <c>true</c> means, that the copy have to be generated with negative values.</param>
        /// <exception cref="ArgumentNullException" />
        public virtual void AppendItemsToDocument(ItemsDocument document, bool negatives)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Copies are made in index order, so they are created in the same order as the
            // originals.
            foreach (Item origin in SortedItems)
            {
                Item copy = origin.CopyTo(document, negatives);
                // The copy starts with MaximumQuantity set to zero.
                copy.MaximumQuantity = 0;
            }
        }
    }
}
