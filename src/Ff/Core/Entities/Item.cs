/*
 * Defines an abstract line of an items document, holding a zero-based position in the document's
 * item list, an optional product and unit, a quantity with an optional cap, and a description. An
 * item must be created with its owning document and is appended at the end of the list. Removal
 * and SetIndex shift the other items' indexes so the positions stay contiguous. Property hooks
 * refuse changes while the document is locked (Product excepted), reload code, unit and
 * description when a product is assigned, look up a product when ProductCode changes, and clamp
 * Quantity to MaximumQuantity. CopyTo appends a new item to another document, copies its writable
 * fields and can negate the quantity, and sets a flag so product reloading does not overwrite the
 * copied values.
 */
using System;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;

namespace Alrato.Ff.Core.Entities
{
	public abstract class Item : EntityBase
	{
		#region Document
		public abstract ItemsDocument Document { get; }
		#endregion

		#region Source
		[Nullable]
		public abstract Item Source { get; }

		/// <summary>
		/// Inverse of Source: the items copied from this one.
		/// </summary>
		[PairTo(typeof(Item), "Source")]
		public abstract DataObjectCollection<Item> RelatedItems { get; }
		#endregion

		#region Index
		/// <summary>
		/// Zero-based position within Document.Items, kept up to date by OnCreate, OnRemove and
		/// SetIndex.
		/// </summary>
		[Indexed]
		public abstract int Index { get; }
		#endregion

		#region Product
		[Nullable]
		public abstract Product Product { get; set; }
		#endregion

		#region Unit
		[Nullable]
		[BlockDeletion]
		public abstract Unit Unit { get; set; }
		#endregion

		#region ProductCode
		[Nullable]
		public virtual string ProductCode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// A stored code takes precedence. Without one, the getter falls back to the
				// product's code, or to an empty string when there is no product.
				string s = (string)GetProperty("ProductCode");

