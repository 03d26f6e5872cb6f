using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.Customers
{
	partial class CustomerDetailsControl
	{
		private TableLayoutPanel table;
		private WinfraNumericEditor txtNumber;
		private WinfraTextEditor txtSalutation;
		private WinfraTextEditor txtName;
		private WinfraTextEditor txtContactPerson;
		private WinfraTextEditor txtVatNumber;
		private WinfraTextEditor txtCustomerReference;
		private WinfraTextEditor txtNotes;
		private AddressChooserControl billingAddress;
		private AddressChooserControl deliveryAddress;
		private PhoneNumbersControl phoneNumbers;
		private EmailAddressesControl emailAddresses;
		private CustomFieldDropDown cmbCustomField;
		private Infragistics.Win.Misc.UltraLabel lblCustomField;

		private void InitializeComponent()
		{
			this.txtNumber = new WinfraNumericEditor();
			this.txtSalutation = new WinfraTextEditor();
			this.txtName = new WinfraTextEditor();
			this.txtContactPerson = new WinfraTextEditor();
			this.txtVatNumber = new WinfraTextEditor();
			this.txtCustomerReference = new WinfraTextEditor();
			this.txtNotes = new WinfraTextEditor();
			this.billingAddress = new AddressChooserControl();
			this.deliveryAddress = new AddressChooserControl();
			this.phoneNumbers = new PhoneNumbersControl();
			this.emailAddresses = new EmailAddressesControl();
			this.cmbCustomField = new CustomFieldDropDown();
			((System.ComponentModel.ISupportInitialize)(this.billingAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deliveryAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneNumbers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emailAddresses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// editors bound to the customer
			// 
			this.bm.SetBindingExpression(this.txtNumber, "EditingObject.Number");
			this.txtNumber.MaskInput = "nnnnnnnnn";
			this.txtNumber.MinValue = 0;
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.PromptChar = ' ';
			this.bm.SetBindingExpression(this.txtSalutation, "EditingObject.Salutation");
			this.txtSalutation.Name = "txtSalutation";
			this.bm.SetBindingExpression(this.txtName, "EditingObject.Name");
			this.txtName.Name = "txtName";
			this.bm.SetBindingExpression(this.txtContactPerson, "EditingObject.ContactPerson");
			this.txtContactPerson.Name = "txtContactPerson";
			this.bm.SetBindingExpression(this.txtVatNumber, "EditingObject.VatNumber");
			this.txtVatNumber.Name = "txtVatNumber";
			this.bm.SetBindingExpression(this.txtCustomerReference, "EditingObject.CustomerReference");
			this.txtCustomerReference.Name = "txtCustomerReference";
			this.bm.SetBindingExpression(this.cmbCustomField, "EditingObject.CustomField1");
			this.cmbCustomField.DataEnabled = true;
			this.cmbCustomField.Name = "cmbCustomField";
			this.cmbCustomField.NoneSelectedText = string.Empty;
			this.bm.SetBindingExpression(this.txtNotes, "EditingObject.Notes");
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Height = 60;
			// 
			// sub-views with their own controllers
			// 
			this.bm.SetBindingExpression(this.billingAddress, null);
			this.billingAddress.Name = "billingAddress";
			this.billingAddress.Size = new System.Drawing.Size(306, 90);
			this.bm.SetBindingExpression(this.deliveryAddress, null);
			this.deliveryAddress.AttnVisible = true;
			this.deliveryAddress.Name = "deliveryAddress";
			this.deliveryAddress.Size = new System.Drawing.Size(306, 90);
			this.bm.SetBindingExpression(this.phoneNumbers, null);
			this.phoneNumbers.Name = "phoneNumbers";
			this.bm.SetBindingExpression(this.emailAddresses, null);
			this.emailAddresses.Name = "emailAddresses";
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.CustomerNumber + ":", this.txtNumber);
			ViewLayout.AddRow(this.table, Dialogs.CustomerTitle + ":", this.txtSalutation);
			ViewLayout.AddRow(this.table, Dialogs.GeneralName + ":", this.txtName);
			ViewLayout.AddRow(this.table, Dialogs.ContactPerson + ":", this.txtContactPerson);
			ViewLayout.AddRow(this.table, Dialogs.VatNumber + ":", this.txtVatNumber);
			ViewLayout.AddRow(this.table, Dialogs.CustomerReference + ":", this.txtCustomerReference);
			ViewLayout.AddRow(this.table, Dialogs.BillingAddress + ":", this.billingAddress);
			ViewLayout.AddRow(this.table, Dialogs.DeliveryAddress + ":", this.deliveryAddress);
			ViewLayout.AddRow(this.table, Dialogs.PhoneNumbers + ":", this.phoneNumbers);
			ViewLayout.AddRow(this.table, Dialogs.EmailAddresses + ":", this.emailAddresses);
			this.lblCustomField = ViewLayout.AddRow(this.table, Dialogs.CustomField + ":", this.cmbCustomField);
			ViewLayout.AddRow(this.table, Dialogs.Notes + ":", this.txtNotes);
			// 
			// CustomerDetailsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScroll = true;
			this.bm.SetBindingExpression(this, null);
			this.Name = "CustomerDetailsControl";
			this.Size = new System.Drawing.Size(520, 640);
			((System.ComponentModel.ISupportInitialize)(this.billingAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deliveryAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneNumbers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emailAddresses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
