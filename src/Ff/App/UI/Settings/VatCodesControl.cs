/*
 * A grid control for showing and editing VAT codes. It is bound to a data source that maps the ID,
 * Name, RatePercent and Label columns onto VatCode objects, and toolbar clicks are passed on to
 * the controller. A row typed into the bottom add-row is turned into a VatCode by the controller.
 * The rate is entered as a percentage and stored as a fraction. Activating a row decides whether
 * the name and rate cells and the toolbar can be used.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Alrato.Ff.App.Logic.Settings;

using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.WinForms.Data;
using Alrato.WinForms;

using Alrato.Ff.App.Api;

using Infragistics.Win.UltraWinDataSource;

namespace Alrato.Ff.App.UI.Settings
{
    /// <summary>
    /// Dieses Control dient zur Anzeige und Bearbeitung der MwSt-Codes.
    /// </summary>
    public class VatCodesControl : ControlBase, IVatCodesView
    {
        //Class constructor's
        /// <summary>
        /// Standart Konstruktor des Controls, ohne besondere funktion.
        /// </summary>
        public VatCodesControl()
        {
            // This must run first, because the column and tool keys looked up below only exist
            // after it.
            InitializeComponent();

            //Context Menu, Text, ToolTip
            this.utm.Tools["Delete"].SharedProps.Caption = Localization.Dialogs.ToolbarDelete;

            //Grid, Text, Header's, ToolTip
            UltraGridColumnsCollection gridColumns = this.grid.DisplayLayout.Bands[0].Columns;
            gridColumns["Name"].Header.Caption = Localization.Dialogs.GeneralName;
            gridColumns["RatePercent"].Header.Caption = Localization.Dialogs.Rate;
            gridColumns["Label"].Header.Caption = Localization.Dialogs.Label;

            // The hint drawer is keyed on the Name column. Together with the gray text, it marks
            // the template add-row at the bottom of the grid.
            this.grid.DrawFilter = new AddRowTemplateHintDrawFilter("Name");
            this.grid.DisplayLayout.Override.TemplateAddRowAppearance.ForeColor = System.Drawing.Color.Gray;
        }

        override protected ControlControllerBase CreateController()
        {
            return new VatCodesController(this);
        }

        public VatCodesController Controller
        {
            // This cast holds because CreateController always builds a VatCodesController.
            get { return (VatCodesController)base.Controller; }
        }

        public VatCode SelectedVatCode
        {
            get
            {
                // This is null when no row is selected or the selected object is not a VatCode.
                return this.grid.SelectedObject as VatCode;
            }
        }

        public void LoadVatCodes(string query)
        {
            // Setting the query is the only loading step here, since the data source is already
            // bound to the grid.
            this.ds.SelectCommand = query;
        }

        // EVENTS

        private void ds_CreateDataObject(object sender, CreateDataObjectArgs e)
        {
            UltraDataRow dataRow = e.DataRow;
            object name = dataRow["Name"];
            object rate = dataRow["RatePercent"];
            object label = dataRow["Label"];
            // Empty or wrongly typed cells fall back to an empty string or 0. The rate is a
            // percentage divided by 100, so an entered 7.70 becomes 0.077.
            e.DataObject = this.Controller.CreateNew(
                name is string ? (string)name : String.Empty,
                rate is decimal ? ((decimal)rate) / 100m : 0m,
                label is string ? (string)label : String.Empty
                );
        }

        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            VatCode vatCode = this.SelectedVatCode;
            // With no active row, editing stays allowed so new codes can be typed in. Non-custom
            // codes get read-only name and rate cells, while the Label column is left untouched.
            bool allowEditing = vatCode == null || vatCode.IsCustom;
            UltraGridColumnsCollection gridcols = this.grid.DisplayLayout.Bands[0].Columns;
            UltraGridColumn nameColumn = gridcols["Name"];
            UltraGridColumn rateColumn = gridcols["RatePercent"];
            Activation allowedActivation = allowEditing ? Activation.AllowEdit : Activation.NoEdit;
            rateColumn.CellActivation = allowedActivation;
            nameColumn.CellActivation = allowedActivation;
            // The toolbar, including Delete, works only when an existing custom code is active.
            this.utm.Enabled = vatCode != null && allowEditing;
        }


        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // The tool key, "Delete" or "New", is passed on as is, and the controller decides what
            // to do.
            this.Controller.OnToolClick(e.Tool.Key);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private Alrato.Ff.App.UI.DataGrid grid;

        /// <summary>
        /// Its WinfraBand ties the data columns to VatCode fields, and its CreateDataObject event
        /// builds new rows.
        /// </summary>
        private WinfraDataSource ds;

        private UltraToolbarsManager utm;

        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;

        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;

        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;

        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("VatCode", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RatePercent");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Label");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("RatePercent");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Label");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ReminderTerms");
            Infragistics.Win.UltraWinToolbars.ButtonTool btDeleteAddress = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool btAddressAdd = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            this.grid = new Alrato.Ff.App.UI.DataGrid();
            this.ds = new Alrato.WinForms.Data.WinfraDataSource();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.ds;
            this.grid.DefaultCell = null;
            // 
            // grid.DisplayLayout
            // 
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.MaximumSize = new System.Drawing.Size(350, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(350, 163);
            this.grid.TabIndex = 2;
            this.grid.AfterRowActivate += new EventHandler(grid_AfterRowActivate);
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 162;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 1;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 114;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance72.TextHAlignAsString = "Right";
            ultraGridColumn11.CellAppearance = appearance72;
            appearance76.TextHAlignAsString = "Right";
            ultraGridColumn11.Header.Appearance = appearance76;
            ultraGridColumn11.Header.Caption = "Rate";
            ultraGridColumn11.Header.VisiblePosition = 2;
            ultraGridColumn11.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn11.MaskDataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            ultraGridColumn11.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
            ultraGridColumn11.MaskInput = "nn.nn %";
            ultraGridColumn11.PromptChar = ' ';
            ultraGridColumn11.Width = 96;
            ultraGridColumn12.Header.VisiblePosition = 3;
            ultraGridColumn12.Width = 90;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn3,
            ultraGridColumn11,
            ultraGridColumn12});
            // 
            // ds
            // 
            ultraDataColumn3.Tag = "Name";
            ultraDataColumn4.DataType = typeof(long);
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.Tag = "ID";
            ultraDataColumn5.DataType = typeof(decimal);
            ultraDataColumn5.Tag = "RatePercent";
            ultraDataColumn6.Tag = "Label";
            this.ds.Band.Columns.AddRange(new object[] {
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6});
            this.ds.Band.Key = "VatCode";
            this.ds.Grid = this.grid;
            this.ds.SelectCommand = null;
            // 
            // ds.WinfraBand
            // 
            this.ds.WinfraBand.DataSource = this.ds;
            this.ds.WinfraBand.Fields.Add("ID");
            this.ds.WinfraBand.Fields.Add("Name");
            this.ds.WinfraBand.Fields.Add("RatePercent");
            this.ds.WinfraBand.Fields.Add("Label");
            this.ds.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.VatCode);
            this.ds.WinfraBand.ParentField = null;
            this.ds.WinfraBand.UltraDataBand = this.ds.Band;
            this.ds.CreateDataObject += new Alrato.WinForms.Data.CreateDataObjectHandler(this.ds_CreateDataObject);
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
            btDeleteAddress});
            ultraToolbar1.Text = "ReminderTerms";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utm.ToolbarSettings.ToolSpacing = 3;
            appearance77.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
            btAddressAdd.SharedPropsInternal.AppearancesSmall.Appearance = appearance77;
            btAddressAdd.SharedPropsInternal.Caption = "New";
            appearance71.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
            ultraToolbarsButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance71;
            ultraToolbarsButtonTool1.SharedPropsInternal.Caption = "Delete";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btAddressAdd,
            ultraToolbarsButtonTool1});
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
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 163);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(530, 25);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 163);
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
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(530, 25);
            this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
            this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 188);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(530, 0);
            this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // VatCodesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
            this.Name = "VatCodesControl";
            this.Size = new System.Drawing.Size(530, 188);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region IControlView Members

        /// <summary>
        /// These explicit interface members pass straight through to the matching Control
        /// properties.
        /// </summary>
        bool IControlView.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        bool IView.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        bool IView.UseWaitCursor
        {
            get
            {
                return this.UseWaitCursor;
            }
            set
            {
                this.UseWaitCursor = value;
            }
        }
        #endregion

    }
}