				if (s == null)
				{
					if (Product != null)
						return Product.Code;
					else
						s = string.Empty;
				}
				return s;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				SetProperty("ProductCode", value);
			}
		}

		#endregion

		#region UnitCode
		[NotPersistent]
		public virtual string UnitCode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				if (Unit != null)
					return Unit.Code;
				else
					return null;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Setting a code replaces Unit with the unit looked up for the document's company.
				Unit = Lookup.Unit(Document.CompanyProfile, value);
			}
		}
		#endregion

		#region Quantity
		public abstract decimal Quantity { get; set; }
		#endregion

		#region MaximumQuantity
		public abstract decimal MaximumQuantity { get; set; }
		#endregion

		#region Description
		[Length(2048)]
		public abstract string Description { get; set; }
		#endregion

		#region OnCreate()
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnCreate()
		{
			// Creation without a document is rejected, so every item belongs to an ItemsDocument.
			throw new UseOfInvalidConstructorException(Type.SourceType);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(ItemsDocument document)
		{
			if (document == null) throw new ArgumentNullException("document");

			// The index is the document's item count at this point, so the item goes at the end:
			// with items 0 to 2 present, it gets 3.
			SetProtectedProperty("Index", document.Items.Count);
			SetProtectedProperty("Document", document);

			Quantity = 1;
			// A MaximumQuantity of 0 means no cap, because OnPropertyChanged clamps only when it
			// is non-zero.
			MaximumQuantity = 0;
		}
		#endregion

		#region OnRemove()
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnRemove()
		{
			// Clearing Quantity goes through the property hooks, so removing an item from a locked
			// document throws ObjectIsLockedException.
			Quantity = 0;

			// Later items shift up by one to close the gap. Removing index 1 from items 0 to 3
			// renumbers items 2 and 3 as 1 and 2.
			foreach (Item item in Document.Items)
			{
				if (item.Index > Index)
				{
					item.SkewIndex(-1);
				}
			}

			base.OnRemove();
		}

		#endregion

		#region IsBeingCopied

		private bool _isBeingCopied;

		[NotPersistent]
		protected virtual bool IsBeingCopied
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _isBeingCopied; }
		}

		#endregion

		#region CopyTo()

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Item CopyTo(ItemsDocument targetParent, bool negatives)
		{
			Item item = targetParent.AppendNewItem();
			item.SetProtectedProperty("Source", this);
			// The flag stops OnPropertyChanged from reloading product data over the copied fields.
			// It is cleared in the finally block even if copying throws.
			item._isBeingCopied = true;

			try
			{
				foreach (Field f in Type.Fields)
				{
					// A field is copied only if the target type has a field of the same name and
					// CopyField accepts it.
					if (item.Type.Fields[f.Name] != null && CopyField(f))
					{
						// With negatives set, a decimal Quantity is copied with its sign flipped,
						// so 5 becomes -5.
						if (f.Name == "Quantity" && negatives)
							item.SetProperty(f.Name, GetProperty(f.Name) is decimal ? (object)(-(decimal)GetProperty(f.Name)) : GetProperty(f.Name));
						else
							item.SetProperty(f.Name, GetProperty(f.Name));
					}
				}
				return item;
			}
			finally
			{
				item._isBeingCopied = false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Transactional(TransactionMode.Disabled)]
		protected virtual bool CopyField(Field f)
		{
			// Skips base DataObject fields, paired inverse fields, read-only properties, and
			// Source and Index, which CopyTo and AppendNewItem set themselves.
			return
				!Domain.Types[typeof(DataObject)].Fields.Contains(f) &&
				Type.GetPairTo(f) == null &&
				f.PropertyInfo.CanWrite &&
				f.Name != "Source" &&
				f.Name != "Index";
		}
		#endregion

		#region Property handling

		#region OnSetProperty

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// Once the item has a document, Parent cannot be set to a different non-null value.
			if (name == "Parent" && Document != null && value != null)
				throw new InvalidOperationException("Item - Parent cannot be changed");

			if (IsFieldLocked(name))
				throw new ObjectIsLockedException(Document);

			base.OnSetProperty(name, culture, value);
		}
		#endregion

		#region OnPropertyChanged
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// Assigning a product reloads code, unit and description, except while CopyTo is
			// running.
			if (name == "Product" && value != null && !_isBeingCopied)
			{
				LoadFromProduct((Product)value);
			}
			if (name == "ProductCode")
			{
				// The lookup runs only when the code, the product or the product's code disagree.
				// When LoadFromProduct sets ProductCode, all three already agree, so no lookup
				// runs and the assignment does not loop.
				if (!ProductCode.Equals(value) || (Product == null) || (Product != null && Product.Code != ProductCode))
				{
					Product product = Lookup.Product(Document.CompanyProfile, ((string)value));
					if (product != Product)
						Product = product;
				}
			}

			// A Quantity over a non-zero cap is reset to the cap: with a cap of 10, setting 12
			// gives 10. The nested set sees 10, which is not greater than the cap, and stops.
			if (name == "Quantity" && MaximumQuantity != 0 && (decimal)value > MaximumQuantity)
			{
				Quantity = MaximumQuantity;
			}

			base.OnPropertyChanged(name, culture, value);
		}
		#endregion

		#region IsFieldLocked()
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual bool IsFieldLocked(string name)
		{
			ItemsDocument doc = Document;
			// In a locked document every field except Product is refused.
			if (doc != null && doc.IsLocked)
			{
				if (name != "Product") return true;
			}
			return false;
		}
		#endregion

		#region LoadFromProduct()
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void LoadFromProduct(Product product)
		{
			if (product == null) throw new ArgumentNullException("product");

			ProductCode = product.Code;
			Unit = product.Unit;
			Description = product.Description;
		}
		#endregion

		#endregion

		#region Index management
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SkewIndex(int delta)
		{
			// Moves only this item's index; its neighbours are not adjusted.
			SetProtectedProperty("Index", Index + delta);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void SetIndex(int newIndex)
		{
			int oldIndex = Index;

			int delta;
			string condition;
			// Moving from 1 to 3 shifts the items at 2 and 3 back to 1 and 2. Moving from 3 to 1
			// shifts the items at 1 and 2 forward to 2 and 3. Both conditions exclude oldIndex, so
			// the moved item itself is not skewed.
			if (newIndex > oldIndex)
			{
				delta = -1;
				condition = "{Index} > " + oldIndex + " and {Index} <= " + newIndex;
			}
			else
			{
				delta = 1;
				condition = "{Index} < " + oldIndex + " and {Index} >= " + newIndex;
			}


			foreach (Item item in Document.Items.CreateQuery("Select Item Where " +
				condition).Execute())
			{
				item.SkewIndex(delta);
			}

			// The new index is written only after the neighbours have shifted, which leaves the
			// positions contiguous.
			SetProtectedProperty("Index", newIndex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void MoveDown()
		{
			int next = Index + 1;
			// Moving past either end of the list does nothing.
			if (next < Document.Items.Count)
			{
				SetIndex(next);
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void MoveUp()
		{
			int prev = Index - 1;
			if (prev >= 0)
			{
				SetIndex(prev);
			}
		}
		#endregion

		#region Document related

		/// <summary>
		/// Empty hooks that subclasses override to react to the document being sent or returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void OnDocumentSent()
		{
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void OnDocumentReturned()
		{
		}


		#region Stock related

		/// <summary>
		/// Creates a user defined product linked to this item.
		/// </summary>
		/// <returns>The user defined product.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual Product CreateProduct()
		{
			// The new product takes the item's code, unit and description; the item itself is not
			// changed.
			Product product = Create.Product(Document.CompanyProfile, ProductCode);
			product.Unit = Unit;
			product.Description = Description;
			return product;
		}

		#endregion
		#endregion
	}
}
