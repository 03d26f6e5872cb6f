/*
 * Offline license form: a country entity, plus strings for the company name, postal code, license
 * key and organisation number.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Registration
{
	public interface IRegisterOfflineLicenseView : IView
	{
		Country Country { get; set; }
		string CompanyName { get; set; }
		string PostalCode { get; set; }
		string LicenseKey { get; set; }
		string OrganisationNumber { get; set; }
	}
}
