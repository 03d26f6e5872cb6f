/*
 * VAT codes list filtered by a query string, with a read-only selected code.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IVatCodesView : IView
	{
		VatCodesController Controller { get; }
		VatCode SelectedVatCode { get; }
		void LoadVatCodes(string query);
	}
}
