/*
 * A user control that lists email templates in a grid and passes user actions to its controller.
 * The controller comes from CreateController and drives the view through LoadList,
 * SelectEmailTemplate and SetAllowDelete. Grid and toolbar events send the selected object or the
 * clicked tool's key back to the controller.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Alrato.Ff.App.Properties;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using Alrato.WinForms;

namespace Alrato.Ff.App.UI.General
{
	public partial class EmailTemplateListControl : ControlBase, Alrato.Ff.App.Logic.IView, Alrato.Ff.App.Logic.IControlView, Alrato.Ff.App.Logic.Shared.IEmailTemplateListView
	{
		#region region: Constructor and dispose

		public EmailTemplateListControl()
		{
			// Must run first: the column and tools looked up by key below are created here. The
			// keys "Name", "New" and "Delete" must match the designer's keys.
			InitializeComponent();
			grid.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = Alrato.Ff.Localization.Dialogs.GeneralName;
			utm.Tools["New"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarNewObject;
			utm.Tools["Delete"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarDelete;
		}

		/// <buildtool generated="true" recommitwhen="never"/>
		protected override Alrato.Ff.App.Logic.ControlControllerBase CreateController()
		{
			return new EmailTemplateListController(this);
		}

		/// <buildtool generated="true" recommitwhen="never"/>
		public new EmailTemplateListController Controller
		{
			// The cast holds because the base controller is the one built by CreateController.
			get { return (EmailTemplateListController) base.Controller; }
		}

		#endregion

		#region region: IEmailTemplateListView

		public void LoadList(DataObjectCollection<EmailTemplate> collection)
		{
			// Only the collection's IDs are passed on. The session builds a query result from
			// them, which becomes the grid's data.
			terms.DataObjects = Session.CreateQueryResult(collection.GetIDs());
		}

		public void SelectEmailTemplate(EmailTemplate EmailTemplate)
		{
			grid.SelectedObject = EmailTemplate;
		}

		#endregion

		#region region: IEmailTemplateListView Members

		public void SetAllowDelete(bool allowDelete)
		{
			utm.Tools["Delete"].SharedProps.Enabled = allowDelete;
		}

		#endregion

		#region region: IView and IControlView

		/// <summary>
		/// These explicit implementations map the interface members onto the control's own
		/// properties.
		/// </summary>
		bool Alrato.Ff.App.Logic.IControlView.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		bool Alrato.Ff.App.Logic.IView.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		bool Alrato.Ff.App.Logic.IView.UseWaitCursor
		{
			get { return UseWaitCursor; }
			set { UseWaitCursor = value; }
		}

		#endregion

		#region region: UI event handlers

		private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// Sends the grid's current selection rather than the row in the event arguments.
			Controller.OnDoubleClick((EmailTemplate)grid.SelectedObject);
		}

		private void grid_AfterRowActivate(object sender, EventArgs e)
		{
			Controller.OnActivate((EmailTemplate)grid.SelectedObject);
		}

		private void utm_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Sends the tool key, "New" or "Delete", as a plain string.
			Controller.OnToolClick(e.Tool.Key);
		}

		#endregion

	}
}
