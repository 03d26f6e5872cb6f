namespace Alrato.Ff.App.UI
{
	partial class ShellForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// components owns the toolbar manager, so disposing it releases the toolbar too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Shell");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCompany");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BuyLicense");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Support");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCompany");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BuyLicense");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Support");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
			Infragistics.Win.UltraWinTabControl.UltraTab documentsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab journalsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab customersTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab productsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab statisticsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab settingsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ShellForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ShellForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ShellForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ShellForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.companyPanel = new System.Windows.Forms.Panel();
			this.cmbCompanyProfiles = new System.Windows.Forms.ComboBox();
			this.lblCompanyProfiles = new System.Windows.Forms.Label();
			this.warningPanel = new System.Windows.Forms.Panel();
			this.infoLabel = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
			this.warningIcon = new System.Windows.Forms.PictureBox();
			this.sectionTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.documentsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.journalsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.customersTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.productsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.statisticsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.settingsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.companyPanel.SuspendLayout();
			this.warningPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionTabs)).BeginInit();
			this.sectionTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.LockToolbars = true;
			this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			buttonTool4.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool1,
			buttonTool2,
			buttonTool3,
			buttonTool4});
			ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			ultraToolbar1.Text = "Shell";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
			ultraToolbar1});
			buttonTool5.SharedPropsInternal.Caption = "New company";
			buttonTool5.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool6.SharedPropsInternal.Caption = "Buy licence";
			buttonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool7.SharedPropsInternal.Caption = "Help and support";
			buttonTool7.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool8.SharedPropsInternal.Caption = "Exit";
			buttonTool8.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			buttonTool5,
			buttonTool6,
			buttonTool7,
			buttonTool8});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// _ShellForm_Toolbars_Dock_Area_Left
			// 
			this._ShellForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ShellForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ShellForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ShellForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 27);
			this._ShellForm_Toolbars_Dock_Area_Left.Name = "_ShellForm_Toolbars_Dock_Area_Left";
			this._ShellForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 693);
			this._ShellForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ShellForm_Toolbars_Dock_Area_Right
			// 
			this._ShellForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ShellForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ShellForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ShellForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1024, 27);
			this._ShellForm_Toolbars_Dock_Area_Right.Name = "_ShellForm_Toolbars_Dock_Area_Right";
			this._ShellForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 693);
			this._ShellForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ShellForm_Toolbars_Dock_Area_Top
			// 
			this._ShellForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ShellForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ShellForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ShellForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ShellForm_Toolbars_Dock_Area_Top.Name = "_ShellForm_Toolbars_Dock_Area_Top";
			this._ShellForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1024, 27);
			this._ShellForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _ShellForm_Toolbars_Dock_Area_Bottom
			// 
			this._ShellForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ShellForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ShellForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ShellForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 720);
			this._ShellForm_Toolbars_Dock_Area_Bottom.Name = "_ShellForm_Toolbars_Dock_Area_Bottom";
			this._ShellForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1024, 0);
			this._ShellForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// companyPanel
			// 
			this.companyPanel.Controls.Add(this.cmbCompanyProfiles);
			this.companyPanel.Controls.Add(this.lblCompanyProfiles);
			this.companyPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.companyPanel.Location = new System.Drawing.Point(0, 27);
			this.companyPanel.Name = "companyPanel";
			this.companyPanel.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
			this.companyPanel.Size = new System.Drawing.Size(1024, 30);
			this.companyPanel.TabIndex = 1;
			// 
			// cmbCompanyProfiles
			// 
			this.cmbCompanyProfiles.Dock = System.Windows.Forms.DockStyle.Left;
			this.cmbCompanyProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCompanyProfiles.Location = new System.Drawing.Point(136, 4);
			this.cmbCompanyProfiles.Name = "cmbCompanyProfiles";
			this.cmbCompanyProfiles.Size = new System.Drawing.Size(320, 21);
			this.cmbCompanyProfiles.TabIndex = 1;
			this.cmbCompanyProfiles.SelectedIndexChanged += new System.EventHandler(this.cmbCompanyProfiles_SelectedIndexChanged);
			// 
			// lblCompanyProfiles
			// 
			this.lblCompanyProfiles.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblCompanyProfiles.Location = new System.Drawing.Point(6, 4);
			this.lblCompanyProfiles.Name = "lblCompanyProfiles";
			this.lblCompanyProfiles.Size = new System.Drawing.Size(130, 22);
			this.lblCompanyProfiles.TabIndex = 0;
			this.lblCompanyProfiles.Text = "Choose a company";
			this.lblCompanyProfiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// warningPanel
			// 
			this.warningPanel.BackColor = System.Drawing.SystemColors.Info;
			this.warningPanel.Controls.Add(this.infoLabel);
			this.warningPanel.Controls.Add(this.warningIcon);
			this.warningPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.warningPanel.Location = new System.Drawing.Point(0, 57);
			this.warningPanel.Name = "warningPanel";
			this.warningPanel.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
			this.warningPanel.Size = new System.Drawing.Size(1024, 44);
			this.warningPanel.TabIndex = 2;
			this.warningPanel.Visible = false;
			// 
			// infoLabel
			// 
			this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoLabel.ForeColor = System.Drawing.SystemColors.InfoText;
			this.infoLabel.Location = new System.Drawing.Point(38, 4);
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.Size = new System.Drawing.Size(980, 36);
			this.infoLabel.TabIndex = 1;
			this.infoLabel.TabStop = true;
			this.infoLabel.Value = "";
			this.infoLabel.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.infoLabel_LinkClicked);
			// 
			// warningIcon
			// 
			this.warningIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.warningIcon.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
			this.warningIcon.Location = new System.Drawing.Point(6, 4);
			this.warningIcon.Name = "warningIcon";
			this.warningIcon.Size = new System.Drawing.Size(32, 36);
			this.warningIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.warningIcon.TabIndex = 0;
			this.warningIcon.TabStop = false;
			// 
			// sectionTabs
			// 
			this.sectionTabs.Controls.Add(this.ultraTabSharedControlsPage1);
			this.sectionTabs.Controls.Add(this.documentsTabPage);
			this.sectionTabs.Controls.Add(this.journalsTabPage);
			this.sectionTabs.Controls.Add(this.customersTabPage);
			this.sectionTabs.Controls.Add(this.productsTabPage);
			this.sectionTabs.Controls.Add(this.statisticsTabPage);
			this.sectionTabs.Controls.Add(this.settingsTabPage);
			this.sectionTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sectionTabs.ImageSize = new System.Drawing.Size(24, 24);
			this.sectionTabs.Location = new System.Drawing.Point(0, 101);
			this.sectionTabs.Name = "sectionTabs";
			this.sectionTabs.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.sectionTabs.Size = new System.Drawing.Size(1024, 619);
			this.sectionTabs.TabIndex = 3;
			this.sectionTabs.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
			documentsTab.Key = "Documents";
			documentsTab.TabPage = this.documentsTabPage;
			documentsTab.Text = "Documents";
			journalsTab.Key = "Journals";
			journalsTab.TabPage = this.journalsTabPage;
			journalsTab.Text = "Journals";
			customersTab.Key = "Customers";
			customersTab.TabPage = this.customersTabPage;
			customersTab.Text = "Customers";
			productsTab.Key = "Products";
			productsTab.TabPage = this.productsTabPage;
			productsTab.Text = "Products";
			statisticsTab.Key = "Statistics";
			statisticsTab.TabPage = this.statisticsTabPage;
			statisticsTab.Text = "Statistics";
			settingsTab.Key = "Settings";
			settingsTab.TabPage = this.settingsTabPage;
			settingsTab.Text = "Settings";
			this.sectionTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			documentsTab,
			journalsTab,
			customersTab,
			productsTab,
			statisticsTab,
			settingsTab});
			this.sectionTabs.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.sectionTabs_ActiveTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1020, 593);
			// 
			// documentsTabPage
			// 
			this.documentsTabPage.Location = new System.Drawing.Point(1, 25);
			this.documentsTabPage.Name = "documentsTabPage";
			this.documentsTabPage.Size = new System.Drawing.Size(1020, 593);
			// 
			// journalsTabPage
			// 
			this.journalsTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.journalsTabPage.Name = "journalsTabPage";
			this.journalsTabPage.Size = new System.Drawing.Size(1020, 593);
			// 
			// customersTabPage
			// 
			this.customersTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.customersTabPage.Name = "customersTabPage";
			this.customersTabPage.Size = new System.Drawing.Size(1020, 593);
			// 
			// productsTabPage
			// 
			this.productsTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.productsTabPage.Name = "productsTabPage";
			this.productsTabPage.Size = new System.Drawing.Size(1020, 593);
			// 
			// statisticsTabPage
			// 
			this.statisticsTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.statisticsTabPage.Name = "statisticsTabPage";
			this.statisticsTabPage.Size = new System.Drawing.Size(1020, 593);
			// 
			// settingsTabPage
			// 
			this.settingsTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.settingsTabPage.Name = "settingsTabPage";
			this.settingsTabPage.Size = new System.Drawing.Size(1020, 593);
			// 
			// ShellForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 720);
			this.Controls.Add(this.sectionTabs);
			this.Controls.Add(this.warningPanel);
			this.Controls.Add(this.companyPanel);
			this.Controls.Add(this._ShellForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ShellForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ShellForm_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._ShellForm_Toolbars_Dock_Area_Top);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "ShellForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ShellForm";
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.companyPanel.ResumeLayout(false);
			this.warningPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sectionTabs)).EndInit();
			this.sectionTabs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ShellForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ShellForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ShellForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ShellForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.Panel companyPanel;
		private System.Windows.Forms.ComboBox cmbCompanyProfiles;
		private System.Windows.Forms.Label lblCompanyProfiles;
		private System.Windows.Forms.Panel warningPanel;
		private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel infoLabel;
		private System.Windows.Forms.PictureBox warningIcon;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl sectionTabs;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl documentsTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl journalsTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl customersTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl productsTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl statisticsTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl settingsTabPage;
	}
}
