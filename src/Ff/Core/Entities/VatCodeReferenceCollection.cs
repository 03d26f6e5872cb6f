using System;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a collection of <see cref="VatCodeReference"/>s.
	/// </summary>
	[Serializable]
	public abstract class VatCodeReferenceCollection : DataObjectCollection<VatCodeReference>
	{
		#region DataObject methods

		/// <summary>
		/// Initializes a new instance of the <see cref="VatCodeReferenceCollection"/> class.
		/// </summary>
		/// <param name="itemType">Type of the item.</param>
		[CoverMethod]
		protected VatCodeReferenceCollection(Type itemType)
			: base(itemType)
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Finds a <see cref="VatCodeReference"/> in the collection by <see cref="VatZone"/>.
		/// </summary>
		/// <param name="zone">The zone.</param>
		/// <returns>The found <see cref="VatCodeReference"/> or <see langword="null"/> if not found.</returns>
		[CoverMethod(Inline = true)]
		public virtual VatCodeReference FindByRegion(VatZone zone)
		{
			// Returns the first match only; any further references for the same zone are not
			// returned, and validity dates are not considered.
			foreach (var reference in this)
			{
				if (reference.Zone == zone)
				{
					return reference;
				}
			}

			return null;
		}

		#endregion
	}
}
