/*
 * A WinForms view that lists a document's attachments in a grid under a New/Delete toolbar and
 * passes user actions to a DocumentAttachmentsController. LoadAttachments fills the data source,
 * and activating a row stores that attachment as the controller's selection, which the Delete
 * confirmation then names. Files dropped on the grid go to the controller one at a time, and
 * double-clicking a row opens a temporary copy of the file through the shell. ReadOnly switches
 * grid editing and the whole toolbar together, and both drag handlers check it before acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Alrato.Data.Entities;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.WinForms.Data;

using File = System.IO.File;
using Path = System.IO.Path;

namespace Alrato.Ff.App.UI.Documents
{
    /// <summary>
    /// Update UI with document attachments data.
    /// </summary>
    public class DocumentAttachmentsControl : ControlBase, IDocumentAttachmentsView
    {
        #region Construction

        /// <summary>
        /// Create an attachment control.
        /// </summary>
        public DocumentAttachmentsControl()
        {            
            InitializeComponent();

            // The Title and Filename columns exist only after InitializeComponent has added the
            // band, so localized captions must be set after that call.
            var columns = grid.DisplayLayout.Bands[0].Columns;
            columns["Title"].Header.Caption = Alrato.Ff.Localization.Dialogs.AttachmentTitle;
            columns["Filename"].Header.Caption = Alrato.Ff.Localization.Dialogs.Filename;

            utm.Tools["New"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarNewObject;
            utm.Tools["Delete"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarDelete;                                  
        }

        // Create controller.
        protected override ControlControllerBase CreateController()
        {
            // Passes this control, so the controller works against this view instance.
            return new DocumentAttachmentsController(this);
        }

        #endregion
                   
        /// <summary>
        /// Get typed controller.
        /// </summary>
        public new DocumentAttachmentsController Controller
        {
            // The cast holds because CreateController only ever creates a
            // DocumentAttachmentsController.
            get { return (DocumentAttachmentsController)base.Controller; }
        }

        /// <summary>
        /// Load attachments from the specified collection.
        /// </summary>
        public void LoadAttachments(DataObjectCollection<DocumentAttachment> attachments)
        {
            // The grid is filled from a new session query built on the collection's IDs, not from
            // the collection objects themselves; null empties the grid.
            ds.DataObjects = attachments != null ? Session.CreateQueryResult(attachments.GetIDs()) : null;
        }

        /// <summary>
        /// Select the specified attachment in the view.
        /// </summary>
        public void SelectAttachment(DocumentAttachment attachment)
        {
            if (attachment == null)
                return;

            // Assumes grid row order matches data object order; an attachment not in the list (-1)
            // leaves the active row unchanged.
            int index = ds.DataObjects.IndexOf(attachment);
            if (index >= 0)
                grid.Rows[index].Cells[0].Activate();
        }       

        #region [Event handlers]

        private void utm_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Only Delete needs confirmation; No and Cancel both abort, and the default button is
            // Cancel, so pressing Enter never deletes.
            if ("Delete" == e.Tool.Key)
            {
                if (DialogResult.Yes != MessageBox.Show(String.Format(Alrato.Ff.Localization.Dialogs.ConfirmDeleteAttachment, Controller.SelectedAttachment),
                    Alrato.Ff.Localization.Dialogs.ConfirmDelete, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
                return;
            }

            // New, and Delete once confirmed, are handled by the controller using the tool key.
            Controller.OnToolClick(e.Tool.Key);
        }

        /// <summary>
        /// The index check skips activations past the end of the data; with 3 objects loaded, an
        /// active row index of 3 is ignored.
        /// </summary>
        private void grid_AfterRowActivate(object sender, EventArgs e)
        {
            // event is called even when the control is clear
            if (grid.ActiveRow.Index < ds.DataObjects.Count)
                Controller.SelectedAttachment = (DocumentAttachment)ds.DataObjects[grid.ActiveRow.Index];
        }

        private void grid_DragDrop(object sender, DragEventArgs e)
        {
            // A read-only view ignores dropped files.
            if (ReadOnly)
                return;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] filenames = (String[])e.Data.GetData(DataFormats.FileDrop);

                // Each path creates its own attachment, so dropping three files calls the
                // controller three times.
                foreach (String filename in filenames)
                {
                    Controller.CreateNewFromDragAndDrop(filename);                    
                }                
            }
        }

        private void grid_DragEnter(object sender, DragEventArgs e)
        {
            if (ReadOnly)
                return;

            // Only file drops get the Link effect; other data keeps the default None, so WinForms
            // does not raise DragDrop for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;                
        }

        private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // ListIndex maps the clicked row back to its data object.
            DocumentAttachment attachment = ds.DataObjects[e.Row.ListIndex] as DocumentAttachment;
            
            String filename = DocumentAttachmentHelper.GetTempAttachmentFile(Controller.Context, attachment, false);
            // A null filename from the helper means there is nothing to open.
            if (filename == null)
                return;
                            
            try
            {                
                ProcessStartInfo si = new ProcessStartInfo(filename);
                si.UseShellExecute = true;

                // UseShellExecute opens the file in whatever application the system associates
                // with it; a Win32Exception, such as when no association exists, is ignored
                // silently.
                Process.Start(si);
            }
            catch (Win32Exception)
            { }
        }

        public bool ReadOnly
        {
            // Read-only state is read back from the toolbar, which the setter always updates
            // together with the grid flags.
            get { return !utm.Enabled; }
            set 
            {
                grid.DisplayLayout.Override.AllowAddNew = value ? AllowAddNew.No : AllowAddNew.Yes;
                grid.DisplayLayout.Override.AllowDelete = value ? DefaultableBoolean.False : DefaultableBoolean.True;
                grid.DisplayLayout.Override.AllowUpdate = value ? DefaultableBoolean.False : DefaultableBoolean.True;
                utm.Enabled = !value;
            }
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                // Disposes the designer container, which also owns the toolbars manager created
                // with it.
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DocumentAttachment", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Title");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Filename");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Title");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Filename");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("PaymentTerms");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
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
            // 
            // grid
            // 
            this.grid.AllowDrop = true;
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.ds;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 222;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 225;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(449, 138);
            this.grid.TabIndex = 5;
            this.grid.AfterRowActivate += new System.EventHandler(this.grid_AfterRowActivate);
            this.grid.DragDrop += new System.Windows.Forms.DragEventHandler(this.grid_DragDrop);
            this.grid.DragEnter += new System.Windows.Forms.DragEventHandler(this.grid_DragEnter);
            this.grid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grid_DoubleClickRow);
            // 
            // ds
            // 
            ultraDataColumn1.Tag = "Title";
            ultraDataColumn2.Tag = "Filename";
            this.ds.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this.ds.Band.Key = "DocumentAttachment";
            this.ds.ExecuteWithoutRecordset = true;
            this.ds.Grid = this.grid;
            this.ds.SelectCommand = null;
            this.ds.UseMultiThreading = true;
            this.ds.WinfraBand.AllowAdd = false;
            this.ds.WinfraBand.AllowDelete = false;
            this.ds.WinfraBand.AllowTagging = false;
            this.ds.WinfraBand.AllowUpdate = false;
            this.ds.WinfraBand.DataSource = this.ds;
            this.ds.WinfraBand.Fields.Add("Title");
            this.ds.WinfraBand.Fields.Add("Filename");
            this.ds.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.DocumentAttachment);
            this.ds.WinfraBand.ParentField = null;
            this.ds.WinfraBand.UltraDataBand = this.ds.Band;
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this;
            this.utm.LockToolbars = true;
            this.utm.ShowFullMenusDelay = 500;
            this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Text = "PaymentTerms";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            // 
            // 
            // 
            this.utm.ToolbarSettings.AllowCustomize = global::Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.AllowHiding = global::Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = global::Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = global::Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utm.ToolbarSettings.ToolSpacing = 3;
            appearance1.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            buttonTool3.SharedPropsInternal.Caption = "New";
            appearance2.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            buttonTool4.SharedPropsInternal.Caption = "Delete";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool3,
            buttonTool4});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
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
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(449, 25);
            this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
            this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 163);
            this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(449, 0);
            this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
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
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 138);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(449, 25);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 138);
            this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // DocumentAttachmentsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
            this.Name = "DocumentAttachmentsControl";
            this.Size = new System.Drawing.Size(449, 163);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #region Child components

        private System.ComponentModel.IContainer components;
        private DataGrid grid;
        /// <summary>
        /// Binds DocumentAttachment objects to the grid through Title and Filename fields; its own
        /// add, update and delete flags are off.
        /// </summary>
        private WinfraDataSource ds;
        /// <summary>
        /// Its tool keys "New" and "Delete" are the strings that utm_ToolClick compares against.
        /// </summary>
        private UltraToolbarsManager utm;
        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
      
        #endregion        

        #endregion

        #region IView members

        #region IControlView members

        /// <summary>
        /// The explicit interface members forward to the Control properties, so the controller can
        /// set them through the view interface.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        #endregion

        #region IView members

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

        #endregion        
    }
}
