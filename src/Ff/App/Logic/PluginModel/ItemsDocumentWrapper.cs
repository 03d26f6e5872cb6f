/*
 * Extends document wrapping with line items, building the wrapped item list lazily on the first
 * read of Items and letting subclasses hook each step of that build.
 */
using System.Collections.Generic;

using Alrato.Ff.App.Api;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.PluginModel {
    public class ItemsDocumentWrapper : DocumentWrapper, IItemsDocument {
        private ICollection<IItem> items;

        public ItemsDocumentWrapper(EntityWrapperContext context, EntityBase source) : base(context, source) {
        }


        protected ItemsDocument Source {
            get { return (ItemsDocument) base.Source; }
        }

        public void ClearItems() {
            // Always removes the first entry, and ends only because Remove takes the item out of
            // Source.Items.
            while (Source.Items.Count > 0) {
                Source.Items[0].Remove();
            }
        }

        public IItem AppendItem() {
            return Context.Get<IItem>(Source.AppendNewItem());
        }

        public ICollection<IItem> Items {
            get {
                // Built once; later reads reuse the list until PopulateItems runs again.
                if (items == null) {
                    PopulateItems();
                }

                return items;
            }
        }

        public void PopulateItems() {
            OnPopulateItemsStart();
            foreach (Item source in Source.Items) {
                OnPopulateItem(Context.Get<ItemWrapper>(source));
            }
        }

        protected virtual void OnPopulateItem(ItemWrapper item) {
            items.Add(item);
        }

        protected virtual void OnPopulateItemsStart() {
            // Replacing the list here is what resets it on repopulation; an override that skips
            // this leaves items null, so the base OnPopulateItem would throw.
            items = new List<IItem>();
        }
    }
}
