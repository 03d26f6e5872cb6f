/*
 * Form fields of a company profile registration step, each a read-write property the presenter
 * fills and reads back. Country is an entity; every other field is a string.
 */
using Alrato.Ff.Core.Entities;


namespace Alrato.Ff.App.Logic.Registration
{
	public interface IRegisterCompanyProfileInfoView : IView
	{
		Country Country { get; set; }
		string CompanyName { get; set; }
		string Address1 { get; set; }
		string Address2 { get; set; }
		string PostalCode { get; set; }
		string City { get; set; }		
		string Email { get; set; }
		string Telephone { get; set; }
		string OrganisationNumber { get; set; }
		string ActivationCode { get; set; }
	}
}
