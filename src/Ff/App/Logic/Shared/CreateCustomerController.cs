/*
 * Builds a new customer from the form's field values within a single TryExecTransactionally call.
 * It adds a billing address, phone numbers and an email address only for fields that were filled
 * in, then raises CustomerCreated and clears the view. Each time the view becomes visible, the
 * displayed customer number is re-read from the company's customer number series. VAT zones are
 * reloaded for the company profile's country whenever a profile loads. The Cancel event lets a
 * host close the form without creating anything.
 */
using System;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Entities;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Shared
{
	public class CreateCustomerController: ControlControllerBase
	{
		public delegate void CustomerCreatedHandler(Customer customer);
		
		public event CustomerCreatedHandler CustomerCreated;
		
		public CreateCustomerController(ICreateCustomerView view)
			: base(view)
		{
		}

		public new ICreateCustomerView View
		{
			get { return (ICreateCustomerView)base.View; }
		}

		public void OnCreate(int? customerNumber, string salutation, string name, string adr1, string adr2, string postalCode, string city,
							 string country, string contactPerson, string phone, string cellPhone, string telefax, string email, VatZone vatZone, string vatNumber)
		{
			TryExecTransactionally(() =>
			{
				ContextService context = ShellController.Context;
				Customer customer;
				// Without a number, the overload that takes no number is used; otherwise the given
				// value is passed on as the customer number.
				if (!customerNumber.HasValue)
					customer = Create.Customer(context.CompanyProfile, name);
				else
					customer = Create.Customer(context.CompanyProfile, name, customerNumber.Value);

				customer.Salutation = salutation;
				customer.VatNumber = vatNumber;
				// A billing address is created only if at least one address field is non-empty.
				// For example, filling in only the city still creates one, but choosing a VAT zone
				// alone does not.
				if (!String.IsNullOrEmpty(adr1) || !String.IsNullOrEmpty(adr2) || !String.IsNullOrEmpty(city) || !String.IsNullOrEmpty(postalCode) || !String.IsNullOrEmpty(country))
					customer.BillingAddress = Create.Address(customer.Addresses, adr1, adr2, "", city, postalCode, country, vatZone, null);
				customer.ContactPerson = contactPerson;

				// Each phone entry is added only when its text is non-empty, under the localized
				// default name for that kind of number.
				if (!String.IsNullOrEmpty(phone))
					Create.PhoneNumber(customer.PhoneNumbers, Strings.DefaultPhoneNumberName, phone);
				if (!String.IsNullOrEmpty(cellPhone))
					Create.PhoneNumber(customer.PhoneNumbers, Strings.DefaultCellPhoneName, cellPhone);
				if (!String.IsNullOrEmpty(telefax))
					Create.PhoneNumber(customer.PhoneNumbers, Strings.DefaultTelefaxName, telefax);

				// The email entry is named after the customer's name.
				if (!String.IsNullOrEmpty(email))
					Create.EmailAddress(customer.EmailAddresses, name, email);

				// This is raised inside the transactional delegate, before the form is cleared.
				if (CustomerCreated != null)
					CustomerCreated(customer);

				View.Clear();
			}, true);
		}

		public override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (View.Visible)
			{
				// This runs on every transition to visible, so the shown number is fetched anew
				// each time the form appears.
				View.SetCustomerNumber(Context.CompanyProfile.CustomerNumberSeries.PeekCustomerNumber());
			}
		}

		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile(companyProfile);

			// The VAT zone choices depend on the profile's country, so they follow every profile
			// load.
			View.LoadVatZones(companyProfile.Country);
		}

		public void SetName(string name)
		{
			View.SetCustomerName(name);
		}

		public event EventHandler Cancel;

		public void OnCancel()
		{
			// With no subscriber, cancelling does nothing.
			if (Cancel != null)
				Cancel(this, EventArgs.Empty);
		}
	}
}
