using System;
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// A category for <see cref="Product"/> classification.
	/// </summary>
	/// <remarks>Unlike <see cref="ProductGroup"/>, there is no hierarchy for product categories.</remarks>
	public abstract class ProductCategory : OwnedEntity
	{
		/// <summary>
		/// Gets a category name.
		/// </summary>
		[Length(50)]
		public abstract string Name
		{
			get;
		}

		#region Callbacks

		/// <summary>
		/// Both arguments are required; an empty name is rejected with ArgumentNullException as
		/// well as null. The collection's owner becomes this category's owner before it is added,
		/// so the category never sits in a collection with a different owner.
		/// </summary>
		protected virtual void OnCreate(DataObjectCollection <ProductCategory> collection, string name)
		{
			if (collection == null) {
				throw new ArgumentNullException ("collection");
			}
			if (String.IsNullOrEmpty (name)) {
				throw new ArgumentNullException ("name");
			}
			OnCreate (collection.Owner);
			SetProtectedProperty("Name", name);
			collection.Add(this);
		}

		#endregion

		#region Formatting

		/// <summary>
		/// Returns a simple string representation of the category.
		/// </summary>
		/// <returns>A string representation of the category.</returns>
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}
}
