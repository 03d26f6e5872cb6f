/*
 * Fills a view with an account's online company profiles. Load(FsAccount) fetches the list from
 * the account inside TryExecTransactionally and passes it to Load(IList), which callers that
 * already hold a list can use directly.
 */
using System.Collections.Generic;

using Alrato.Ff.Core.Entities;

using DataObjects.NET;
using Alrato.Ff.Core.Services;
using Alrato.Common.CommonService;

namespace Alrato.Ff.App.Logic.Shared
{
    public class AvailableCompanyProfilesController : ControlControllerBase
    {
        public AvailableCompanyProfilesController(IAvailableCompanyProfilesView view)
            : base(view)
        {
        }

        #region View

        public IAvailableCompanyProfilesView View
        {
            get { return (IAvailableCompanyProfilesView)base.View; }
        }

        #endregion

        public void Load(FsAccount account)
        {
            IList<CompanyProfileData> profiles = null;
            // profiles starts as null, so the view receives null whenever the delegate does not
            // assign it.
            TryExecTransactionally(delegate { profiles = account.GetOnlineCompanyProfiles(true); }, true);
            Load(profiles);
        }

        public void Load(IList<CompanyProfileData> profiles)
        {
            View.LoadCompanyProfiles(profiles);
        }
    }
}
