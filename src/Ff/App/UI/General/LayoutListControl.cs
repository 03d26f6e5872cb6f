/*
 * Shows a list of document layouts in a grid and passes the user's choices to a
 * LayoutListController. The controller drives the view through ILayoutListView: LoadList puts a
 * query result into the read-only data source, and SelectLayout moves the grid's selection. In the
 * other direction, activating or double-clicking a row hands the selected DocumentLayout back to
 * the controller. The grid shows two columns, ID and Name, with ID hidden. Rows can only be
 * selected, one at a time; the user cannot add or delete them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.WinForms.Data;
using Infragistics.Win.UltraWinGrid;

namespace Alrato.Ff.App.UI.General
{
    /// <summary>
    /// Summary description for LayoutListControl.
    /// </summary>
    public class LayoutListControl : ControlBase, ILayoutListView
    {
        private IContainer components = null;
        private DataGrid grid;
        private WinfraDataSource layouts;

        /// <summary>
        /// The caption can only be set after InitializeComponent, because that call is what creates
        /// the band and its Name column.
        /// </summary>
        public LayoutListControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set up grid captions translations
            grid.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = Alrato.Ff.Localization.Dialogs.GeneralName;
        }
        
        protected override ControlControllerBase CreateController()
        {
            // The typed Controller property below casts base.Controller to LayoutListController,
            // so that cast holds only while this method returns that type.
            return new LayoutListController(this);
        }

        public new LayoutListController Controller
        {
            get { return (LayoutListController)base.Controller; }
        }
        #region ILayoutListView Members

        public void LoadList(QueryResult queryResult)
        {
            // Assigning the result replaces the rows the grid shows. The ID and Name fields of
            // each DocumentLayout fill the two columns.
            layouts.DataObjects = queryResult;
        }
        public void SelectLayout(DocumentLayout layout)
        {
            grid.SelectedObject = layout;
        }
        #endregion

        private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // The grid passes its current selection as a DocumentLayout. The cast fails if the
            // grid holds an object of another type.
            Controller.OnDoubleClick((DocumentLayout)grid.SelectedObject);
        }

        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            // This runs each time a row becomes active. A SelectLayout call from the controller
            // can trigger it as well as a user click.
            Controller.OnActivate((DocumentLayout)grid.SelectedObject);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DocumentLayout", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            this.grid = new Alrato.Ff.App.UI.DataGrid();
            this.layouts = new Alrato.WinForms.Data.WinfraDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layouts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.layouts;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance1.TextHAlignAsString = "Left";
            this.grid.DisplayLayout.Override.HeaderAppearance = appearance1;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EnableDirtyDetectionForChildren = false;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.RetainDataAndActivation;
            this.grid.Size = new System.Drawing.Size(282, 377);
            this.grid.TabIndex = 3;
            this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnRowChange;
            this.grid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grid_DoubleClickRow);
            this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
            // 
            // layouts
            // 
            this.layouts.AllowAdd = false;
            this.layouts.AllowDelete = false;
            ultraDataColumn1.DataType = typeof(long);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.Tag = "ID";
            ultraDataColumn2.Tag = "Name";
            this.layouts.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this.layouts.Band.Key = "DocumentLayout";
            this.layouts.Grid = this.grid;
            this.layouts.IgnoreAutoEvents = false;
            this.layouts.ReadOnly = true;
            this.layouts.SelectCommand = null;
            this.layouts.WinfraBand.DataSource = this.layouts;
            this.layouts.WinfraBand.Fields.Add("ID");
            this.layouts.WinfraBand.Fields.Add("Name");
            this.layouts.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.DocumentLayout);
            this.layouts.WinfraBand.ParentField = null;
            this.layouts.WinfraBand.UltraDataBand = this.layouts.Band;
            // 
            // LayoutListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Name = "LayoutListControl";
            this.Size = new System.Drawing.Size(282, 377);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layouts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IControlView Members

        /// <summary>
        /// These explicit interface members forward to the inherited Control properties, so the
        /// controller can enable, hide or busy the view through its interface.
        /// </summary>
        bool IControlView.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        bool IView.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        bool IView.UseWaitCursor
        {
            get
            {
                return UseWaitCursor;
            }
            set
            {
                UseWaitCursor = value;
            }
        }
        #endregion
    }
}
