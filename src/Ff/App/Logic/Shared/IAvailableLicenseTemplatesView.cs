/*
 * List of LicenseTemplateData items with a read-only selection and its controller. SelectFirst
 * selects the first entry.
 */
using System.Collections.Generic;
using Alrato.Common.CommonService;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IAvailableLicenseTemplatesView : IView
	{
		void LoadTemplates(IList<LicenseTemplateData> templates);
		LicenseTemplateData SelectedLicenseTemplate { get; }
		AvailableLicenseTemplatesController Controller { get; }
		void SelectFirst();
	}
}
