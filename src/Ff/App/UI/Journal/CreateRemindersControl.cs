/*
 * LoadTerms fills the terms drop-down, Date and Terms expose the editors' values, and OK and
 * Cancel are passed to the controller that CreateController builds.
 */
using System;

using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Journal
{
	/// <summary>
	/// Asks the date and the reminder terms of the reminders to create for the selected entries;
	/// OK lets the controller create them.
	/// </summary>
	public partial class CreateRemindersControl : ControlBase, ICreateRemindersView
	{
		public CreateRemindersControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new CreateRemindersController(this);
		}

		/// <summary>
		/// Hides the base Controller with a typed one; the cast holds because CreateController
		/// returns this type.
		/// </summary>
		public new CreateRemindersController Controller
		{
			get { return (CreateRemindersController) base.Controller; }
		}

		public DateTime Date
		{
			get { return dtDate.DateTime; }
			set { dtDate.Value = value; }
		}

		public ReminderTerms Terms
		{
			get { return cmbTerms.Value; }
			set { cmbTerms.Value = value; }
		}

		public void LoadTerms(DataObjectCollection<ReminderTerms> reminderTerms, ReminderTerms defaultReminderTerms)
		{
			// The collection is assigned before Reload so the drop-down lists it, and the default
			// is set afterwards, once the items exist.
			cmbTerms.ReminderTerms = reminderTerms;
			cmbTerms.Reload();
			cmbTerms.Value = defaultReminderTerms;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Controller.OnOk();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Controller.OnCancel();
		}
	}
}
