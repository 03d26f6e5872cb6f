using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Customers;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Customers
{
	/// <summary>
	/// The details of one customer: number, name, contact, VAT number, reference and notes bound
	/// to the customer, with the billing and delivery address choosers, the phone numbers, the
	/// e-mail addresses and the value of the company's own field beside them.
	/// </summary>
	public partial class CustomerDetailsControl : ControlBase, ICustomerDetailsView
	{
		public CustomerDetailsControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new CustomerDetailsController(this);
		}

		public new CustomerDetailsController Controller
		{
			get { return (CustomerDetailsController) base.Controller; }
		}

		public AddressChooserController BillingAddress
		{
			get { return billingAddress.Controller; }
		}

		public AddressChooserController DeliveryAddress
		{
			get { return deliveryAddress.Controller; }
		}

		public PhoneNumbersController PhoneNumbers
		{
			get { return phoneNumbers.Controller; }
		}

		public EmailAddressesController EmailAddresses
		{
			get { return emailAddresses.Controller; }
		}

		public void SetDataBinding(Customer customer)
		{
			LoadCustomField(customer);
			EditingObject = customer;
			billingAddress.SetCustomer(customer);
			deliveryAddress.SetCustomer(customer);
		}

		/// <summary>
		/// The company's own field: its title as caption and its values to choose from, read again
		/// each time the page is shown, as they are set up in the settings.
		/// </summary>
		private void LoadCustomField(Customer customer)
		{
			CompanyProfile companyProfile = customer != null ? customer.CompanyProfile : null;
			string title = companyProfile != null ? companyProfile.CustomField1Title : null;
			lblCustomField.Text = (string.IsNullOrEmpty(title) ? Dialogs.CustomField : title) + ":";
			cmbCustomField.CustomFields = companyProfile != null ? companyProfile.CustomField1Values : null;
			cmbCustomField.Reload();
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			if (Visible && EditingObject is Customer)
				LoadCustomField((Customer) EditingObject);
			base.OnVisibleChanged(e);
		}

		public void ClearTextBoxes()
		{
			txtNumber.Value = null;
			txtSalutation.Text = string.Empty;
			txtName.Text = string.Empty;
			txtContactPerson.Text = string.Empty;
			txtVatNumber.Text = string.Empty;
			txtCustomerReference.Text = string.Empty;
			txtNotes.Text = string.Empty;
		}
	}
}
