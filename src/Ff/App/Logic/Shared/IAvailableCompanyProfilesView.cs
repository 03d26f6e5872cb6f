/*
 * List of CompanyProfileData items with a read-only selection; SelectFirst selects the first
 * entry.
 */
using System.Collections.Generic;
using Alrato.Common.CommonService;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IAvailableCompanyProfilesView : IView
	{
		void LoadCompanyProfiles(IList<CompanyProfileData> list);
		CompanyProfileData SelectedCompanyProfile { get; }
		void SelectFirst();
	}
}
