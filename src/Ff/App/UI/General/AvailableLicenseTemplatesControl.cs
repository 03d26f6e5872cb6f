/*
 * Lists the LicenseTemplateData entries handed to LoadTemplates, each shown by its Name, and
 * reports the picked entry through SelectedLicenseTemplate for
 * AvailableLicenseTemplatesController.
 */
using System.Collections.Generic;

using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// The licences that can be bought for the company profile, to pick one from.
	/// </summary>
	public partial class AvailableLicenseTemplatesControl : ControlBase, IAvailableLicenseTemplatesView
	{
		public AvailableLicenseTemplatesControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new AvailableLicenseTemplatesController(this);
		}

		public new AvailableLicenseTemplatesController Controller
		{
			// The cast holds only while CreateController returns this controller type.
			get { return (AvailableLicenseTemplatesController) base.Controller; }
		}

		public void LoadTemplates(IList<LicenseTemplateData> templates)
		{
			list.Items.Clear();
			if (templates != null)
			{
				foreach (LicenseTemplateData item in templates)
					list.Items.Add(item);
			}
			// Loading preselects the first template, so SelectedLicenseTemplate is null only when
			// the given list is null or empty.
			SelectFirst();
		}

		public LicenseTemplateData SelectedLicenseTemplate
		{
			get { return list.SelectedItem as LicenseTemplateData; }
		}

		public void SelectFirst()
		{
			if (list.Items.Count > 0)
				list.SelectedIndex = 0;
		}
	}
}
