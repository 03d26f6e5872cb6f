using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
	partial class InvoiceOptionsControl
	{
		private TableLayoutPanel paymentTermsTable;
		private Panel paymentTermsPanel;
		private PaymentTermsDropDown paymentTermsDropDown;
		private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel changePaymentTermsLink;

		private void InitializeComponent()
		{
			this.paymentTermsPanel = new Panel();
			this.paymentTermsDropDown = new PaymentTermsDropDown();
			this.changePaymentTermsLink = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// paymentTermsDropDown
			// 
			this.bm.SetBindingExpression(this.paymentTermsDropDown, "EditingObject.PaymentTerms");
			this.paymentTermsDropDown.DataEnabled = true;
			this.paymentTermsDropDown.Dock = DockStyle.Fill;
			this.paymentTermsDropDown.Name = "paymentTermsDropDown";
			this.paymentTermsDropDown.NoneSelectedText = null;
			// 
			// changePaymentTermsLink
			// 
			this.bm.SetBindingExpression(this.changePaymentTermsLink, null);
			this.changePaymentTermsLink.Dock = DockStyle.Right;
			this.changePaymentTermsLink.Name = "changePaymentTermsLink";
			this.changePaymentTermsLink.Size = new System.Drawing.Size(80, 21);
			this.changePaymentTermsLink.Value = "<a href=\"change\">" + Dialogs.Customize + "</a>";
			this.changePaymentTermsLink.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(this.changePaymentTermsLink_LinkClicked);
			// 
			// paymentTermsPanel
			// 
			this.bm.SetBindingExpression(this.paymentTermsPanel, null);
			this.paymentTermsPanel.Controls.Add(this.paymentTermsDropDown);
			this.paymentTermsPanel.Controls.Add(this.changePaymentTermsLink);
			this.paymentTermsPanel.Height = 24;
			this.paymentTermsPanel.Name = "paymentTermsPanel";
			// 
			// paymentTermsTable
			// 
			this.paymentTermsTable = ViewLayout.CreateTable(this.panelTop);
			this.bm.SetBindingExpression(this.paymentTermsTable, null);
			ViewLayout.AddRow(this.paymentTermsTable, Dialogs.PaymentTerms + ":", this.paymentTermsPanel);
			// 
			// InvoiceOptionsControl
			// 
			this.bm.SetBindingExpression(this, null);
			this.Name = "InvoiceOptionsControl";
			((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
