/*
 * Offers the VAT groups of the assigned country, in collection order and shown by name; no country
 * gives no items.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the VAT groups of <see cref="Country"/>.
	/// </summary>
	public class VatGroupDropDown : EntityDropDownBase<VatGroup>
	{
		/// <summary>
		/// Hidden from designer serialization, so the country is assigned in code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Country Country { get; set; }

		protected override IEnumerable<VatGroup> EnumerateItems()
		{
			if (Country != null)
			{
				foreach (VatGroup item in Country.VatGroups)
					yield return item;
			}
		}

		protected override string ResolveItemCaption(VatGroup item)
		{
			return item.Name;
		}
	}
}
