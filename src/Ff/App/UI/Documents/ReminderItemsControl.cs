/*
 * Shows a reminder's items in a grid bound to a data source, and lets the controller set the query
 * and the money format. InitializeComponent builds the grid columns with ViewLayout.SetupList,
 * keyed by ReminderItem property paths. The constructor then swaps their headers for localized
 * captions. The controller fills the rows by setting the data source's select command.
 */
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// The items of a reminder: per overdue entry the claim, the interest days and interest, the
	/// fee and the total. The list is read-only; the reminder computes it.
	/// </summary>
	public partial class ReminderItemsControl : ControlBase, IReminderItemsView
	{
		public ReminderItemsControl()
		{
			InitializeComponent();

			// These keys must match the paths passed to SetupList in InitializeComponent, because
			// the columns are looked up by that string.
			var columns = grid.DisplayLayout.Bands[0].Columns;
			columns["AccountEntry.Name"].Header.Caption = Localization.Dialogs.GridDescription;
			columns["FirstInterestDay"].Header.Caption = Localization.Dialogs.GridDateDue;
			columns["InterestDays"].Header.Caption = Localization.Dialogs.Days;
			columns["Claim"].Header.Caption = Localization.Dialogs.Amount;
			columns["Interest"].Header.Caption = Localization.Dialogs.Interest;
			columns["Fee"].Header.Caption = Localization.Dialogs.Fee;
			columns["Total"].Header.Caption = Localization.Dialogs.GridTotal;
		}

		protected override ControlControllerBase CreateController()
		{
			return new ReminderItemsController(this);
		}

		public new ReminderItemsController Controller
		{
			get { return (ReminderItemsController) base.Controller; }
		}

		/// <summary>
		/// The command is assigned only when it differs, so passing the same command again does not
		/// reassign it.
		/// </summary>
		public void SetSelectCommand(string command)
		{
			if (items.SelectCommand != command)
				items.SelectCommand = command;
		}

		public void SetCurrencyFormat(string formatString, string editMask)
		{
			var columns = grid.DisplayLayout.Bands[0].Columns;
			// Only the money columns take the currency format; the description, due date and day
			// count keep their own.
			foreach (string key in new string[] { "Claim", "Interest", "Fee", "Total" })
			{
				columns[key].MaskInput = editMask;
				columns[key].Format = formatString;
			}
		}
	}
}
