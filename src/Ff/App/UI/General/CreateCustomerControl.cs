using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Quick entry of a new customer: number, name, address, contact, phone numbers, e-mail and
	/// VAT data. OK hands the fields to the controller, which creates the customer.
	/// </summary>
	public partial class CreateCustomerControl : ControlBase, ICreateCustomerView
	{
		public CreateCustomerControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new CreateCustomerController(this);
		}

		public new CreateCustomerController Controller
		{
			get { return (CreateCustomerController) base.Controller; }
		}

		public void SetCustomerNumber(int number)
		{
			txtNumber.Value = number;
		}

		public void Clear()
		{
			txtSalutation.Text = string.Empty;
			txtName.Text = string.Empty;
			txtAddress1.Text = string.Empty;
			txtAddress2.Text = string.Empty;
			txtPostalCode.Text = string.Empty;
			txtCity.Text = string.Empty;
			txtCountry.Text = string.Empty;
			txtContactPerson.Text = string.Empty;
			txtPhone.Text = string.Empty;
			txtCellPhone.Text = string.Empty;
			txtTelefax.Text = string.Empty;
			txtEmail.Text = string.Empty;
			txtVatNumber.Text = string.Empty;
			cmbVatZone.Value = null;
		}

		public void SetCustomerName(string name)
		{
			txtName.Text = name;
		}

		public void FocusName()
		{
			txtName.Focus();
		}

		public void LoadVatZones(Country country)
		{
			cmbVatZone.Country = country;
			cmbVatZone.Reload();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// An empty number (read as 0) lets the customer number series give the next number.
			int value = Convert.ToInt32(txtNumber.Value ?? 0);
			int? number = value > 0 ? value : (int?) null;
			Controller.OnCreate(number, txtSalutation.Text, txtName.Text, txtAddress1.Text, txtAddress2.Text,
				txtPostalCode.Text, txtCity.Text, txtCountry.Text, txtContactPerson.Text, txtPhone.Text,
				txtCellPhone.Text, txtTelefax.Text, txtEmail.Text, cmbVatZone.Value, txtVatNumber.Text);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}
	}
}
