namespace Alrato.Ff.App.UI.Documents
{
	partial class DocumentsControl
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
			Infragistics.Win.UltraWinTabControl.UltraTab invoiceTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab creditNoteTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab quoteTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab salesOrderTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab deliveryNoteTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab reminderTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.invoiceTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.creditNoteTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.quoteTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.salesOrderTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.deliveryNoteTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.reminderTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// invoiceTabPage
			// 
			this.invoiceTabPage.Location = new System.Drawing.Point(1, 25);
			this.invoiceTabPage.Name = "invoiceTabPage";
			this.invoiceTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// creditNoteTabPage
			// 
			this.creditNoteTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.creditNoteTabPage.Name = "creditNoteTabPage";
			this.creditNoteTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// quoteTabPage
			// 
			this.quoteTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.quoteTabPage.Name = "quoteTabPage";
			this.quoteTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// salesOrderTabPage
			// 
			this.salesOrderTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.salesOrderTabPage.Name = "salesOrderTabPage";
			this.salesOrderTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// deliveryNoteTabPage
			// 
			this.deliveryNoteTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.deliveryNoteTabPage.Name = "deliveryNoteTabPage";
			this.deliveryNoteTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// reminderTabPage
			// 
			this.reminderTabPage.Location = new System.Drawing.Point(-10000, -10000);
			this.reminderTabPage.Name = "reminderTabPage";
			this.reminderTabPage.Size = new System.Drawing.Size(1016, 567);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabControl.Controls.Add(this.invoiceTabPage);
			this.tabControl.Controls.Add(this.creditNoteTabPage);
			this.tabControl.Controls.Add(this.quoteTabPage);
			this.tabControl.Controls.Add(this.salesOrderTabPage);
			this.tabControl.Controls.Add(this.deliveryNoteTabPage);
			this.tabControl.Controls.Add(this.reminderTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabControl.Size = new System.Drawing.Size(1020, 593);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowAutoSize;
			invoiceTab.Key = "Invoice";
			invoiceTab.TabPage = this.invoiceTabPage;
			invoiceTab.Text = "Invoice";
			creditNoteTab.Key = "CreditNote";
			creditNoteTab.TabPage = this.creditNoteTabPage;
			creditNoteTab.Text = "Credit note";
			quoteTab.Key = "Quote";
			quoteTab.TabPage = this.quoteTabPage;
			quoteTab.Text = "Quote";
			salesOrderTab.Key = "SalesOrder";
			salesOrderTab.TabPage = this.salesOrderTabPage;
			salesOrderTab.Text = "Sales order";
			deliveryNoteTab.Key = "DeliveryNote";
			deliveryNoteTab.TabPage = this.deliveryNoteTabPage;
			deliveryNoteTab.Text = "Delivery note";
			reminderTab.Key = "Reminder";
			reminderTab.TabPage = this.reminderTabPage;
			reminderTab.Text = "Reminder";
			this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			invoiceTab,
			creditNoteTab,
			quoteTab,
			salesOrderTab,
			deliveryNoteTab,
			reminderTab});
			this.tabControl.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabControl_ActiveTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1016, 567);
			// 
			// DocumentsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.Controls.Add(this.tabControl);
			this.Name = "DocumentsControl";
			this.Size = new System.Drawing.Size(1020, 593);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl invoiceTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl creditNoteTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl quoteTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl salesOrderTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl deliveryNoteTabPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl reminderTabPage;
	}
}
