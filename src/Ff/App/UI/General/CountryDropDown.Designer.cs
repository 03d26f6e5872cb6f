using System.Collections.Generic;
using System.Windows.Forms;
using Alrato.WinForms;

namespace Alrato.Ff.App.UI.General
{
    // Generation info:
    // - Class: Alrato.Ff.App.UI.General.CountryDropDown
    // - Project: Galsarix
    // - Class library: Galsarix UI
    // - Date generated: 6/22/2008 6:44:17 PM
	public class CountryDropDown : Alrato.Ff.App.Logic.EntityDropDownBase<Alrato.Ff.Core.Entities.Country>
	{
        /// <buildtool generated="true" recommitwhen="never"/>
        protected override string ResolveItemCaption(Alrato.Ff.Core.Entities.Country item)
        {
            return item.Name;
        }

        /// <buildtool generated="true" recommitwhen="never"/>
        protected override IEnumerable<Alrato.Ff.Core.Entities.Country> EnumerateItems()
        {
            foreach (Alrato.Ff.Core.Entities.Country item in Alrato.Ff.App.Logic.DataContext.Session.CreateQuery("Select Country Order By {Name}").Execute()) {
                yield return item;
            }
        }
	}

}
