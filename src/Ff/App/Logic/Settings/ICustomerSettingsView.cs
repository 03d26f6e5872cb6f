/*
 * Customer settings page that loads a company profile and binds to a customer.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface ICustomerSettingsView : IView
	{
		void LoadCompanyProfile(CompanyProfile companyProfile);
		void SetDataBinding(Customer customer);
	}
}
