using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using System.Collections.Generic;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Defines a document that contains items.
	/// </summary>
	[Abstract]
	public abstract class ItemsDocument : Document
	{
		/// <summary>
		/// Gets collection of ordered items.
		/// </summary>
		[PairTo(typeof(Item), "Document")]
		[Contained(true)]
		[ItemType(typeof(Item))]
		public abstract DataObjectCollection<Item> Items
		{
			// Items are paired to Item.Document and contained, so the item lifetime follows this
			// document. The collection order is not the display order; use SortedItems for that.
			get;
		}

		/// <summary>
		/// Creates new item.
		/// </summary>
		/// <returns>The created item.</returns>
		protected abstract Item CreateItem();

		/// <summary>
		/// Gets sorted items.
		/// </summary>
		[NotPersistent]
		public virtual IList<Item> SortedItems
		{
			// Preload fetches the whole collection first, so the copy and sort below do not load
			// items one by one. Each call also re-reads SortedItems, so callers in a loop pay this
			// cost each time.
			get
			{
				// get the items
				Items.Preload();

				// sort them
				List<Item> sortedItems = new List<Item>(Alrato.Data.Utils.CastEnumerable<Item>(Items));
				// Orders by Index only. List.Sort is not stable, so items sharing an Index may
				// come out in any order, and a new list is built on each read.
				sortedItems.Sort(delegate(Item x, Item y) { return x.Index.CompareTo(y.Index); });

				// return sorted one
				return sortedItems;
			}
		}

		/// <summary>
		/// Appends a new item.
		/// </summary>
		/// <returns>The appended item.</returns>
		[Transactional]
		public virtual Item AppendNewItem()
		{
			// No index is set here, unlike InsertNewItem, so the item's position is whatever
			// CreateItem gives it.
			return CreateItem();
		}

		/// <summary>
		/// Insert a new item at the specified position.
		/// </summary>
		/// <returns>The insert item.</returns>
		[Transactional]
		public virtual Item InsertNewItem(int index)
		{
			// result
			Item item = null;

			// transaction
			Session.ExecTransactionally(
				delegate
				{
					// create the item
					item = CreateItem();
					// The created item already belongs to this document, so the explicit index is
					// applied after creation and inside the same transaction as the insert.
					item.SetIndex(index);
				});

			// return the inserted item
			return item;
		}

		/// <summary>
		/// Performs actions raised by changing document status.
		/// </summary>
		/// <param name="newStatus">The new document status value.</param>
		/// <param name="oldStatus">The old document status value.</param>
		protected override void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
		{
			// call the method in the base object
			base.OnStatusChanged(newStatus, oldStatus);

			// check if the document appeared as sent
			if (oldStatus <= DocumentStatus.Draft && newStatus > DocumentStatus.Draft)
			{
				// tell the items
				foreach (Item item in Items)
					item.OnDocumentSent();
			}

			// check if the document returned back
			else if (oldStatus > DocumentStatus.Draft && newStatus <= DocumentStatus.Draft)
			{
				// tell the items
				foreach (Item item in Items)
					item.OnDocumentReturned();
			}
		}

		/// <summary>
		/// Copies the document contents to the specified document.
		/// </summary>
		/// <param name="targetDocument">The target document object.</param>
		/// <param name="negatives">If <see langword="true"/> the document contents is copied <b>to the negatives</b> (corrective) entries.
		/// Otherwise the document contents is copied to the positive values.</param>
		/// <param name="copyMessages">If <see langword="true"/>, the related messages are copied too;
		/// if <see langword="false"/>, they aren't copied;
		/// if <see langword="null" /> the copy mode is taken from the <see cref="Site"/>.</param>
		protected override void CopyContent(Document targetDocument, bool negatives, bool? copyMessages)
		{
			// call the method in the base object
			base.CopyContent(targetDocument, negatives, copyMessages);

			// if the target is the items document
			if (targetDocument is ItemsDocument)
				AppendItemsToDocument((ItemsDocument)targetDocument, negatives);
		}

		/// <summary>
		/// Appends the items of the current document to the specified document.
		/// </summary>
		/// <param name="document">The document object.</param>
		/// <param name="negatives">If <see langword="true"/> the document contents is copied <b>to the negatives</b> (corrective) entries.
		/// Otherwise the document contents is copied to the positive values.</param>
		public virtual void AppendItemsToDocument(ItemsDocument document, bool negatives)
		{
			// validate arguments
			if (document == null)
				throw new ArgumentNullException("document");

			// iterate over items
			foreach (Item item in SortedItems)
			{
				// copy the item
				Item copiedItem = item.CopyTo(document, negatives);

				// remove maximal quantity
				copiedItem.MaximumQuantity = 0;
			}
		}
	}
}
