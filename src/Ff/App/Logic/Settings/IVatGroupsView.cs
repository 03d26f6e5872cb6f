/*
 * VAT groups list filtered by a query string, with a read-only selected group.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IVatGroupsView : IView
	{
		VatGroupsController Controller { get; }
		VatGroup SelectedVatGroup { get; }
		void LoadVatGroups(string query);
	}
}
