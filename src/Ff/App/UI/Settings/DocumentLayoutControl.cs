/*
 * Builds a settings view split into a layout list with a toolbar on the left and a layout editor
 * on the right, and forwards toolbar clicks to its controller. The constructor runs the designer
 * setup first. It then hides the cancellation-note tool when user settings disable it and replaces
 * the designer's tool captions with localized strings. Each click passes the tool key and its
 * caption to DocumentLayoutController.OnToolClick. The List and Editor properties expose the child
 * controls' controllers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.UI.Settings
{
    public class DocumentLayoutControl : ControlBase, IDocumentLayoutView
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private Alrato.Ff.App.UI.General.LayoutListControl layoutListControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private EditDocumentLayoutControl editDocumentLayoutControl1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Bottom;

        #endregion

        #region Constructors

        public DocumentLayoutControl()
        {
            // This must run before the tool lookups below, because utm and its Tools collection
            // are only created inside InitializeComponent.
            this.InitializeComponent();
            var tools = this.utm.Tools;

            if (!UserSettings.Default.EnableCancellationNotes)
            {
                // Only visibility changes here. The tool stays registered, so its caption is still
                // set below.
                tools["NewCancellationNoteLayout"].SharedProps.Visible = false;
            }

            // Each key used here must match a tool key registered in InitializeComponent.
            tools["New"].SharedProps.Caption = Localization.Dialogs.ToolbarNewObject;
            tools["NewInvoiceLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarInvoiceLayout;
            tools["NewPaymentLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarPaymentLayout;
            tools["NewCancellationNoteLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarCancellationNoteLayout;
            tools["NewCreditNoteLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarCreditNoteLayout;
            tools["NewQuoteLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarQuoteLayout;
            tools["NewSalesOrderLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarSalesOrderLayout;
            tools["NewDeliveryNoteLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarDeliveryNoteLayout;
            tools["NewReminderLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarReminderLayout;
            tools["NewSalesDocumentLayout"].SharedProps.Caption = Localization.Dialogs.ToolbarSalesDocumentLayout;
            tools["Delete"].SharedProps.Caption = Localization.Dialogs.ToolbarDelete;
        }

        #endregion

        #region Controller

        protected override ControlControllerBase CreateController()
        {
            return new DocumentLayoutController(this);
        }

        public new DocumentLayoutController Controller
        {
            // The cast assumes the base controller is the one built by CreateController above.
            get { return (DocumentLayoutController)base.Controller; }
        }

        #endregion

        #region Properties
        public Alrato.Ff.App.Logic.Shared.LayoutListController List
        {
            get { return this.layoutListControl1.Controller; }
        }

        public EditDocumentLayoutController Editor
        {
            get { return this.editDocumentLayoutControl1.Controller; }
        }

        #endregion

        #region Event Handling

        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // The ampersand marks a menu mnemonic and is stripped, so "&Delete" reaches the
            // controller as "Delete".
            this.Controller.OnToolClick(
                e.Tool.Key,
                e.Tool.SharedProps.Caption.Replace("&", string.Empty));
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// utm was constructed with this components container, so disposing the container also
        /// disposes the toolbar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar manager docks inside the split container's left panel, above the list. It
        /// holds a New popup with the layout buttons and a Delete button, and its keys are the ones
        /// the constructor looks up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("New");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewInvoiceLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCancellationNoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCreditNoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewQuoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewSalesOrderLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewDeliveryNoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewReminderLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewSalesDocumentLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewPaymentLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewInvoiceLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCancellationNoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCreditNoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewQuoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewSalesOrderLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewDeliveryNoteLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewReminderLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewSalesDocumentLayout");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewPaymentLayout");
            this.layoutListControl1 = new Alrato.Ff.App.UI.General.LayoutListControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._Panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._Panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.editDocumentLayoutControl1 = new EditDocumentLayoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutListControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDocumentLayoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutListControl1
            // 
            this.layoutListControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.layoutListControl1, null);
            this.layoutListControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.layoutListControl1.Dirty = false;
            this.layoutListControl1.DisableSaveOnNoAccess = true;
            this.layoutListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutListControl1.Location = new System.Drawing.Point(0, 74);
            this.layoutListControl1.Name = "layoutListControl1";
            this.layoutListControl1.Size = new System.Drawing.Size(226, 424);
            this.layoutListControl1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.bm.SetBindingExpression(this.splitContainer1, null);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.layoutListControl1);
            this.splitContainer1.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Left);
            this.splitContainer1.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Right);
            this.splitContainer1.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Bottom);
            this.splitContainer1.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Top);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.editDocumentLayoutControl1);
            this.splitContainer1.Size = new System.Drawing.Size(679, 498);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.TabIndex = 1;
            // 
            // _Panel1_Toolbars_Dock_Area_Left
            // 
            this._Panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._Panel1_Toolbars_Dock_Area_Left, null);
            this._Panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 74);
            this._Panel1_Toolbars_Dock_Area_Left.Name = "_Panel1_Toolbars_Dock_Area_Left";
            this._Panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 424);
            this._Panel1_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this.splitContainer1.Panel1;
            this.utm.LockToolbars = true;
            this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utm.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1});
            ultraToolbar1.Text = "Main";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utm.ToolbarSettings.ToolSpacing = 3;
            appearance1.Image = global::Alrato.Ff.App.Properties.Resources.document_add_16;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            popupMenuTool2.SharedPropsInternal.Caption = "&New";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10});
            buttonTool11.SharedPropsInternal.Caption = "&Invoice Layout";
            buttonTool12.SharedPropsInternal.Caption = "&Cancellation Note Layout";
            buttonTool13.SharedPropsInternal.Caption = "&Credit Note Layout";
            buttonTool14.SharedPropsInternal.Caption = "&Quote Layout";
            buttonTool15.SharedPropsInternal.Caption = "&Sales Order Layout";
            buttonTool16.SharedPropsInternal.Caption = "&Delivery Note Layout";
            buttonTool17.SharedPropsInternal.Caption = "&Reminder Layout";
            buttonTool18.SharedPropsInternal.Caption = "Sales &Document Layout (for defaults)";
            appearance2.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_16;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            buttonTool19.SharedPropsInternal.Caption = "&Delete";
            buttonTool20.SharedPropsInternal.Caption = "Payment Layout";
            buttonTool20.SharedPropsInternal.CustomizerCaption = "P";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _Panel1_Toolbars_Dock_Area_Right
            // 
            this._Panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._Panel1_Toolbars_Dock_Area_Right, null);
            this._Panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(226, 74);
            this._Panel1_Toolbars_Dock_Area_Right.Name = "_Panel1_Toolbars_Dock_Area_Right";
            this._Panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 424);
            this._Panel1_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // _Panel1_Toolbars_Dock_Area_Bottom
            // 
            this._Panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._Panel1_Toolbars_Dock_Area_Bottom, null);
            this._Panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 498);
            this._Panel1_Toolbars_Dock_Area_Bottom.Name = "_Panel1_Toolbars_Dock_Area_Bottom";
            this._Panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(226, 0);
            this._Panel1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // _Panel1_Toolbars_Dock_Area_Top
            // 
            this._Panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this._Panel1_Toolbars_Dock_Area_Top, null);
            this._Panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._Panel1_Toolbars_Dock_Area_Top.Name = "_Panel1_Toolbars_Dock_Area_Top";
            this._Panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(226, 74);
            this._Panel1_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // editDocumentLayoutControl1
            // 
            this.editDocumentLayoutControl1.AutoScroll = true;
            this.editDocumentLayoutControl1.AutoSize = true;
            this.editDocumentLayoutControl1.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this.editDocumentLayoutControl1, null);
            this.editDocumentLayoutControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.editDocumentLayoutControl1.Dirty = false;
            this.editDocumentLayoutControl1.DisableSaveOnNoAccess = true;
            this.editDocumentLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editDocumentLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.editDocumentLayoutControl1.Name = "editDocumentLayoutControl1";
            this.editDocumentLayoutControl1.Size = new System.Drawing.Size(449, 498);
            this.editDocumentLayoutControl1.TabIndex = 0;
            // 
            // DocumentLayoutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(233, 241, 251);
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.splitContainer1);
            this.Name = "DocumentLayoutControl";
            this.Size = new System.Drawing.Size(679, 498);
            ((System.ComponentModel.ISupportInitialize)(this.layoutListControl1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDocumentLayoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
