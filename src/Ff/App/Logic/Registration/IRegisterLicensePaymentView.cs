/*
 * Billing and bank fields of a license payment step. All are read-write strings except
 * UseDirectDebit, which is a bool.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Registration
{
    public interface IRegisterLicensePaymentView : IView
	{
		string BillingName { get; set; }
		string BillingAddress1 { get; set; }
		string BillingAddress2 { get; set; }
		string BillingPostalCode { get; set; }
		string BillingCity { get; set; }
		string AccountHolder { get; set; }
		string AccountNumber { get; set; }
		string BankCode { get; set; }
		string BankName { get; set; }
		bool UseDirectDebit { get; set; }

		/// <summary>
		/// Second group of billing fields: salutation, company, VAT number and email, again all
		/// strings.
		/// </summary>
		string BillingSalutation { get; set; }
		string BillingCompany { get; set; }
		string VatNumber { get; set; }
		string BillingEmail { get; set; }
	}
}
