/*
 * VAT zones list filtered by a query string, with a read-only selected zone.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IVatZonesView : IView
	{
		VatZonesController Controller { get; }
		VatZone SelectedVatZone { get; }
		void LoadVatZones(string query);
	}
}
