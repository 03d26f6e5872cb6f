/*
 * Address chooser that shows a query result of addresses and loads a single address. It can show
 * or hide an editor, clear it, be made read-only, and load VAT zones for a country.
 */
using DataObjects.NET;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IAddressChooserView : IView
	{
		void SetAddressList(QueryResult addresses);
		void LoadAddress(Address address);

		void ShowEdit(Address address);
		void HideEdit();

		bool ReadOnly { get; set; }

		void LoadVatZones(Country country);
		void ClearEditor();
		void LoadFromAddress(Address address);
		void SetCustomer(Customer customer);
	}
}
