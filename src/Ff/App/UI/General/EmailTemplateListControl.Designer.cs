using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
    // Generation info:
    // - Class: Alrato.Ff.App.UI.General.EmailTemplateListControl
    // - Project: Galsarix
    // - Namespace: Alrato.Ff.App.UI.General
    // - Class library: Galsarix Factuur
    // - Date generated: 6/1/2008 11:53:35 AM
	public partial class EmailTemplateListControl
	{
		private IContainer components;
		private DataGrid grid;
		private Alrato.WinForms.Data.WinfraDataSource terms;
		private UltraToolbarsManager utm;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;

		/// <buildtool generated="true" recommitwhen="never"/>
		protected override void Dispose(bool disposing) 
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <buildtool generated="true" recommitwhen="never"/>
		private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            this.grid = new DataGrid();
            this.terms = new Alrato.WinForms.Data.WinfraDataSource();
            this.utm = new UltraToolbarsManager(this.components);
            this._ControlBase_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            ((ISupportInitialize)(this.grid)).BeginInit();
            ((ISupportInitialize)(this.terms)).BeginInit();
            ((ISupportInitialize)(this.utm)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.terms;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            global::Infragistics.Win.UltraWinGrid.UltraGridBand Band_0 = new global::Infragistics.Win.UltraWinGrid.UltraGridBand("ReminderTerms", -1);
            global::Infragistics.Win.UltraWinGrid.UltraGridColumn Column_ID = new global::Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Column_ID.AutoCompleteMode = global::Infragistics.Win.AutoCompleteMode.Suggest;
            Column_ID.Header.VisiblePosition = 0;
            Column_ID.Hidden = true;
            global::Infragistics.Win.UltraWinGrid.UltraGridColumn Column_Name = new global::Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Column_Name.AutoCompleteMode = global::Infragistics.Win.AutoCompleteMode.Suggest;
            Column_Name.Header.VisiblePosition = 1;
            Band_0.Columns.AddRange(new object[] {
                        Column_ID,
                        Column_Name});
            this.grid.DisplayLayout.BandsSerializer.Add(Band_0);
            this.grid.DisplayLayout.Override.CellClickAction = global::Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            global::Infragistics.Win.Appearance Appearance_f6b69523_d2e9_011b_97b4_430be2b36da0 = new global::Infragistics.Win.Appearance();
            Appearance_f6b69523_d2e9_011b_97b4_430be2b36da0.TextHAlign = global::Infragistics.Win.HAlign.Left;
            this.grid.DisplayLayout.Override.HeaderAppearance = Appearance_f6b69523_d2e9_011b_97b4_430be2b36da0;
            this.grid.DisplayLayout.Override.HeaderClickAction = global::Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            this.grid.DisplayLayout.Override.RowSelectors = global::Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            this.grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            this.grid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.grid.DisplayLayout.TabNavigation = TabNavigation.NextControl;
            this.grid.Dock = DockStyle.Fill;
            this.grid.EnableDirtyDetectionForChildren = false;
            this.grid.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new Point(0, 25);
            this.grid.Name = "grid";
            this.grid.RowUpdateCancelAction = global::Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.CancelUpdate;
            this.grid.Size = new Size(282, 352);
            this.grid.TabIndex = 3;
            this.grid.UpdateMode = global::Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
            this.grid.DoubleClickRow += new DoubleClickRowEventHandler(this.grid_DoubleClickRow);
            this.grid.AfterRowActivate += new EventHandler(this.grid_AfterRowActivate);
            // 
            // terms
            // 
            this.terms.AllowAdd = false;
            this.terms.AllowDelete = false;
            global::Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn1 = new global::Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            UltraDataColumn1.DataType = typeof(long);
            UltraDataColumn1.ReadOnly = global::Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn1.Tag = "ID";
            global::Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn2 = new global::Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            UltraDataColumn2.Tag = "Name";
            this.terms.Band.Columns.AddRange(new object[] {
                        UltraDataColumn1,
                        UltraDataColumn2});
            this.terms.Band.Key = "ReminderTerms";
            this.terms.Grid = this.grid;
            this.terms.IgnoreAutoEvents = false;
            this.terms.ReadOnly = true;
            this.terms.SelectCommand = null;
            this.terms.WinfraBand.DataSource = this.terms;
            this.terms.WinfraBand.Fields.Add("ID");
            this.terms.WinfraBand.Fields.Add("Name");
            this.terms.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.ReminderTerms);
            this.terms.WinfraBand.ParentField = null;
            this.terms.WinfraBand.UltraDataBand = this.terms.Band;
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this;
            this.utm.LockToolbars = true;
            this.utm.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            global::Infragistics.Win.UltraWinToolbars.UltraToolbar ReminderTermsToolbar = new global::Infragistics.Win.UltraWinToolbars.UltraToolbar("ReminderTerms");
            global::Infragistics.Win.UltraWinToolbars.ButtonTool ButtonToolNew = new global::Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            global::Infragistics.Win.UltraWinToolbars.ButtonTool ButtonToolDelete = new global::Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            global::Infragistics.Win.UltraWinToolbars.ButtonTool RootToolNew = new global::Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            global::Infragistics.Win.UltraWinToolbars.ButtonTool RootToolDelete = new global::Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            ReminderTermsToolbar.DockedColumn = 0;
            ReminderTermsToolbar.DockedRow = 0;
            ReminderTermsToolbar.NonInheritedTools.AddRange(new global::Infragistics.Win.UltraWinToolbars.ToolBase[] {
                        ButtonToolNew,
                        ButtonToolDelete});
            ReminderTermsToolbar.Text = "ReminderTerms";
            this.utm.Toolbars.AddRange(new global::Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
                        ReminderTermsToolbar});
            this.utm.ToolbarSettings.AllowCustomize = global::Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = global::Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.AllowHiding = global::Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            this.utm.ToolbarSettings.ToolSpacing = 3;
            global::Infragistics.Win.Appearance Appearance_91f39738_6275_9354_2ed0_b118d475c2e5 = new global::Infragistics.Win.Appearance();
            Appearance_91f39738_6275_9354_2ed0_b118d475c2e5.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
            RootToolNew.SharedProps.AppearancesSmall.Appearance = Appearance_91f39738_6275_9354_2ed0_b118d475c2e5;
            RootToolNew.SharedProps.Caption = "New";
            global::Infragistics.Win.Appearance Appearance_054a05a2_2e29_8e06_002e_09cfce00bccf = new global::Infragistics.Win.Appearance();
            Appearance_054a05a2_2e29_8e06_002e_09cfce00bccf.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
            RootToolDelete.SharedProps.AppearancesSmall.Appearance = Appearance_054a05a2_2e29_8e06_002e_09cfce00bccf;
            RootToolDelete.SharedProps.Caption = "Delete";
            this.utm.Tools.AddRange(new global::Infragistics.Win.UltraWinToolbars.ToolBase[] {
                        RootToolNew,
                        RootToolDelete});
            this.utm.ToolClick += new ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
            this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Left.Location = new Point(0, 25);
            this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new Size(0, 352);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new Point(282, 25);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new Size(0, 352);
            this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Top
            // 
            this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
            this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Top.Location = new Point(0, 0);
            this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new Size(282, 25);
            this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
            this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new Point(0, 377);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new Size(282, 0);
            this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // ReminderTermsListControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
            this.Name = "ReminderTermsListControl";
            this.Size = new Size(282, 377);
            ((ISupportInitialize)(this.grid)).EndInit();
            ((ISupportInitialize)(this.terms)).EndInit();
            ((ISupportInitialize)(this.utm)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
