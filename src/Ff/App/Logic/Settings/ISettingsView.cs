/*
 * Top-level settings composite that exposes seven section controllers.
 * RefreshLogoTextOnCompanyNameChange refreshes the logo text when the company name changes.
 */
namespace Alrato.Ff.App.Logic.Settings
{
	public interface ISettingsView : IView, ICompositeView
	{
		CompanyInfoController CompanyInfo { get; }
		NumberSeriesController NumberSeries { get; }
		DocumentLayoutController DocumentLayout { get; }
		DocumentOptionsController DocumentOptions { get; }
		VatController Vat { get; }
		PricesController Prices { get; }
		GeneralController General { get; }

		void RefreshLogoTextOnCompanyNameChange();
	}
}
