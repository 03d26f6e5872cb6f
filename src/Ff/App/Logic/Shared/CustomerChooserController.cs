/*
 * Coordinates a customer picker that hosts a search list and a create-customer form. OnLoad wires
 * both child controllers so that a double-click in the list and a newly created customer both end
 * in SetCustomer. Cancelling either child ends editing. When the list asks for an unknown
 * customer, the typed name is prefilled in the create form. SetCustomer stores the choice, updates
 * the view and the list selection, raises CustomerSet and ends editing.
 */
using System;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public class CustomerChooserController : ControlControllerBase
	{
		public delegate void SetCustomerHandler(Customer customer);

		public CustomerChooserController(ICustomerChooserView view) : base(view)
		{
		}

		public new ICustomerChooserView View
		{
			get { return (ICustomerChooserView)base.View; }
		}

		private Customer currentCustomer;

		public Customer SelectedCustomer
		{
			get { return currentCustomer; }
		}

		public void AddCustomer()
		{
			TrackerbirdHelper.FeatureTrack("CustomerChooser", "AddCustomer");

			View.ShowCreateCustomer();
		}

		public override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// These subscriptions need View.SearchList and View.CreateCustomer to exist by load
			// time. The search list also receives this controller's Context for its queries.
			View.SearchList.RequestUnknownCustomer += searchList_OnRequestUnknownCustomer;
			View.SearchList.Context = Context;
			View.SearchList.CustomerDoubleClick += SetCustomer;
			View.CreateCustomer.CustomerCreated += SetCustomer;
			View.CreateCustomer.Cancel += onCancel;
			View.SearchList.Cancel += onCancel;
		}

		private void onCancel(object sender, EventArgs e)
		{
			View.EndEdit();
		}

		private void searchList_OnRequestUnknownCustomer(string name)
		{
			View.CreateCustomer.SetName(name);
			View.ShowCreateCustomer();
		}

		public void SelectCustomer()
		{
			// If the list's current search text is already empty, Search returns without
			// reloading, and the list is simply shown.
			View.SearchList.Search(String.Empty, false);
			View.ShowSearchList();
		}

		public event SetCustomerHandler CustomerSet;

		public void SetCustomer(Customer customer)
		{
			// The stored choice, the view updates and the CustomerSet notification all run inside
			// one ExecTransactionally call.
			ExecTransactionally(delegate
			{
				currentCustomer = customer;
				View.LoadCustomer(customer);
				View.SearchList.SelectCustomer(customer);
				if (CustomerSet != null)
					CustomerSet(customer);
				View.EndEdit();
			});
		}

	}
}
