/*
 * Displays a report document in an embedded viewer and sends toolbar clicks and Ctrl+P to a
 * PrintPreviewController as tool keys. The controller calls back into Print and Export, which only
 * show the printer or PDF save dialog and report the user's choice. The control's size is saved to
 * user settings on every resize and restored when the next instance is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.Properties;
using Alrato.Ff.Core.Reporting;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;

namespace Alrato.Ff.App.UI.General
{
    /// <summary>
    /// Shows a print preview of a report document
    /// </summary>
    public class PrintPreviewControl : ControlBase, IPrintPreviewView
    {
        /// <summary>
        /// Create the new instance of PrintPreviewControl class
        /// </summary>
        public PrintPreviewControl()
        {
            // The saved size is read before InitializeComponent, which attaches the SizeChanged
            // handler that writes to this same setting.
            Size previewSize = UserSettings.Default.PrintPreviewSize;

            InitializeComponent();

            // These keys must match the tool keys created in InitializeComponent, which replaces
            // the designer captions with localized text.
            utm.Tools["Print"].SharedProps.Caption = Localization.Dialogs.ToolbarPrint;
            utm.Tools["Export"].SharedProps.Caption = Localization.Dialogs.ToolbarExportToPdf;
            utm.Tools["Close"].SharedProps.Caption = Localization.Dialogs.ToolbarClose;

            // An empty size means nothing was saved yet, so the designer size of 687x672 is kept.
            // Assigning a saved size raises SizeChanged, which stores the same value back.
            if (!previewSize.IsEmpty)
                Size = previewSize;
        }

        /// <summary>
        /// Creates instance of presentation logic controller.
        /// </summary>
        protected override ControlControllerBase CreateController()
        {
            return new PrintPreviewController(this);
        }

        /// <summary>
        /// Gets link to presentation logic controller
        /// </summary>
        public new PrintPreviewController Controller
        {
            // The base class holds the controller built by CreateController, so this cast always
            // sees a PrintPreviewController.
            get { return (PrintPreviewController)base.Controller; }
        }

        public void ShowDocument(Document document)
        {
            // The prepared slot is registered with the manager before it becomes the viewer's
            // source. Each call adds one more slot to Reports.
            InlineReportSlot slot = ReportingUtils.GetPreparedReportSlot(document);
            reportManager.Reports.Add(slot);
            reportViewer.Source = slot;
        }

        public bool Print(out PrinterSettings settings)
        {
            // Only true on OK. The settings are passed out even on cancel, and printing itself is
            // left to the caller.
            bool printed = printDialog.ShowDialog(this) == DialogResult.OK;
            settings = printDialog.PrinterSettings;
            return printed;
        }

        public bool Export(string suggestedFileName, out string fileName)
        {
            // For example, "Invoice42" becomes "Invoice42.pdf". A null or empty suggestion leaves
            // the name from the previous use of the dialog.
            if (!String.IsNullOrEmpty(suggestedFileName))
                exportPdfDialog.FileName = suggestedFileName + ".pdf";

            bool exported = exportPdfDialog.ShowDialog(this) == DialogResult.OK;
            // Set on cancel too, so callers must check the return value before using it.
            fileName = exportPdfDialog.FileName;
            return exported;
        }

        #region Event Handlers

        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // The key is "Print", "Export" or "Close", as set on the tools in InitializeComponent.
            Controller.OnToolClick(e.Tool.Key);
        }

        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+P takes the same controller path as the Print button. Returning true stops the
            // key from being handled further.
            if (keyData == (Keys.P | Keys.Control))
            {
                Controller.OnToolClick("Print");
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PrintPreviewControl_SizeChanged(object sender, EventArgs e)
        {
            // Runs for every resize, including the restore in the constructor.
            UserSettings.Default.PrintPreviewSize = Size;
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the report manager and toolbar manager, so disposing it releases
            // them as well.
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
            components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            reportViewer = new PerpetuumSoft.Reporting.View.ReportViewer();
            reportManager = new PerpetuumSoft.Reporting.Components.ReportManager(components);
            utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(components);
            _ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            _ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            exportPdfDialog = new SaveFileDialog();
            printDialog = new PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(utm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer
            // 
            reportViewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            reportViewer.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            reportViewer.Location = new System.Drawing.Point(0, 35);
            reportViewer.Name = "reportViewer";
            reportViewer.PageIndex = 0;
            reportViewer.ShowContent = false;
            reportViewer.ShowDesigner = false;
            reportViewer.ShowExport = false;
            reportViewer.ShowOpen = false;
            reportViewer.ShowPrint = false;
            reportViewer.ShowRefresh = false;
            reportViewer.ShowSave = false;
            reportViewer.Size = new System.Drawing.Size(687, 637);
            reportViewer.StringRegKey = "{REPORT-SHARP-REGISTRATION-KEY}";
            reportViewer.TabIndex = 1;
            reportViewer.ViewMode = PerpetuumSoft.Reporting.View.ViewMode.Document;
            // 
            // reportManager
            // 
            reportManager.DataSources = new PerpetuumSoft.Reporting.Components.ObjectPointerCollection(new string[0], new object[0]);
            reportManager.StringRegKey = "{REPORT-SHARP-REGISTRATION-KEY}";
            // 
            // utm
            // 
            utm.DesignerFlags = 1;
            utm.DockWithinContainer = this;
            utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
            utm.LockToolbars = true;
            utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            utm.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolPrint,
            buttonToolExport,
            buttonToolClose});
            ultraToolbar1.Text = "Standard";
            utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            utm.ToolbarSettings.ToolSpacing = 5;
            appearance2.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            buttonTool1.SharedPropsInternal.Caption = "Print";
            appearance1.Image = global::Alrato.Ff.App.Properties.Resources.invoice_close_24;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            buttonTool2.SharedPropsInternal.Caption = "Close";
            appearance3.Image = global::Alrato.Ff.App.Properties.Resources.Adobe_Reader_32;
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            buttonTool3.SharedPropsInternal.Caption = "Create PDF";
            utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3});
            utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(utm_ToolClick);
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            _ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            _ControlBase_Toolbars_Dock_Area_Left.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            _ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            _ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 35);
            _ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            _ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 637);
            _ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            _ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            _ControlBase_Toolbars_Dock_Area_Right.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            _ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            _ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(687, 35);
            _ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            _ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 637);
            _ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Top
            // 
            _ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            _ControlBase_Toolbars_Dock_Area_Top.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            _ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            _ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            _ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
            _ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(687, 35);
            _ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Bottom
            // 
            _ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            _ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            _ControlBase_Toolbars_Dock_Area_Bottom.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            _ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            _ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            _ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 672);
            _ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
            _ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(687, 0);
            _ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = utm;
            // 
            // exportPdfDialog
            // 
            exportPdfDialog.Filter = "PDF Documents (*.pdf)|*.pdf";
            exportPdfDialog.Title = "Export PDF";
            // 
            // printDialog
            // 
            printDialog.AllowPrintToFile = false;
            printDialog.UseEXDialog = true;
            // 
            // PrintPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DataBindings.DefaultDataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
            this.Controls.Add(reportViewer);
            this.Controls.Add(_ControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(_ControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(_ControlBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(_ControlBase_Toolbars_Dock_Area_Bottom);
            this.Name = "PrintPreviewControl";
            this.Size = new System.Drawing.Size(687, 672);
            this.SizeChanged += new System.EventHandler(this.PrintPreviewControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(utm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        } 

        #endregion


        #region Member Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PerpetuumSoft.Reporting.View.ReportViewer reportViewer;
        private PerpetuumSoft.Reporting.Components.ReportManager reportManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
        private SaveFileDialog exportPdfDialog;
        private PrintDialog printDialog;

        #endregion

        #region Implementation of IControlView

        /// <summary>
        /// The explicit interface members forward to the inherited Control properties so the
        /// controller can change them through the view interfaces.
        /// </summary>
        Boolean IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion

        #region Implementation of IView

        Boolean IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        Boolean IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
        }
        #endregion
    }
}
