using System;
using System.Collections.Generic;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core;
using System.Windows.Forms;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Shared
{
	/// <summary>
	/// Reminder Terms list controller class.
	/// </summary>
	public class ReminderTermsListController : ControlControllerBase
	{
		#region Delegates and EventArgs

		/// <summary>
		/// Select reminder Terms handler delegate
		/// </summary>
		public delegate void SelectReminderTermsHandler(ReminderTerms reminderTerms);

		#endregion

		#region Fields

		/// <summary>
		/// Last item passed to OnActivate; null when nothing is active. DeleteReminderTerms acts on
		/// this value, not on the view's selection.
		/// </summary>
		private ReminderTerms current;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializing new instance of the <see cref="ReminderTermsListController"/> class.
		/// </summary>
		/// <param name="view">View for ReminderTermsListController.</param>
		public ReminderTermsListController(IReminderTermsListView view) : base(view)	{}

		#endregion

		#region Properties

		/// <summary>
		/// View for controller.
		/// </summary>
		public IReminderTermsListView View
		{
			get { return (IReminderTermsListView)base.View; }
		}

		#endregion

		#region Methods

		#region Private methods

		/// <summary>
		/// Load CompanyProfile
		/// </summary>
		/// <param name="companyProfile">step "companyProfile" was loaded</param>
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			// on load CompanyProfile
			base.OnLoadCompanyProfile(companyProfile);

			// load list of ReminderTerms
			View.LoadList(companyProfile.ReminderTerms);
		}

		#endregion

		/// <summary>
		/// On double click action in the list of ReminderTermss. Raising selectReminderTermsEvent.
		/// </summary>
		/// <param name="reminderTerms">ReminderTerms</param>
		public void OnDoubleClick(ReminderTerms reminderTerms)
		{
			// Raised only when a handler is attached. A null argument is passed through unchanged.
			if (ReminderTermsDoubleClick != null)
			{
				ReminderTermsDoubleClick(reminderTerms);
			}
		}

		#region Events

		/// <summary>
		/// Occurs when ReminderTerms is double clicked in the list.
		/// </summary>
		public event SelectReminderTermsHandler ReminderTermsDoubleClick;

		/// <summary>
		/// Occurs when ReminderTerms is activated in the list.
		/// </summary>
		public event SelectReminderTermsHandler ReminderTermsActivate;

		#endregion

		/// <summary>
		/// On activate ReminderTerms
		/// </summary>
		/// <param name="reminderTerms">ReminderTerms</param>
		public void OnActivate(ReminderTerms reminderTerms)
		{
			current = reminderTerms;
			// Delete is enabled only while an item is active. The default terms still get through
			// here; DeleteReminderTerms blocks them.
			View.SetAllowDelete(current != null);
			if (ReminderTermsActivate != null)
			{
				ReminderTermsActivate(reminderTerms);
			}
		}

		/// <summary>
		/// Tool click action. If view calls OnToolClick make corresponding action.
		/// </summary>
		/// <param name="key">tool key</param>
		public void OnToolClick(string key)
		{
			// Keys other than "New" and "Delete" are ignored.
			switch (key)
			{
				case "New":
					ExecTransactionally(CreateReminderTerms);
					break;

				case "Delete":
					ExecTransactionally(DeleteReminderTerms);
					break;
			}
		}

		private void CreateReminderTerms()
		{
			// The new terms are created with the localized default name. They are added to the
			// company's collection passed in.
			ReminderTerms yearlyTerms = Create.ReminderTerms(Context.CompanyProfile.ReminderTerms, Strings.NewReminderTermsName);
			// Reload first so the new item exists in the view before it is selected.
			View.LoadList(Context.CompanyProfile.ReminderTerms);
			View.SelectReminderTerms(yearlyTerms);
		}

		private void DeleteReminderTerms()
		{
		    // The company's default reminder terms may never be removed. The user gets a warning
		    // and the list stays unchanged.
		    if (current == Context.CompanyProfile.DefaultReminderTerms)
		        MessageBox.Show(Strings.DeleteReminderTermErrorText, Strings.DeleteReminderTermErrorHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		    else
		    {
		        // Removal from the company's collection runs inside ExecTransactionally, so it is
		        // committed with the rest of that transaction.
		        Context.CompanyProfile.ReminderTerms.Remove(current);
		        // Reload after removal so the view no longer shows the deleted item.
		        View.LoadList(Context.CompanyProfile.ReminderTerms);
		    }
		}

		#endregion

	}
}
