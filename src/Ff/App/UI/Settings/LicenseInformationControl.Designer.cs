using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Settings
{
	partial class LicenseInformationControl
	{
		private TableLayoutPanel table;
		private WinfraLabel lblLicenseKey;
		private WinfraLabel lblLicenseExpires;
		private UltraButton btnRenew;

		private void InitializeComponent()
		{
			this.lblLicenseKey = new WinfraLabel();
			this.lblLicenseExpires = new WinfraLabel();
			this.btnRenew = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.lblLicenseKey.AutoSize = true;
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseExpires.AutoSize = true;
			this.lblLicenseExpires.Name = "lblLicenseExpires";
			this.btnRenew.AutoSize = true;
			this.btnRenew.Name = "btnRenew";
			this.btnRenew.Text = Dialogs.RenewLicense;
			this.btnRenew.Click += new System.EventHandler(this.btnRenew_Click);
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.LicenseKey + ":", this.lblLicenseKey);
			ViewLayout.AddRow(this.table, Dialogs.LicenseExpires + ":", this.lblLicenseExpires);
			ViewLayout.AddRow(this.table, "", this.btnRenew);
			this.btnRenew.Anchor = AnchorStyles.Left;
			// 
			// LicenseInformationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "LicenseInformationControl";
			this.Size = new System.Drawing.Size(450, 90);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
