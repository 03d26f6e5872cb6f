namespace Alrato.Ff.App.UI.Journal
{
	partial class JournalsControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab documentsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab accountEntriesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab turnoverTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab quotesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.documentsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.accountEntriesTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.turnoverTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.quotesTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// documentsTabPage
			// 
			this.documentsTabPage.Location = new System.Drawing.Point(1, 25);
			this.documentsTabPage.Name = "documentsTabPage";
			this.documentsTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// accountEntriesTabPage
			// 
			this.accountEntriesTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.accountEntriesTabPage.Name = "accountEntriesTabPage";
			this.accountEntriesTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// turnoverTabPage
			// 
			this.turnoverTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.turnoverTabPage.Name = "turnoverTabPage";
			this.turnoverTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// quotesTabPage
			// 
			this.quotesTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.quotesTabPage.Name = "quotesTabPage";
			this.quotesTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabControl.Controls.Add(this.documentsTabPage);
			this.tabControl.Controls.Add(this.accountEntriesTabPage);
			this.tabControl.Controls.Add(this.turnoverTabPage);
			this.tabControl.Controls.Add(this.quotesTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabControl.Size = new System.Drawing.Size(1020, 593);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
			documentsTab.Key = "Documents";
			documentsTab.TabPage = this.documentsTabPage;
			documentsTab.Text = "Documents";
			accountEntriesTab.Key = "AccountEntries";
			accountEntriesTab.TabPage = this.accountEntriesTabPage;
			accountEntriesTab.Text = "Account entries";
			turnoverTab.Key = "Turnover";
			turnoverTab.TabPage = this.turnoverTabPage;
			turnoverTab.Text = "Turnover";
			quotesTab.Key = "Quotes";
			quotesTab.TabPage = this.quotesTabPage;
			quotesTab.Text = "Quotes";
			this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			documentsTab,
			accountEntriesTab,
			turnoverTab,
			quotesTab});
			this.tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabControl_ActiveTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1016, 567);
			// 
			// JournalsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.Controls.Add(this.tabControl);
			this.Name = "JournalsControl";
			this.Size = new System.Drawing.Size(1020, 593);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl documentsTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl accountEntriesTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl turnoverTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl quotesTabPage;
	}
}
