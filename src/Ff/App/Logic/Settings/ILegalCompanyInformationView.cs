/*
 * Legal company information page that exposes its controller and binds a company profile.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface ILegalCompanyInformationView : IView
	{
		LegalCompanyInformationController Controller { get; }

		void SetDataBinding(CompanyProfile companyProfile);
	}
}
