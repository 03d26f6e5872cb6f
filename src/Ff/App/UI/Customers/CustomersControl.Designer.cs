namespace Alrato.Ff.App.UI.Customers
{
    partial class CustomersControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolbars.UltraToolbar Customers = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Customers");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool PopupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("NewCustomer");
            Infragistics.Win.UltraWinToolbars.ButtonTool DeleteTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool ImportFromExcel1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportFromExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool ImportExportHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportExportHelp");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool PopupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("NewCustomer");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DeleteTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DataProviderExportTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomersControl));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool DataProviderImportTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportFromExcel");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ImportExportHelpTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportExportHelp");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.searchListController = new Alrato.Ff.App.UI.General.CustomerSearchListControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.createCustomerControl1 = new Alrato.Ff.App.UI.General.CreateCustomerControl();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._CustomersControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CustomersControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CustomersControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CustomersControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.searchListController)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.createCustomerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.ultraTabPageControl1, null);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 31);
            this.ultraTabPageControl1.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(820, 659);
            // 
            // ultraTabPageControl4
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.ultraTabPageControl4, null);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(820, 659);
            // 
            // ultraTabPageControl5
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.ultraTabPageControl5, null);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(820, 659);
            // 
            // ultraTabPageControl2
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.ultraTabPageControl2, null);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(820, 659);
            // 
            // ultraTabPageControl3
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.ultraTabPageControl3, null);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(820, 659);
            // 
            // searchListController
            // 
            this.searchListController.AutoSize = true;
            this.searchListController.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
            Alrato.Windows.LanguageManager.SetBindingExpression(this.searchListController, null);
            this.searchListController.Cursor = System.Windows.Forms.Cursors.Default;
            this.searchListController.Dirty = false;
            this.searchListController.DisableSaveOnNoAccess = true;
            this.searchListController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchListController.Location = new System.Drawing.Point(0, 0);
            this.searchListController.Margin = new System.Windows.Forms.Padding(5);
            this.searchListController.Name = "searchListController";
            this.searchListController.ShowCreateCustomer = false;
            this.searchListController.Size = new System.Drawing.Size(352, 693);
            this.searchListController.TabIndex = 0;
            // 
            // splitContainer1
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.splitContainer1, null);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 33);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(5);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.splitContainer1.Panel1, null);
            this.splitContainer1.Panel1.Controls.Add(this.createCustomerControl1);
            this.splitContainer1.Panel1.Controls.Add(this.searchListController);
            // 
            // splitContainer1.Panel2
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.splitContainer1.Panel2, null);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl);
            this.splitContainer1.Panel2.Enabled = false;
            this.splitContainer1.Size = new System.Drawing.Size(1170, 693);
            this.splitContainer1.SplitterDistance = 352;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 1;
            // 
            // createCustomerControl1
            // 
            this.createCustomerControl1.AutoSize = true;
            Alrato.Windows.LanguageManager.SetBindingExpression(this.createCustomerControl1, null);
            this.createCustomerControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.createCustomerControl1.Dirty = false;
            this.createCustomerControl1.DisableSaveOnNoAccess = true;
            this.createCustomerControl1.Location = new System.Drawing.Point(0, 52);
            this.createCustomerControl1.Margin = new System.Windows.Forms.Padding(5);
            this.createCustomerControl1.Name = "createCustomerControl1";
            this.createCustomerControl1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.createCustomerControl1.Size = new System.Drawing.Size(527, 614);
            this.createCustomerControl1.TabIndex = 1;
            // 
            // tabControl
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.tabControl, null);
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Controls.Add(this.ultraTabPageControl3);
            this.tabControl.Controls.Add(this.ultraTabPageControl4);
            this.tabControl.Controls.Add(this.ultraTabPageControl5);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageSize = new System.Drawing.Size(24, 24);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabControl.Size = new System.Drawing.Size(813, 693);
            appearance1.FontData.SizeInPoints = 10F;
            this.tabControl.TabHeaderAreaAppearance = appearance1;
            this.tabControl.TabIndex = 0;
            this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowFixedWithNavigationArrows;
            ultraTab1.Key = "Details";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "&Contact";
            ultraTab2.Key = "Defaults";
            ultraTab2.TabPage = this.ultraTabPageControl4;
            ultraTab2.Text = "&Defaults";
            ultraTab3.Key = "Turnover";
            ultraTab3.TabPage = this.ultraTabPageControl5;
            ultraTab3.Text = "&Turnover";
            ultraTab4.Key = "Documents";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            ultraTab4.Text = "&All documents";
            ultraTab5.Key = "Account";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            ultraTab5.Text = "&Payment status";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.ultraTabControl1_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this.ultraTabSharedControlsPage1, null);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(4);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(820, 659);
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this;
            this.utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.utm.LockToolbars = true;
            this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utm.ShowFullMenusDelay = 500;
            Customers.DockedColumn = 0;
            Customers.DockedRow = 0;
            ImportExportHelp.InstanceProps.IsFirstInGroup = true;
            Customers.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PopupControlContainerTool1,
            DeleteTool1,
            ButtonTool1,
            ImportFromExcel1,
            ImportExportHelp});
            Customers.Text = "Customers";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            Customers});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utm.ToolbarSettings.ToolSpacing = 5;
            PopupControlContainerTool2.ControlName = "createCustomerControl1";
            PopupControlContainerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.ResizingPopupControl;
            appearance2.Image = global::Alrato.Ff.App.Properties.Resources.user_add_24;
            PopupControlContainerTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
            PopupControlContainerTool2.SharedProps.Caption = "&New Customer";
            appearance3.Image = global::Alrato.Ff.App.Properties.Resources.user_remove_24;
            DeleteTool.SharedProps.AppearancesSmall.Appearance = appearance3;
            DeleteTool.SharedProps.Caption = "&Delete";
            appearance4.Image = ((object)(resources.GetObject("appearance14.Image")));
            DataProviderExportTool.SharedProps.AppearancesSmall.Appearance = appearance4;
            DataProviderExportTool.SharedProps.Caption = "&Export";
            appearance5.Image = global::Alrato.Ff.App.Properties.Resources.Excel_32;
            DataProviderImportTool.SharedProps.AppearancesSmall.Appearance = appearance5;
            DataProviderImportTool.SharedProps.Caption = "&Import";
            appearance6.Image = global::Alrato.Ff.App.Properties.Resources.Help;
            ImportExportHelpTool.SharedProps.AppearancesSmall.Appearance = appearance6;
            ImportExportHelpTool.SharedProps.Caption = "ImportExportHelp";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            PopupControlContainerTool2,
            DeleteTool,
            DataProviderExportTool,
            DataProviderImportTool,
            ImportExportHelpTool});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _CustomersControl_Toolbars_Dock_Area_Left
            // 
            this._CustomersControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomersControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            Alrato.Windows.LanguageManager.SetBindingExpression(this._CustomersControl_Toolbars_Dock_Area_Left, null);
            this._CustomersControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CustomersControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomersControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 33);
            this._CustomersControl_Toolbars_Dock_Area_Left.Margin = new System.Windows.Forms.Padding(4);
            this._CustomersControl_Toolbars_Dock_Area_Left.Name = "_CustomersControl_Toolbars_Dock_Area_Left";
            this._CustomersControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 693);
            this._CustomersControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _CustomersControl_Toolbars_Dock_Area_Right
            // 
            this._CustomersControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomersControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            Alrato.Windows.LanguageManager.SetBindingExpression(this._CustomersControl_Toolbars_Dock_Area_Right, null);
            this._CustomersControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CustomersControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomersControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1170, 33);
            this._CustomersControl_Toolbars_Dock_Area_Right.Margin = new System.Windows.Forms.Padding(4);
            this._CustomersControl_Toolbars_Dock_Area_Right.Name = "_CustomersControl_Toolbars_Dock_Area_Right";
            this._CustomersControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 693);
            this._CustomersControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // _CustomersControl_Toolbars_Dock_Area_Top
            // 
            this._CustomersControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomersControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            Alrato.Windows.LanguageManager.SetBindingExpression(this._CustomersControl_Toolbars_Dock_Area_Top, null);
            this._CustomersControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CustomersControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomersControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CustomersControl_Toolbars_Dock_Area_Top.Margin = new System.Windows.Forms.Padding(4);
            this._CustomersControl_Toolbars_Dock_Area_Top.Name = "_CustomersControl_Toolbars_Dock_Area_Top";
            this._CustomersControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1170, 33);
            this._CustomersControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _CustomersControl_Toolbars_Dock_Area_Bottom
            // 
            this._CustomersControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CustomersControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            Alrato.Windows.LanguageManager.SetBindingExpression(this._CustomersControl_Toolbars_Dock_Area_Bottom, null);
            this._CustomersControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CustomersControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CustomersControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 726);
            this._CustomersControl_Toolbars_Dock_Area_Bottom.Margin = new System.Windows.Forms.Padding(4);
            this._CustomersControl_Toolbars_Dock_Area_Bottom.Name = "_CustomersControl_Toolbars_Dock_Area_Bottom";
            this._CustomersControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1170, 0);
            this._CustomersControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // CustomersControl
            // 
            Alrato.Windows.LanguageManager.SetBindingExpression(this, null);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._CustomersControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CustomersControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CustomersControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._CustomersControl_Toolbars_Dock_Area_Top);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CustomersControl";
            this.Size = new System.Drawing.Size(1170, 726);
            ((System.ComponentModel.ISupportInitialize)(this.searchListController)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.createCustomerControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private CustomerDetailsControl detailsView;
        private CustomerDefaultsControl defaultsView;
        private Journal.DocumentsJournalControl documentsJournal;
        private Journal.AccountEntriesControl accountEntriesControl;
        private Journal.TurnoverJournalControl turnoverJournal;

        private System.ComponentModel.IContainer components;
        private General.CustomerSearchListControl searchListController;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomersControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomersControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomersControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CustomersControl_Toolbars_Dock_Area_Bottom;
        private General.CreateCustomerControl createCustomerControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
    }
}
