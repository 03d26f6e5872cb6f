using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Registration
{
	partial class RegisterCompanyProfileInfoControl
	{
		private TableLayoutPanel table;
		private CountryDropDown cmbCountry;
		private WinfraTextEditor txtCompanyName;
		private WinfraTextEditor txtAddress1;
		private WinfraTextEditor txtAddress2;
		private WinfraTextEditor txtPostalCode;
		private WinfraTextEditor txtCity;
		private WinfraTextEditor txtEmail;
		private WinfraTextEditor txtTelephone;
		private WinfraTextEditor txtOrganisationNumber;
		private WinfraTextEditor txtActivationCode;

		private void InitializeComponent()
		{
			this.cmbCountry = new CountryDropDown();
			this.txtCompanyName = new WinfraTextEditor();
			this.txtAddress1 = new WinfraTextEditor();
			this.txtAddress2 = new WinfraTextEditor();
			this.txtPostalCode = new WinfraTextEditor();
			this.txtCity = new WinfraTextEditor();
			this.txtEmail = new WinfraTextEditor();
			this.txtTelephone = new WinfraTextEditor();
			this.txtOrganisationNumber = new WinfraTextEditor();
			this.txtActivationCode = new WinfraTextEditor();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.cmbCountry, null);
			this.cmbCountry.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbCountry.Name = "cmbCountry";
			this.txtCompanyName.Name = "txtCompanyName";
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress2.Name = "txtAddress2";
			this.txtPostalCode.Name = "txtPostalCode";
			this.txtCity.Name = "txtCity";
			this.txtEmail.Name = "txtEmail";
			this.txtTelephone.Name = "txtTelephone";
			this.txtOrganisationNumber.Name = "txtOrganisationNumber";
			this.txtActivationCode.Name = "txtActivationCode";
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.Country + ":", this.cmbCountry);
			ViewLayout.AddRow(this.table, Dialogs.CompanyName + ":", this.txtCompanyName);
			ViewLayout.AddRow(this.table, Dialogs.Address + ":", this.txtAddress1);
			ViewLayout.AddRow(this.table, "", this.txtAddress2);
			ViewLayout.AddRow(this.table, Dialogs.Zip + ":", this.txtPostalCode);
			ViewLayout.AddRow(this.table, Strings.ExportCustomersAdrCity + ":", this.txtCity);
			ViewLayout.AddRow(this.table, Dialogs.Email + ":", this.txtEmail);
			ViewLayout.AddRow(this.table, Dialogs.Telephone + ":", this.txtTelephone);
			ViewLayout.AddRow(this.table, Dialogs.RegistrationNumber + ":", this.txtOrganisationNumber);
			ViewLayout.AddRow(this.table, Dialogs.ActivationCode + ":", this.txtActivationCode);
			// 
			// RegisterCompanyProfileInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "RegisterCompanyProfileInfoControl";
			this.Size = new System.Drawing.Size(460, 300);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
