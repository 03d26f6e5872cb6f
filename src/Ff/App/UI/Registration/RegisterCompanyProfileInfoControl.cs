/*
 * Wizard page whose properties read and write the editors directly, so the entered values live
 * only in the controls and the controller gets them through IRegisterCompanyProfileInfoView. The
 * country drop-down is filled again each time the page loads.
 */
using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Registration;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Registration
{
	/// <summary>
	/// Wizard step asking the data of the company profile to register: country, name, address,
	/// e-mail, telephone, organisation number and activation code.
	/// </summary>
	public partial class RegisterCompanyProfileInfoControl : ControlBase, IRegisterCompanyProfileInfoView
	{
		public RegisterCompanyProfileInfoControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reloading the country list would drop the current choice, so the value is read before
		/// Reload and put back after it. A country set before the page loads therefore survives the
		/// reload.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Country country = cmbCountry.Value;
			cmbCountry.Reload();
			cmbCountry.Value = country;
			base.OnLoad(e);
		}

		/// <summary>
		/// Each property below returns the editor's current text or value at the time of the call,
		/// not a copy taken earlier.
		/// </summary>
		public Country Country
		{
			get { return cmbCountry.Value; }
			set { cmbCountry.Value = value; }
		}

		public string CompanyName
		{
			get { return txtCompanyName.Text; }
			set { txtCompanyName.Text = value; }
		}

		public string Address1
		{
			get { return txtAddress1.Text; }
			set { txtAddress1.Text = value; }
		}

		public string Address2
		{
			get { return txtAddress2.Text; }
			set { txtAddress2.Text = value; }
		}

		public string PostalCode
		{
			get { return txtPostalCode.Text; }
			set { txtPostalCode.Text = value; }
		}

		public string City
		{
			get { return txtCity.Text; }
			set { txtCity.Text = value; }
		}

		public string Email
		{
			get { return txtEmail.Text; }
			set { txtEmail.Text = value; }
		}

		public string Telephone
		{
			get { return txtTelephone.Text; }
			set { txtTelephone.Text = value; }
		}

		public string OrganisationNumber
		{
			get { return txtOrganisationNumber.Text; }
			set { txtOrganisationNumber.Text = value; }
		}

		public string ActivationCode
		{
			get { return txtActivationCode.Text; }
			set { txtActivationCode.Text = value; }
		}
	}
}
