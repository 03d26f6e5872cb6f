using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents the entity ProductSupplier.
	/// </summary>
	public abstract class ProductSupplier : OwnedEntity
	{
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value></value>
		[DataObjects.NET.Attributes.Length(50)]
		public abstract string Name { get; }

		/// <summary>
		/// Performed on construction.
		/// </summary>
		/// <param name="collection">Operator to add this entity</param>
		/// <param name="name">The supplier.</param>
		/// <remarks>Called from DataObject constructor, so all base class fields are ready. 
		/// Fields are not ready only in derived classes.</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjectCollection<ProductSupplier> collection, string name)
		{
			// Null or empty input throws before any property is set or the entity is added.
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			// Unlike ProductCategory, this calls the base overload explicitly, so a derived
			// OnCreate(owner) override is skipped here.
			base.OnCreate(collection.Owner);
			SetProtectedProperty("Name", name);
			// Added only after Name is set, so every entry in the collection has a name.
			collection.Add(this);
		}

		/// <summary>
		/// Returns <see cref="Name"/>
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Name;
		}
	}
}
