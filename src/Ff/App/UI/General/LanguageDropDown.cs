using System.Collections.Generic;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Drop-down of all languages in the database, by name.
	/// </summary>
	public class LanguageDropDown : EntityDropDownBase<Language>
	{
		protected override IEnumerable<Language> EnumerateItems()
		{
			List<Language> languages = new List<Language>();
			foreach (Language item in DataContext.Session.CreateQuery("Select Language").Execute())
				languages.Add(item);
			// Name is the localised name, not a stored field, so the list is sorted here.
			languages.Sort(delegate(Language a, Language b) { return string.Compare(a.Name, b.Name); });
			return languages;
		}

		protected override string ResolveItemCaption(Language item)
		{
			return item.Name;
		}
	}
}
