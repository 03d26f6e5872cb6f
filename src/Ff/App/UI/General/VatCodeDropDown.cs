/*
 * Lists the VAT codes of the assigned country in the collection's own order, captioned by name;
 * with no country set the list is empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the VAT codes of <see cref="Country"/>.
	/// </summary>
	public class VatCodeDropDown : EntityDropDownBase<VatCode>
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Country Country { get; set; }

		/// <summary>
		/// As an iterator this runs lazily, so Country is read only when the items are enumerated.
		/// </summary>
		protected override IEnumerable<VatCode> EnumerateItems()
		{
			if (Country != null)
			{
				foreach (VatCode item in Country.VatCodes)
					yield return item;
			}
		}

		protected override string ResolveItemCaption(VatCode item)
		{
			return item.Name;
		}
	}
}
