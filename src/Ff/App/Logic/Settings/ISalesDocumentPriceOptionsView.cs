/*
 * Price options page that exposes its controller. SetDataBinding is overloaded to bind either a
 * company profile or a single customer.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface ISalesDocumentPriceOptionsView : IView
	{
		SalesDocumentPriceOptionsController Controller { get; }

		void SetDataBinding(CompanyProfile companyProfile);
		void SetDataBinding(Customer customer);
		void LoadCompanyProfile(CompanyProfile companyProfile);
	}
}
