/*
 * Shows units as a sortable grid of codes with a toolbar, and passes user actions to the
 * UnitListController it creates. Toolbar clicks forward the tool key, and row activation forwards
 * the selected Unit. The controller drives the view back through LoadUnitList and DeleteEnabled.
 * The grid is bound to a data source whose rows come from a session query built from the units'
 * IDs, not from the passed objects.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Infragistics.Win.UltraWinToolbars;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.General
{
    public class UnitListControl : ControlBase, IUnitListView
    {
        public UnitListControl()
        {
            InitializeComponent();

            // Labels instellen
            grid.DisplayLayout.Bands[0].Columns["Code"].Header.Caption = Dialogs.GridUnit;
            utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
        }

        protected override ControlControllerBase CreateController()
        {
            return new UnitListController(this);
        }

        /// <summary>
        /// Hides the base property with a typed view; the cast holds because CreateController
        /// always returns a UnitListController.
        /// </summary>
        public new UnitListController Controller
        {
            get { return (UnitListController) base.Controller; }
        }

        public void LoadUnitList(DataObjectCollection<Unit> collection)
        {
            // Only the IDs are handed to the session, so the grid shows the query's results for
            // those IDs; the collection must not be null.
            units.DataObjects = Session.CreateQueryResult(collection.GetIDs());
        }

        public bool DeleteEnabled
        {
            // SharedProps are common to every instance of the "Delete" tool, so this also enables
            // or disables the copy placed on the toolbar.
            get { return utm.Tools["Delete"].SharedProps.Enabled; }
            set { utm.Tools["Delete"].SharedProps.Enabled = value; }
        }

        private void utm_ToolClick(object sender, ToolClickEventArgs e)
        {
            Controller.OnToolClick(e.Tool.Key);
        }

        private void grid_AfterRowActivate(object sender, System.EventArgs e)
        {
            // The data source's object type is Unit, so the selected object casts to Unit; with no
            // selection, null is passed on.
            Controller.OnListActivated((Unit) grid.SelectedObject);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
				if(components != null)
					components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Unit", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Code");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.grid = new Alrato.Ff.App.UI.DataGrid();
			this.units = new Alrato.WinForms.Data.WinfraDataSource();
			this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.units)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.bm.SetBindingExpression(this.grid, null);
			this.grid.DataSource = this.units;
			this.grid.DefaultCell = null;
			// 
			// grid.DisplayLayout
			// 
			this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			// 
			// ultraGridColumn1.Header
			// 
			ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			// 
			// ultraGridColumn2.Header
			// 
			ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn2.Header.Caption = "Unit";
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Width = 380;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
			this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance1.TextHAlignAsString = "Left";
			this.grid.DisplayLayout.Override.HeaderAppearance = appearance1;
			this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EnableDirtyDetectionForChildren = false;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
		    this.grid.Location = new System.Drawing.Point(0, 25);
			this.grid.MaximumSize = new System.Drawing.Size(420, 0);
			this.grid.Name = "grid";
			this.grid.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.RetainDataAndActivation;
			this.grid.Size = new System.Drawing.Size(382, 173);
			this.grid.TabIndex = 3;
			this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnRowChange;
			this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
			// 
			// units
			// 
			ultraDataColumn1.DataType = typeof(long);
			ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn1.Tag = "ID";
			ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn2.Tag = "Code";
			this.units.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
			this.units.Band.Key = "Unit";
			this.units.Grid = this.grid;
			this.units.IgnoreAutoEvents = false;
			this.units.SelectCommand = null;
			this.units.WinfraBand.DataSource = this.units;
			this.units.WinfraBand.Fields.Add("ID");
			this.units.WinfraBand.Fields.Add("Code");
			this.units.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.Unit);
			this.units.WinfraBand.ParentField = null;
			this.units.WinfraBand.UltraDataBand = this.units.Band;
			// 
			// utm
			// 
			this.utm.DesignerFlags = 1;
			this.utm.DockWithinContainer = this;
			this.utm.LockToolbars = true;
			this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3});
			ultraToolbar1.Text = "Main";
			this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.utm.ToolbarSettings.ToolSpacing = 3;
			appearance2.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
			buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
			buttonTool1.SharedPropsInternal.Caption = "Delete";
			appearance3.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
			buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
			buttonTool2.SharedPropsInternal.Caption = "New";
			this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
			this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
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
			this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 173);
			this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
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
			this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 173);
			this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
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
			// _ControlBase_Toolbars_Dock_Area_Bottom
			// 
			this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
			this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 198);
			this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
			this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(382, 0);
			this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
			// 
			// UnitListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, "Help.KeywordIndex;Caption1.ControlName");
			this.Controls.Add(this.grid);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
			this.Name = "UnitListControl";
			this.Size = new System.Drawing.Size(382, 198);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.units)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region Only in user interface

        /// <summary>
        /// Forwards to the Control members so the controller can toggle them through the view
        /// interfaces.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        bool IView.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set { base.UseWaitCursor = value; }
        }

        #endregion Only in user interface

        private IContainer components;
        private DataGrid grid;
        private WinfraDataSource units;
        private UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
    }
}
