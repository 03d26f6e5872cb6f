using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.General
{
	partial class CreateCustomerControl
	{
		private TableLayoutPanel table;
		private WinfraNumericEditor txtNumber;
		private WinfraTextEditor txtSalutation;
		private WinfraTextEditor txtName;
		private WinfraTextEditor txtAddress1;
		private WinfraTextEditor txtAddress2;
		private WinfraTextEditor txtPostalCode;
		private WinfraTextEditor txtCity;
		private WinfraTextEditor txtCountry;
		private WinfraTextEditor txtContactPerson;
		private WinfraTextEditor txtPhone;
		private WinfraTextEditor txtCellPhone;
		private WinfraTextEditor txtTelefax;
		private WinfraTextEditor txtEmail;
		private VatZoneDropDown cmbVatZone;
		private WinfraTextEditor txtVatNumber;
		private UltraButton btnOK;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.txtNumber = new WinfraNumericEditor();
			this.txtSalutation = new WinfraTextEditor();
			this.txtName = new WinfraTextEditor();
			this.txtAddress1 = new WinfraTextEditor();
			this.txtAddress2 = new WinfraTextEditor();
			this.txtPostalCode = new WinfraTextEditor();
			this.txtCity = new WinfraTextEditor();
			this.txtCountry = new WinfraTextEditor();
			this.txtContactPerson = new WinfraTextEditor();
			this.txtPhone = new WinfraTextEditor();
			this.txtCellPhone = new WinfraTextEditor();
			this.txtTelefax = new WinfraTextEditor();
			this.txtEmail = new WinfraTextEditor();
			this.cmbVatZone = new VatZoneDropDown();
			this.txtVatNumber = new WinfraTextEditor();
			this.btnOK = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.txtNumber.MaskInput = "nnnnnnnnn";
			this.txtNumber.MinValue = 0;
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.PromptChar = ' ';
			this.txtSalutation.Name = "txtSalutation";
			this.txtName.Name = "txtName";
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress2.Name = "txtAddress2";
			this.txtPostalCode.Name = "txtPostalCode";
			this.txtCity.Name = "txtCity";
			this.txtCountry.Name = "txtCountry";
			this.txtContactPerson.Name = "txtContactPerson";
			this.txtPhone.Name = "txtPhone";
			this.txtCellPhone.Name = "txtCellPhone";
			this.txtTelefax.Name = "txtTelefax";
			this.txtEmail.Name = "txtEmail";
			this.cmbVatZone.Name = "cmbVatZone";
			this.cmbVatZone.NoneSelectedText = null;
			this.txtVatNumber.Name = "txtVatNumber";
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = Dialogs.OkButton;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.CustomerNumber + ":", this.txtNumber);
			ViewLayout.AddRow(this.table, Dialogs.CustomerTitle + ":", this.txtSalutation);
			ViewLayout.AddRow(this.table, Dialogs.GeneralName + ":", this.txtName);
			ViewLayout.AddRow(this.table, Dialogs.Address + ":", this.txtAddress1);
			ViewLayout.AddRow(this.table, "", this.txtAddress2);
			ViewLayout.AddRow(this.table, Dialogs.Zip + ":", this.txtPostalCode);
			ViewLayout.AddRow(this.table, Strings.ExportCustomersAdrCity + ":", this.txtCity);
			ViewLayout.AddRow(this.table, Dialogs.Country + ":", this.txtCountry);
			ViewLayout.AddRow(this.table, Dialogs.ContactPerson + ":", this.txtContactPerson);
			ViewLayout.AddRow(this.table, Dialogs.Telephone + ":", this.txtPhone);
			ViewLayout.AddRow(this.table, Dialogs.MobilePhone + ":", this.txtCellPhone);
			ViewLayout.AddRow(this.table, Dialogs.Fax + ":", this.txtTelefax);
			ViewLayout.AddRow(this.table, Dialogs.Email + ":", this.txtEmail);
			ViewLayout.AddRow(this.table, Dialogs.VatZone + ":", this.cmbVatZone);
			ViewLayout.AddRow(this.table, Dialogs.VatNumber + ":", this.txtVatNumber);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnOK);
			// 
			// CreateCustomerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "CreateCustomerControl";
			this.Size = new System.Drawing.Size(400, 460);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
