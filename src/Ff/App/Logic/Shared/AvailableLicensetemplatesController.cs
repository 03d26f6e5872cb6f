/*
 * Fetches the license templates available to a company profile from the online service and shows
 * them in a view. Loading a company profile into the controller triggers a reload for
 * Context.CompanyProfile; Load can also be called directly and returns the list it gave the view.
 */
using System.Collections.Generic;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Shared
{
    public class AvailableLicenseTemplatesController : ControlControllerBase
    {
        public AvailableLicenseTemplatesController(IAvailableLicenseTemplatesView view) : base(view)
        {
        }

        /// <summary>
        /// Hides the base View; code holding the controller as ControlControllerBase gets the
        /// untyped base property.
        /// </summary>
        public new IAvailableLicenseTemplatesView View
        {
            get { return (IAvailableLicenseTemplatesView) base.View; }
        }


        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);
            // Reloads for Context.CompanyProfile, not the companyProfile argument.
            Load(Context.CompanyProfile);
        }

        public IList<LicenseTemplateData> Load(CompanyProfile companyProfile)
        {
            IList<LicenseTemplateData> templates = null;
            // templates stays null if the delegate does not assign it, and that null is both shown
            // and returned.
            TryExecTransactionally(delegate
                                       {
                                           templates = Session.GetService<OnlineService>().
                                               GetAvailableLicenseTemplates(companyProfile.FsAccount,
                                                                            companyProfile.Number);
                                       }, true);
            View.LoadTemplates(templates);
            return templates;
        }
    }
}
