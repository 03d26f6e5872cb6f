/*
 * Keeps a filtered, sorted customer list for the current company profile and tracks its selected
 * customer. The query text is built from the profile number, an active-only filter, the search
 * string and the sort key. When the view is hidden, reloads go through ReloadIfVisible and the
 * needsReload flag, and typed searches can be delayed by a one-shot 500 ms timer. A static
 * subscription to EventService.AfterChanges raises the static CustomerChanged event for every live
 * instance whenever a batch touches a Customer. Each instance removes its handler through
 * Disposer.
 */
using System;
using Alrato.Data;
using Alrato.Data.Services;
using Alrato.Ff.Core.Entities;
using System.Threading;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Shared
{
	public class CustomerSearchListController : ControlControllerBase
	{
		private readonly Timer delayedReloadTimer;
		private Customer selected;
		private string searchString;
		private bool needsReload;
		private QueryResult customerList;
		/// <summary>
		/// This is the sort clause in query syntax: a field in braces, optionally followed by "
		/// desc".
		/// </summary>
		private string sorting = "{Name}";
		/// <summary>
		/// It starts true, so customers with a negative Status are hidden until
		/// ChangeShowInactive(true) is called.
		/// </summary>
		private bool _showActiveOnly = true;

		static CustomerSearchListController()
		{
			EventService.AfterChanges += EventService_OnAfterChanges;
		}

		/// <summary>
		/// Fires at most once per batch, with a null sender, however many Customer changes the
		/// batch holds.
		/// </summary>
		private static void EventService_OnAfterChanges(BatchEventsArgs e)
		{
			if (CustomerChanged == null)
				return;
			foreach (ChangeEventArgs ea in e.Events)
			{
				// IsAssignableFrom also matches types derived from Customer.
				if (typeof(Customer).IsAssignableFrom(ea.DataObjectType.SourceType))
				{
					CustomerChanged(null, EventArgs.Empty);
					break;
				}
			}
		}

		public CustomerSearchListController(ICustomerSearchListView view) : base(view)
		{
			delayedReloadTimer = new Timer(DelayedReloadCallback);
			CustomerChanged += OnCustomerChanged;
			// The static event holds a delegate to this instance and keeps it reachable until the
			// handler is removed through Disposer.
			Disposer.Register(UnsubscribeCustomerChanged);
		}

		private void OnCustomerChanged(object sender, EventArgs e)
		{
			// A removed selection is dropped, so UpdateSelection falls back to the first row.
			if (selected != null && selected.State == DataObjectState.Removed)
				selected = null;
			ReloadIfVisible(Refresh, ref needsReload);
		}

		public new ICustomerSearchListView View
		{
			get { return (ICustomerSearchListView)base.View; }
		}

		public QueryResult CustomerList
		{
			get { return customerList; }
		}

		public override void OnVisibleChanged(EventArgs e)
		{
			if (View.Visible)
			{
				if (needsReload)
					Refresh();
				else
					UpdateSelection();
			}

			base.OnVisibleChanged(e);
		}

		private void UpdateSelection()
		{
			if (selected != null)
				View.SelectCustomer(selected);
			else
				View.SelectFirst();
			// The create-customer option appears only when someone handles RequestUnknownCustomer
			// and a loaded list is empty.
			View.ShowCreateCustomer = RequestUnknownCustomer != null && customerList != null && customerList.Count == 0;
		}

		public override void OnFirstTimeVisible()
		{
			base.OnFirstTimeVisible();
			Search(String.Empty, false);
		}

		public void Search(string text, bool delayed)
		{
			// Repeated identical text is ignored, so no reload or timer restart happens.
			if (searchString == text)
				return;
			searchString = text;
			// Each delayed call restarts one 500 ms countdown, so quick typing leads to a single
			// reload after the last call. The callback runs on a thread-pool thread.
			if (View.Visible && delayed)
				delayedReloadTimer.Change(500, Timeout.Infinite);
			else
				ReloadIfVisible(Refresh, ref needsReload);
		}

		public void ChangeShowInactive(bool show)
		{
			_showActiveOnly = !show;
			ReloadIfVisible(Refresh, ref needsReload);
		}

		private void DelayedReloadCallback(object state)
		{
			ReloadIfVisible(Refresh, ref needsReload);
		}

		private void Refresh()
		{
			// Cancels any pending delayed reload, because this refresh already uses the current
			// search string.
			delayedReloadTimer.Change(Timeout.Infinite, Timeout.Infinite);
			CompanyProfile profile = Context.CompanyProfile;
			View.SetSearchString(searchString);
			if (profile == null)
			{
				customerList = null;
			}
			else
			{
				string query = "Select Customer Where {CompanyProfile.Number} = " + profile.Number;
				if (_showActiveOnly)
					query += " and {Status} >= 0";
				if (!String.IsNullOrEmpty(searchString))
				{
					// For example, the search "42" matches names or contact persons containing
					// "42", or customer number 42. The search "Smith" adds no number clause,
					// because TryParse fails.
					query += " and ({Name} " + DataContext.DataConnection.GetContainingSql(searchString);
					query += " or {ContactPerson} " + DataContext.DataConnection.GetContainingSql(searchString);
					int customerNumber;
					if (Int32.TryParse(searchString, out customerNumber))
						query += " or {Number} = " + customerNumber;
					query += ")";
				}
				query += " Order By " + sorting;
				customerList = profile.Customers.CreateQuery(query).Execute();
			}

			View.LoadCustomerList(customerList);
			UpdateSelection();
			needsReload = false;
		}

		public event SelectCustomerHandler CustomerDoubleClick;
		public event SelectCustomerHandler CustomerActivate;

		public delegate void SelectCustomerHandler(Customer customer);

		public void OnCustomerDoubleClick(Customer customer)
		{
			if (CustomerDoubleClick != null)
				CustomerDoubleClick(customer);
		}

		public void OnCustomerActivate(Customer customer)
		{
			selected = customer;
			if (CustomerActivate != null)
				CustomerActivate(customer);
		}

		private static event EventHandler CustomerChanged;

		public void SelectCustomer(Customer customer)
		{
			selected = customer;
			if (View.Visible)
				View.SelectCustomer(selected);
		}

		public void FocusSearch()
		{
			View.FocusSearch();
		}

		public event Action<string> RequestUnknownCustomer;

		public void OnRequestUnknownCustomer(string text)
		{
			if (RequestUnknownCustomer != null)
				RequestUnknownCustomer(text);
		}

		public event EventHandler Cancel;

		/// <summary>
		/// Returns whether any handler received the cancel.
		/// </summary>
		public bool OnCancel()
		{
			if (Cancel != null)
			{
				Cancel(this, EventArgs.Empty);
				return true;
			}
			return false;
		}

		public void OnSortChange(string sortKey, bool descending)
		{
			// For example, the key "Name" with descending set gives "{Name} desc". An unchanged
			// sorting skips the refresh. A new sorting clears the selection and refreshes at once,
			// even when the view is hidden.
			string newSorting = "{" + sortKey + "}" + (descending ? " desc" : string.Empty);
			if (newSorting == sorting)
				return;
			sorting = newSorting;
			selected = null;
			Refresh();
		}

		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			// Reloads immediately for the new profile. SelectFirst then overrides any selection
			// that UpdateSelection restored.
			Refresh();
			View.SelectFirst();
		}

		private void UnsubscribeCustomerChanged()
		{
			CustomerChanged -= OnCustomerChanged;
		}
	}
}
