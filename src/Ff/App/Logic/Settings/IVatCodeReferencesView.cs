/*
 * VAT code references list filtered by a query string, with a read-only selected item and loading
 * of country settings.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IVatCodeReferencesView : IView
	{
		VatCodeReferencesController Controller { get; }
		VatCodeReference SelectedVatCodeReference { get; }
		void LoadVatCodeReferences(string query);
		void LoadCountrySettings(Country country);
	}
}
