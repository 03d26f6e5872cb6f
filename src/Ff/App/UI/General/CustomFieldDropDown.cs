using System.Collections.Generic;
using System.ComponentModel;

using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of the values of a custom field, such as the company's
	/// <see cref="CompanyProfile.CustomField1Values"/>.
	/// </summary>
	public class CustomFieldDropDown : EntityDropDownBase<CustomField>
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataObjectCollection<CustomField> CustomFields { get; set; }

		protected override IEnumerable<CustomField> EnumerateItems()
		{
			if (CustomFields != null)
			{
				foreach (CustomField item in CustomFields)
					yield return item;
			}
		}

		protected override string ResolveItemCaption(CustomField item)
		{
			return item.Value;
		}
	}
}
