using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Settings
{
	partial class NameAndAddressControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor txtCompany;
		private WinfraTextEditor txtAddress1;
		private WinfraTextEditor txtAddress2;
		private WinfraTextEditor txtPostalCode;
		private WinfraTextEditor txtCity;
		private WinfraTextEditor txtCountry;
		private UltraButton btnChange;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.txtCompany = new WinfraTextEditor();
			this.txtAddress1 = new WinfraTextEditor();
			this.txtAddress2 = new WinfraTextEditor();
			this.txtPostalCode = new WinfraTextEditor();
			this.txtCity = new WinfraTextEditor();
			this.txtCountry = new WinfraTextEditor();
			this.btnChange = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.txtCompany.Name = "txtCompany";
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress2.Name = "txtAddress2";
			this.txtPostalCode.Name = "txtPostalCode";
			this.txtCity.Name = "txtCity";
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.ReadOnly = true;
			this.btnChange.Name = "btnChange";
			this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.table.Name = "table";
			ViewLayout.AddRow(this.table, Dialogs.CompanyName + ":", this.txtCompany);
			ViewLayout.AddRow(this.table, Dialogs.Address + ":", this.txtAddress1);
			ViewLayout.AddRow(this.table, "", this.txtAddress2);
			ViewLayout.AddRow(this.table, Dialogs.Zip + ":", this.txtPostalCode);
			ViewLayout.AddRow(this.table, Strings.ExportCustomersAdrCity + ":", this.txtCity);
			ViewLayout.AddRow(this.table, Dialogs.Country + ":", this.txtCountry);
			ViewLayout.CreateButtonPanel(this, this.btnChange, this.btnCancel);
			// 
			// NameAndAddressControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "NameAndAddressControl";
			this.Size = new System.Drawing.Size(450, 200);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
