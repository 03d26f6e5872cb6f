/*
 * VAT options page that loads a company profile and binds sales document options.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface ISalesDocumentVatOptionsView : IView
	{
		void LoadCompanyProfile(CompanyProfile companyProfile);
		void SetDataBinding(SalesDocumentOptions salesDocumentOptions);
	}
}
