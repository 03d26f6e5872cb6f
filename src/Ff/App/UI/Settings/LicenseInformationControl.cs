using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Shows the licence key and its expiry date, with a button to renew the licence.
	/// </summary>
	public partial class LicenseInformationControl : ControlBase, ILicenseInformationView
	{
		public LicenseInformationControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new LicenseInformationController(this);
		}

		public new LicenseInformationController Controller
		{
			get { return (LicenseInformationController) base.Controller; }
		}

		public string LicenseKey
		{
			set { lblLicenseKey.Text = value; }
		}

		public string LicenseExpires
		{
			set { lblLicenseExpires.Text = value; }
		}

		private void btnRenew_Click(object sender, EventArgs e)
		{
			Controller.ShowRenewLicenseWizard();
		}
	}
}
