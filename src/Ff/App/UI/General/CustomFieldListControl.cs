/*
 * A WinForms user control that shows custom fields in a grid with New and Delete toolbar buttons,
 * and serves as the view for a CustomFieldListController built in CreateController. Toolbar
 * clicks, row activation and the data source's request for a new object are all passed on to that
 * controller. LoadCustomFieldList, SelectCustomField and DeleteEnabled are the entry points for
 * filling the grid, moving the active row and switching the Delete button. The grid is bound to
 * the customValues data source, which holds the rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Localization;
using Alrato.WinForms;

namespace Alrato.Ff.App.UI.General
{
public class CustomFieldListControl : ControlBase, ICustomFieldListView
	{
		#region Synchronisation Core

		private System.ComponentModel.IContainer components;
		private DataGrid grid;
		private Alrato.WinForms.Data.WinfraDataSource customValues;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;

		/// <summary>
		/// Captions are set after InitializeComponent because the column and tools exist only once
		/// it has built them; the keys "Value", "New" and "Delete" must match the keys used there.
		/// </summary>
		public CustomFieldListControl()
		{
			// Required for Windows Form Designer support
			InitializeComponent();


			// Localization
			((UltraGridColumn)(grid.DisplayLayout.Bands[0].Columns["Value"])).Header.Caption = Dialogs.GridValue;
			((ButtonTool)(utm.Tools["New"])).SharedProps.Caption = Dialogs.ToolbarNewObject;
			((ButtonTool)(utm.Tools["Delete"])).SharedProps.Caption = Dialogs.ToolbarDelete;
		}

		#endregion Synchronisation Core

		#region Overrides

		protected override ControlControllerBase CreateController()
		{
			return new CustomFieldListController(this);
		}

		public new CustomFieldListController Controller
		{
			// Hides the base property to expose the concrete controller type; the cast relies on
			// CreateController returning a CustomFieldListController.
			get { return (CustomFieldListController)base.Controller; }
		}

		public void LoadCustomFieldList(Alrato.Data.Entities.DataObjectCollection<CustomField> collection)
		{
			// Only the collection's IDs are handed on, and the grid is bound to the query result
			// the session builds from them rather than to the collection itself.
			customValues.DataObjects = Session.CreateQueryResult(collection.GetIDs());
		}

		public void SelectCustomField(CustomField customField)
		{
			if (customField == null)
				return;

			// The position in the bound result is the row's list index, which stays the same when
			// header clicks sort rows.
			int index = customValues.DataObjects.IndexOf(customField);
			// A negative index means the field is not among the bound rows, so the current active
			// row is left unchanged.
			if (index >= 0)
				grid.Rows.GetRowWithListIndex(index).Cells[0].Activate();
		}

		private void ds_CreateDataObject(object sender, Alrato.WinForms.Data.CreateDataObjectArgs e)
		{
			// The data source asks for the new row's object here, and the controller builds it.
			e.DataObject = Controller.CreateNew();
		}

		#endregion Overrides

		#region Properties

		public bool DeleteEnabled
		{
			get { return utm.Tools["Delete"].SharedProps.Enabled; }
			set { utm.Tools["Delete"].SharedProps.Enabled = value; }
		}

		#endregion Properties

		#region Event Handlers

		private void utm_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Only the tool key ("New" or "Delete") is passed, so the controller picks the action
			// by that string.
			Controller.OnToolClick(e.Tool.Key);
		}

		private void grid_AfterRowActivate(object sender, EventArgs e)
		{
			// The cast expects the selected object to be a CustomField, the object type set on the
			// data source's band.
			Controller.OnListActivated((CustomField) grid.SelectedObject);
		}

		#endregion Event Handlers

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("CustomField", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Value");
			this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.grid = new Alrato.Ff.App.UI.DataGrid();
			this.customValues = new Alrato.WinForms.Data.WinfraDataSource();
			((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.customValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// _ControlBase_Toolbars_Dock_Area_Left
			// 
			this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
			this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
			this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
			this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 216);
			this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
			// 
			// utm
			// 
			this.utm.DesignerFlags = 1;
			this.utm.DockWithinContainer = this;
			this.utm.LockToolbars = true;
			this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.utm.ShowFullMenusDelay = 500;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
			ultraToolbar1.Text = "Main";
			this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			this.utm.ToolbarSettings.ToolSpacing = 3;
			appearance1.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
			buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
			buttonTool3.SharedPropsInternal.Caption = "Delete";
			appearance2.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
			buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
			buttonTool4.SharedPropsInternal.Caption = "New";
			this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
			this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
			// 
			// _ControlBase_Toolbars_Dock_Area_Right
			// 
			this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
			this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(382, 25);
			this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
			this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 216);
			this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Bottom
			// 
			this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
			this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 241);
			this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
			this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(382, 0);
			this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Top
			// 
			this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
			this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
			this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(382, 25);
			this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
			// 
			// grid
			// 
			this.bm.SetBindingExpression(this.grid, null);
			this.grid.DataSource = this.customValues;
			this.grid.DefaultCell = null;
			this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.Width = 171;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 380;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
			this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
			this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance3.TextHAlignAsString = "Left";
			this.grid.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EnableDirtyDetectionForChildren = false;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.Location = new System.Drawing.Point(0, 25);
			this.grid.MaximumSize = new System.Drawing.Size(420, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(382, 216);
			this.grid.TabIndex = 3;
			this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
			// 
			// customValues
			// 
			ultraDataColumn1.DataType = typeof(long);
			ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn1.Tag = "ID";
			ultraDataColumn2.Tag = "Value";
			this.customValues.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
			this.customValues.Band.Key = "CustomField";
			this.customValues.Grid = this.grid;
			this.customValues.SelectCommand = null;
			this.customValues.WinfraBand.DataSource = this.customValues;
			this.customValues.WinfraBand.Fields.Add("ID");
			this.customValues.WinfraBand.Fields.Add("Value");
			this.customValues.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.CustomField);
			this.customValues.WinfraBand.ParentField = null;
			this.customValues.WinfraBand.UltraDataBand = this.customValues.Band;
			this.customValues.CreateDataObject += new Alrato.WinForms.Data.CreateDataObjectHandler(this.ds_CreateDataObject);
			// 
			// CustomFieldListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.grid);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
			this.Name = "CustomFieldListControl";
			this.Size = new System.Drawing.Size(382, 241);
			((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code

		#region IControlView Members

		/// <summary>
		/// These explicit interface members map the view properties directly onto the control's own
		/// properties.
		/// </summary>
		bool IControlView.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}


		bool IView.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		bool IView.UseWaitCursor
		{
			get { return UseWaitCursor; }
			set { UseWaitCursor = value; }
		}

		#endregion
	}
}
