namespace Alrato.Ff.App.Logic.Shared
{
	using System;

	using Alrato.Data;
	using Alrato.Data.Entities;
	using Alrato.Data.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Localization;
	using DataObjects.NET;

	/// <summary>
	/// Controller for the pricelist list.
	/// </summary>
	public class PriceListListController : ControlControllerBase
	{
		#region Private fields

		private DataObject current;
		/// <summary>
		/// This event is static and shared by every instance; each instance subscribes in its
		/// constructor and unsubscribes through its Disposer.
		/// </summary>
		private static event EventHandler PriceListChanged;

		#endregion

		/// <summary>
		/// Initializes the <see cref="PriceListListController" /> class.
		/// </summary>
		static PriceListListController()
		{
			// The static constructor runs once per application domain, so there is only one
			// EventService subscription, however many controllers exist.
			EventService.AfterChanges += EventService_OnAfterChanges;
		}

		#region Event handlers

		/// <summary>
		/// Handles the OnAfterChanges event of the EventService control.
		/// </summary>
		/// <param name="e">The <see cref="Alrato.Data.BatchEventsArgs" /> instance containing the event data.</param>
		private static void EventService_OnAfterChanges(BatchEventsArgs e)
		{
			// When no instance is listening, the changes are not examined at all.
			if (PriceListChanged == null)
			{
				return;
			}

			foreach (ChangeEventArgs args in e.Events)
			{
				// The event is raised at most once per batch, on the first PriceList change it
				// finds, however many price lists changed in that batch.
				if (args.DataObjectType.SourceType == typeof(PriceList))
				{
					PriceListChanged(null, EventArgs.Empty);
					return;
				}
			}
		}

		/// <summary>
		/// Called when [price list changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnPriceListChanged(object sender, EventArgs e)
		{
			this.View.LoadBasedOnList(this.Context.CompanyProfile.PriceLists);
			this.View.LoadPriceListList(this.Context.CompanyProfile.PriceLists);

			// Deleting needs a selection and at least two price lists; for example, with Count
			// equal to 1 the last list cannot be deleted.
			this.View.DeleteEnabled = this.Context.CompanyProfile.PriceLists.Count > 1 &&
				this.current != null;
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PriceListListController"/> class.
		/// </summary>
		/// <param name="view">The view.</param>
		public PriceListListController(IPriceListListView view) : base(view)
		{
			PriceListChanged += this.OnPriceListChanged;

			// Unsubscribing on dispose releases this instance from the static event; without it,
			// later changes would still reach a disposed view.
			this.Disposer.Register(() => PriceListChanged -= this.OnPriceListChanged);
		}

		/// <summary>
		/// Gets the view as IPriceListListView .
		/// </summary>
		/// <value>The view, as a IPriceListListView.</value>
		public IPriceListListView View
		{
			get { return (IPriceListListView)base.View; }
		}

		#region Overrides

		/// <summary>
		/// Called when [load company profile].
		/// </summary>
		/// <param name="companyProfile">The company profile.</param>
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile(companyProfile);

			this.View.LoadBasedOnList(companyProfile.PriceLists);
			this.View.LoadPriceListList(companyProfile.PriceLists);
		}
		
		#endregion

		/// <summary>
		/// Creates a new price list.
		/// </summary>
		/// <returns>A price list.</returns>
		public PriceList CreateNew()
		{
			return Create.PriceList(this.Context.CompanyProfile.PriceLists, string.Empty);
		}

		/// <summary>
		/// Called when a tool is clicked, the key is extracted and passed as a variable.
		/// </summary>
		/// <param name="key">The key.</param>
		public void OnToolClick(string key)
		{
			DataObjects.NET.Session.TransactionalOperation CreateNewPriceList = null, DeleteSelectedPriceList = null;

			switch (key)
			{
				case "New":
					if (CreateNewPriceList == null)
					{
						CreateNewPriceList =
							delegate
							{
								// No view refresh happens here, because the AfterChanges handling
								// reloads every open list.
								Create.PriceList(this.Context.CompanyProfile.PriceLists, Strings.NewPriceListName);
							};
					}
					this.ExecTransactionally(CreateNewPriceList);
					break;

				case "Delete":
					if (this.current != null)
					{
						// The user confirms the removal before anything happens; if they decline,
						// the selection and the delete state stay as they were.
						if (ObjectController.ConfirmRemoveObject(this.current, this.View))
						{
							if (DeleteSelectedPriceList == null)
							{
								DeleteSelectedPriceList =
									delegate
									{
										this.Context.CompanyProfile.PriceLists.Remove(this.current);
									};
							}
							this.ExecTransactionally(DeleteSelectedPriceList);
							// The selection is cleared and delete is disabled because the removed
							// object can no longer be a valid target.
							this.current = null;
							this.View.DeleteEnabled = false;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Called when gridcontroller list is activated (a row is selected).
		/// </summary>
		/// <param name="list">The selected pricelist.</param>
		public void OnListActivated(PriceList list)
		{
			this.current = list;
			this.View.DeleteEnabled = this.Context.CompanyProfile.PriceLists.Count > 1 &&
				this.current != null;
		}
	}
}
