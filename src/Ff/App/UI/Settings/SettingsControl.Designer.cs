namespace Alrato.Ff.App.UI.Settings
{
	partial class SettingsControl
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
			Infragistics.Win.UltraWinTabControl.UltraTab companyInfoTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab numberSeriesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab documentLayoutTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab documentOptionsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab vatTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab pricesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab generalTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.companyInfoTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.numberSeriesTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.documentLayoutTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.documentOptionsTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.vatTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pricesTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.generalTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// companyInfoTabPage
			// 
			this.companyInfoTabPage.Location = new System.Drawing.Point(1, 25);
			this.companyInfoTabPage.Name = "companyInfoTabPage";
			this.companyInfoTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// numberSeriesTabPage
			// 
			this.numberSeriesTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.numberSeriesTabPage.Name = "numberSeriesTabPage";
			this.numberSeriesTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// documentLayoutTabPage
			// 
			this.documentLayoutTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.documentLayoutTabPage.Name = "documentLayoutTabPage";
			this.documentLayoutTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// documentOptionsTabPage
			// 
			this.documentOptionsTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.documentOptionsTabPage.Name = "documentOptionsTabPage";
			this.documentOptionsTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// vatTabPage
			// 
			this.vatTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.vatTabPage.Name = "vatTabPage";
			this.vatTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// pricesTabPage
			// 
			this.pricesTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.pricesTabPage.Name = "pricesTabPage";
			this.pricesTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// generalTabPage
			// 
			this.generalTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabControl.Controls.Add(this.companyInfoTabPage);
			this.tabControl.Controls.Add(this.numberSeriesTabPage);
			this.tabControl.Controls.Add(this.documentLayoutTabPage);
			this.tabControl.Controls.Add(this.documentOptionsTabPage);
			this.tabControl.Controls.Add(this.vatTabPage);
			this.tabControl.Controls.Add(this.pricesTabPage);
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabControl.Size = new System.Drawing.Size(1020, 593);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
			companyInfoTab.Key = "CompanyInfo";
			companyInfoTab.TabPage = this.companyInfoTabPage;
			companyInfoTab.Text = "Company information";
			numberSeriesTab.Key = "NumberSeries";
			numberSeriesTab.TabPage = this.numberSeriesTabPage;
			numberSeriesTab.Text = "Number series";
			documentLayoutTab.Key = "DocumentLayout";
			documentLayoutTab.TabPage = this.documentLayoutTabPage;
			documentLayoutTab.Text = "Layout";
			documentOptionsTab.Key = "DocumentOptions";
			documentOptionsTab.TabPage = this.documentOptionsTabPage;
			documentOptionsTab.Text = "Documents";
			vatTab.Key = "Vat";
			vatTab.TabPage = this.vatTabPage;
			vatTab.Text = "VAT";
			pricesTab.Key = "Prices";
			pricesTab.TabPage = this.pricesTabPage;
			pricesTab.Text = "Prices";
			generalTab.Key = "General";
			generalTab.TabPage = this.generalTabPage;
			generalTab.Text = "General";
			this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			companyInfoTab,
			numberSeriesTab,
			documentLayoutTab,
			documentOptionsTab,
			vatTab,
			pricesTab,
			generalTab});
			this.tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabControl_ActiveTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1016, 567);
			// 
			// SettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.Controls.Add(this.tabControl);
			this.Name = "SettingsControl";
			this.Size = new System.Drawing.Size(1020, 593);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl companyInfoTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl numberSeriesTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl documentLayoutTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl documentOptionsTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl vatTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pricesTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl generalTabPage;
	}
}
