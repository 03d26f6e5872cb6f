using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
	public abstract class ProductCategory : OwnedEntity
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
		/// <param name="name">The name.</param>
		/// <remarks>Called from DataObject constructor, so all base class fields are ready. 
		/// Fields are not ready only in derived classes.</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjectCollection<ProductCategory> collection, string name)
		{
			// Both checks run before the owner is set, so a failed create leaves the entity
			// unattached.
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			// An empty name is rejected the same as a null one, with the same exception type.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name");
			}
			// The owner is taken from the collection, so the category belongs to whoever owns that
			// collection.
			OnCreate(collection.Owner);
			SetProtectedProperty("Name", name);
			// Added last, so the collection only receives a fully named entity.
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
