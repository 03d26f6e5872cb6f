/*
 * Customer chooser that switches between a search list and a create-customer form, each with its
 * own controller. It can also be made read-only.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ICustomerChooserView : IView
	{
		void ShowSearchList();
		void LoadCustomer(Customer customer);

		CustomerSearchListController SearchList { get; }
		CreateCustomerController CreateCustomer { get; }
		bool ReadOnly { get; set; }

		void EndEdit();
		void ShowCreateCustomer();
	}
}
