using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.General
{
	partial class AddressChooserDropDownControl
	{
		private ListBox lstAddresses;
		private TableLayoutPanel table;
		private WinfraTextEditor txtAttn;
		private UltraLabel lblAttn;
		private WinfraTextEditor txtAddress1;
		private WinfraTextEditor txtAddress2;
		private WinfraTextEditor txtAddress3;
		private WinfraTextEditor txtPostalCode;
		private WinfraTextEditor txtCity;
		private WinfraTextEditor txtCountry;
		private VatZoneDropDown cmbVatZone;
		private UltraLabel lblVatZone;
		private UltraButton btnNew;
		private UltraButton btnChange;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.lstAddresses = new ListBox();
			this.txtAttn = new WinfraTextEditor();
			this.txtAddress1 = new WinfraTextEditor();
			this.txtAddress2 = new WinfraTextEditor();
			this.txtAddress3 = new WinfraTextEditor();
			this.txtPostalCode = new WinfraTextEditor();
			this.txtCity = new WinfraTextEditor();
			this.txtCountry = new WinfraTextEditor();
			this.cmbVatZone = new VatZoneDropDown();
			this.btnNew = new UltraButton();
			this.btnChange = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lstAddresses: the known addresses; picking one uses it
			// 
			this.bm.SetBindingExpression(this.lstAddresses, null);
			this.lstAddresses.Dock = DockStyle.Top;
			this.lstAddresses.Height = 60;
			this.lstAddresses.IntegralHeight = false;
			this.lstAddresses.Name = "lstAddresses";
			this.lstAddresses.SelectedIndexChanged += new System.EventHandler(this.lstAddresses_SelectedIndexChanged);
			this.txtAttn.Name = "txtAttn";
			this.txtAttn.Visible = false;
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress2.Name = "txtAddress2";
			this.txtAddress3.Name = "txtAddress3";
			this.txtPostalCode.Name = "txtPostalCode";
			this.txtCity.Name = "txtCity";
			this.txtCountry.Name = "txtCountry";
			this.cmbVatZone.Name = "cmbVatZone";
			this.cmbVatZone.NoneSelectedText = null;
			this.btnNew.Name = "btnNew";
			this.btnNew.Text = Dialogs.ToolbarNewObject;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			this.btnChange.Name = "btnChange";
			this.btnChange.Text = Dialogs.Change;
			this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// table
			// 
			this.Controls.Add(this.lstAddresses);
			this.table = ViewLayout.CreateTable(this);
			this.table.Dock = DockStyle.Fill;
			this.table.BringToFront();
			this.bm.SetBindingExpression(this.table, null);
			this.lblAttn = ViewLayout.AddRow(this.table, Dialogs.Attn + ":", this.txtAttn);
			this.lblAttn.Visible = false;
			ViewLayout.AddRow(this.table, Dialogs.Address + ":", this.txtAddress1);
			ViewLayout.AddRow(this.table, "", this.txtAddress2);
			ViewLayout.AddRow(this.table, "", this.txtAddress3);
			ViewLayout.AddRow(this.table, Dialogs.Zip + ":", this.txtPostalCode);
			ViewLayout.AddRow(this.table, Strings.ExportCustomersAdrCity + ":", this.txtCity);
			ViewLayout.AddRow(this.table, Dialogs.Country + ":", this.txtCountry);
			this.lblVatZone = ViewLayout.AddRow(this.table, Dialogs.VatZone + ":", this.cmbVatZone);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnChange, this.btnNew);
			// 
			// AddressChooserDropDownControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Name = "AddressChooserDropDownControl";
			this.Size = new System.Drawing.Size(306, 277);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
