/*
 * Shows the price lists of the assigned company profile, fetched by a query that orders them by
 * name and captioned by name; with no profile set the list is empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the price lists of <see cref="CompanyProfile"/>, sorted by name.
	/// </summary>
	public class PriceListDropDown : EntityDropDownBase<PriceList>
	{
		/// <summary>
		/// Hidden from designer serialization, so the profile is assigned in code at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CompanyProfile CompanyProfile { get; set; }

		protected override IEnumerable<PriceList> EnumerateItems()
		{
			if (CompanyProfile != null)
			{
				foreach (PriceList item in CompanyProfile.PriceLists.CreateQuery("Select PriceList Order By {Name}").Execute())
					yield return item;
			}
		}

		protected override string ResolveItemCaption(PriceList item)
		{
			return item.Name;
		}
	}
}
