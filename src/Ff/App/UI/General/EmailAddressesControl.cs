/*
 * A WinForms control that lists email addresses in a grid with New and Delete toolbar buttons, and
 * serves as the view for EmailAddressesController. The controller sends data in through
 * LoadEmailAddresses and SelectEmailAddress. The view sends row activation and tool clicks back
 * through SelectedEmailAddress and OnToolClick. A row typed into the grid's bottom template row
 * gets its object from the controller through the data source's CreateDataObject event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Infragistics.Win.UltraWinGrid;
using Alrato.WinForms.Data;
using Alrato.Ff.Core.Entities;

using Infragistics.Win.UltraWinEditors;
using Alrato.Data.Entities;
using Alrato.Ff.Localization;
using System.Drawing;

namespace Alrato.Ff.App.UI.General
{
    /// <summary>
    /// <b>IMPLEMENTS:</b> <see cref="IEmailAddressesView"/>
    /// </summary>
    public class EmailAddressesControl : ControlBase, IEmailAddressesView
    {
        #region Construction

        public EmailAddressesControl()
        {
            this.InitializeComponent();

            // This runs after InitializeComponent, so the columns exist; the keys "Name" and
            // "Address" must match the columns declared there.
            ColumnsCollection displayColumns = this.grid.DisplayLayout.Bands[0].Columns;
            displayColumns["Name"].Header.Caption = Dialogs.GeneralName;
            displayColumns["Address"].Header.Caption = Dialogs.EmailAddressAddress;

            grid.DrawFilter = new AddRowTemplateHintDrawFilter("Name");
            grid.DisplayLayout.Override.TemplateAddRowAppearance.ForeColor = Color.Gray;

            this.utm.Tools["New"].SharedProps.Caption = Dialogs.ToolbarNewObject;
            this.utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
           
        }

        #endregion


        /// <summary>
        /// Create a specific controller
        /// </summary>
        protected override ControlControllerBase CreateController()
        {
            return new EmailAddressesController(this);
        }

        /// <summary>
        /// The controller for this view
        /// </summary>
        public new EmailAddressesController Controller 
        { 
            // The cast holds because the object in base.Controller is the one CreateController
            // returned.
            get{ return (EmailAddressesController)base.Controller;}
        }

        #region event handlers

        private void ds_CreateDataObject(object sender, CreateDataObjectArgs e)
        {
            // Supplies the object behind a new template row, so the controller, not the data
            // source, builds every new address.
            e.DataObject = this.Controller.CreateNew();
        }

        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (e.Tool.Key == "Delete")
            {
                // Only Yes continues; No, and Cancel (the default as Button3), skip the controller
                // call. Other tool keys go straight through.
                if (DialogResult.Yes !=
                    MessageBox.Show(string.Format(Dialogs.ConfirmDeleteEmail, this.Controller.SelectedEmailAddress), Dialogs.ConfirmDelete, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
                    return;
            }

            this.Controller.OnToolClick(e.Tool.Key);
        }

        #endregion

        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            // Rows past the end of DataObjects, such as the add-row template, map to no object.
            // For example, with 3 objects, an active row index of 3 is ignored.
            if (this.grid.ActiveRow.Index < this.ds.DataObjects.Count)
            {
                this.Controller.SelectedEmailAddress = (EmailAddress)this.ds.DataObjects[this.grid.ActiveRow.Index];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("EmailAddress", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn123 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn124 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Address");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Address");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("PaymentTerms");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.grid = new Alrato.Ff.App.UI.DataGrid();
            this.ds = new Alrato.WinForms.Data.WinfraDataSource();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.ds;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn123.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn123.Header.VisiblePosition = 0;
            ultraGridColumn123.Width = 153;
            ultraGridColumn124.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn124.Header.VisiblePosition = 1;
            ultraGridColumn124.Width = 337;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn123,
            ultraGridColumn124});
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(492, 157);
            this.grid.TabIndex = 0;
            this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
            ultraDataColumn13.Tag = "Name";
            ultraDataColumn14.Tag = "Address";
            this.ds.Band.Columns.AddRange(new object[] {
            ultraDataColumn13,
            ultraDataColumn14});
            this.ds.Band.Key = "EmailAddress";
            this.ds.Grid = this.grid;
            this.ds.SelectCommand = null;
            this.ds.WinfraBand.DataSource = this.ds;
            this.ds.WinfraBand.Fields.Add("Name");
            this.ds.WinfraBand.Fields.Add("Address");
            this.ds.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.EmailAddress);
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
            this.utm.ShowFullMenusDelay = 500;
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 0;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            ultraToolbar3.Text = "PaymentTerms";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.utm.ToolbarSettings.ToolSpacing = 3;
            appearance4.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            buttonTool5.SharedPropsInternal.Caption = "New";
            appearance38.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            buttonTool6.SharedPropsInternal.Caption = "Delete";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _ControlBase_Toolbars_Dock_Area_Top
            // 
            this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
            this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(492, 25);
            this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
            this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 182);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(492, 0);
            this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
            this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
            this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 157);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(492, 25);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 157);
            this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // EmailAddressesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
            this.Name = "EmailAddressesControl";
            this.Size = new System.Drawing.Size(492, 182);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #region IEmailAddressesView Members

        public void LoadEmailAddresses(DataObjectCollection<EmailAddress> collection)
        {
            // Null clears the grid. Otherwise, a fresh query result is built from the collection's
            // IDs, so the grid rows hold objects from that result.
            this.ds.DataObjects = collection == null ? null : Alrato.WinForms.WinfraUserControl.Session.CreateQueryResult(collection.GetIDs());
        }

        public void SelectEmailAddress(EmailAddress email)
        {
            if( email == null)
                return;
            // This relies on grid row order matching DataObjects order. An index of -1 means the
            // address is not listed, so nothing is activated.
            int i = this.ds.DataObjects.IndexOf(email);
            if (i >= 0)
            {
                // Activating the cell raises AfterRowActivate, which writes the same address back
                // to the controller.
                this.grid.Rows[i].Cells[0].Activate();
            }
        }

        #endregion

        #region IControlView Members

        /// <summary>
        /// These explicit interface members forward to the control's own properties.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region IView Members

        bool IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }


        #endregion

        private System.ComponentModel.IContainer components;
        private DataGrid grid;
        /// <summary>
        /// Its DataObjects list is indexed in step with the grid rows.
        /// </summary>
        private Alrato.WinForms.Data.WinfraDataSource ds;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
    }
}
