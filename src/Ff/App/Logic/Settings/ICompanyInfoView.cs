/*
 * Composite company settings page. It implements ICompositeView, so its host can activate a child
 * view and show or hide it. It exposes one controller for each section, from phone numbers to
 * market research.
 */
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface ICompanyInfoView : IView, ICompositeView
	{
		PhoneNumbersController PhoneNumbers { get; }
		NameAndAddressController NameAndAddress { get; }
		EmailAddressesController EmailAddresses { get; }
		BankAccountController BankAccounts { get; }
		LegalCompanyInformationController LegalCompanyInformation { get; }
		MarketResearchRegistrationController MarketResearch { get; }
	}
}
