/*
 * Shows VAT groups in a grid fed by a data source and passes row creation and toolbar clicks to a
 * VatGroupsController. LoadVatGroups hands the data source its query, and ds_CreateDataObject has
 * the controller build each added row's entity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace Alrato.Ff.App.UI.Settings
{
	public partial class VatGroupsControl : ControlBase, IVatGroupsView
	{
		public VatGroupsControl()
		{
			InitializeComponent();

			utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;

			ColumnsCollection visibleColumns = grid.DisplayLayout.Bands[0].Columns;
			visibleColumns["Name"].Header.Caption = Dialogs.GeneralName;

			grid.DrawFilter = new AddRowTemplateHintDrawFilter("Name");

			grid.DisplayLayout.Override.TemplateAddRowAppearance.ForeColor = Color.Gray;
		}

		protected override ControlControllerBase CreateController()
		{
			return new VatGroupsController(this);
		}

		public new VatGroupsController Controller
		{
			get { return (VatGroupsController)base.Controller; }
		}

		public VatGroup SelectedVatGroup
		{
			get { return grid.SelectedObject as VatGroup; }
		}

		public void LoadVatGroups(string query)
		{
			ds.SelectCommand = query;
		}

		private void ds_CreateDataObject(object sender, CreateDataObjectArgs e)
		{
			UltraDataRow dataRow = e.DataRow;
			object name = dataRow["Name"];
			// A missing or non-string Name becomes an empty string before the controller creates
			// the group.
			e.DataObject = Controller.CreateNew(name is string ? (string)name : string.Empty);
		}

		#region Event Handlers

		private void grid_AfterRowActivate(object sender, EventArgs e)
		{
			VatGroup vatGroup = SelectedVatGroup;
			// No active row counts as custom. For example, a null group gives AllowUpdate True but
			// a disabled toolbar.
			bool isCustom = vatGroup == null || vatGroup.IsCustom;

			grid.DisplayLayout.Bands[0].Override.AllowUpdate = isCustom
				? DefaultableBoolean.True
				: DefaultableBoolean.False;

			utm.Enabled = vatGroup != null && isCustom;
		}

		private void utm_ToolClick(object sender, ToolClickEventArgs e)
		{
			// The tool key, such as "Delete", is passed on unchanged.
			Controller.OnToolClick(e.Tool.Key);
		}

		#endregion Event Handlers
	}
}
