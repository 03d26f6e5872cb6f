using System;
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// A supplier (producer) for <see cref="Product"/> description.
	/// </summary>
	public abstract class ProductSupplier : OwnedEntity
	{
		/// <summary>
		/// Gets a supplier description.
		/// </summary>
		[Length(50)]
		public abstract string Name
		{
			get;
		}

		#region Callbacks

		/// <summary>
		/// Same creation rules as ProductCategory: null collection or null/empty name throws, owner
		/// comes from the collection, and the supplier is added to it last.
		/// </summary>
		protected virtual void OnCreate(DataObjectCollection<ProductSupplier> collection, string name)
		{
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			if (String.IsNullOrEmpty(name)) {
				throw new ArgumentNullException("name");
			}
			base.OnCreate(collection.Owner);
			SetProtectedProperty("Name", name);
			collection.Add(this);
		}

		#endregion

		#region Formatting

		/// <summary>
		/// Returns a simple string representation of the supplier.
		/// </summary>
		/// <returns>A string representation of the supplier.</returns>
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}
}
