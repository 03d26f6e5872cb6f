/*
 * Customer search list that loads a query result and sets or focuses the search text. It selects
 * one customer or the first, and returns the selected customers as a list.
 */
using System.Collections.Generic;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ICustomerSearchListView : IView
	{
		void LoadCustomerList(QueryResult customers);
		void SetSearchString(string text);
		void SelectCustomer(Customer customer);
		void FocusSearch();
		void SelectFirst();

		bool ShowCreateCustomer { get; set; }
		List<Customer> SelectedItems { get; }
	}
}
