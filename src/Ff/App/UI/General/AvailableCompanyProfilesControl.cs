/*
 * Lists the CompanyProfileData entries handed to LoadCompanyProfiles, each shown by its Name, and
 * reports the picked entry through SelectedCompanyProfile for AvailableCompanyProfilesController.
 */
using System.Collections.Generic;

using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// The company profiles of an online account, to pick the one to register on this computer.
	/// </summary>
	public partial class AvailableCompanyProfilesControl : ControlBase, IAvailableCompanyProfilesView
	{
		public AvailableCompanyProfilesControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new AvailableCompanyProfilesController(this);
		}

		public new AvailableCompanyProfilesController Controller
		{
			// The cast holds only while CreateController returns this controller type.
			get { return (AvailableCompanyProfilesController) base.Controller; }
		}

		/// <summary>
		/// Null empties the list; loading selects nothing, so callers use SelectFirst when a
		/// default pick is wanted.
		/// </summary>
		public void LoadCompanyProfiles(IList<CompanyProfileData> profiles)
		{
			list.Items.Clear();
			if (profiles != null)
			{
				foreach (CompanyProfileData item in profiles)
					list.Items.Add(item);
			}
		}

		public CompanyProfileData SelectedCompanyProfile
		{
			get { return list.SelectedItem as CompanyProfileData; }
		}

		public void SelectFirst()
		{
			// On an empty list nothing is selected, and SelectedCompanyProfile stays null.
			if (list.Items.Count > 0)
				list.SelectedIndex = 0;
		}
	}
}
