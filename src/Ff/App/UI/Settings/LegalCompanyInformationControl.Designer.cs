using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Settings
{
	partial class LegalCompanyInformationControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor txtOwner;
		private WinfraTextEditor txtDirector;
		private WinfraTextEditor txtCompanyRegisterName;
		private WinfraTextEditor txtCompanyRegisterId;
		private WinfraTextEditor txtTaxNumber;
		private WinfraTextEditor txtVatNumber;

		private void InitializeComponent()
		{
			this.txtOwner = new WinfraTextEditor();
			this.txtDirector = new WinfraTextEditor();
			this.txtCompanyRegisterName = new WinfraTextEditor();
			this.txtCompanyRegisterId = new WinfraTextEditor();
			this.txtTaxNumber = new WinfraTextEditor();
			this.txtVatNumber = new WinfraTextEditor();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.txtOwner, "EditingObject.Owner");
			this.txtOwner.Name = "txtOwner";
			this.bm.SetBindingExpression(this.txtDirector, "EditingObject.Director");
			this.txtDirector.Name = "txtDirector";
			this.bm.SetBindingExpression(this.txtCompanyRegisterName, "EditingObject.CompanyRegisterName");
			this.txtCompanyRegisterName.Name = "txtCompanyRegisterName";
			this.bm.SetBindingExpression(this.txtCompanyRegisterId, "EditingObject.CompanyRegisterId");
			this.txtCompanyRegisterId.Name = "txtCompanyRegisterId";
			this.bm.SetBindingExpression(this.txtTaxNumber, "EditingObject.TaxNumber");
			this.txtTaxNumber.Name = "txtTaxNumber";
			this.bm.SetBindingExpression(this.txtVatNumber, "EditingObject.VatNumber");
			this.txtVatNumber.Name = "txtVatNumber";
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.CompanyOwner + ":", this.txtOwner);
			ViewLayout.AddRow(this.table, Dialogs.Director + ":", this.txtDirector);
			ViewLayout.AddRow(this.table, Dialogs.RegistrationOffice + ":", this.txtCompanyRegisterName);
			ViewLayout.AddRow(this.table, Dialogs.RegistrationNumber + ":", this.txtCompanyRegisterId);
			ViewLayout.AddRow(this.table, Dialogs.TaxNumber + ":", this.txtTaxNumber);
			ViewLayout.AddRow(this.table, Dialogs.VatNumber + ":", this.txtVatNumber);
			// 
			// LegalCompanyInformationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "LegalCompanyInformationControl";
			this.Size = new System.Drawing.Size(450, 180);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
