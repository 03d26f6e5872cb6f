/*
 * Sales order editing view with an items grid and a payment-terms dropdown in the more-options
 * panel. The dropdown's list comes from the company profile. When the edited order changes, the
 * dropdown is set to that order's terms. Only changes the user makes reach the controller's
 * PaymentTermsSelected; a flag filters out changes made by code. Locking the document also makes
 * the dropdown read-only. The toolbar adds copy, create invoice, create delivery note and
 * append-items tools.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Core.Entities;
using DataObjects.Net;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;
using Alrato.Ff.Core;
using Alrato.Ff.App.Logic.Shared;
using Infragistics.Win;
using System.Drawing;

namespace Alrato.Ff.App.UI.Documents
{
	public class SalesOrderControl : DocumentControlBase, ISalesOrderView
	{
		/// <summary>
		/// True only while OnEditingObjectChanged writes the dropdown value, so the ValueChanged
		/// handler can tell a loaded value from a user choice.
		/// </summary>
		bool isSettingPaymentTerms;

		private System.ComponentModel.IContainer components = null;
		private SalesOrderItemsControl items;
		private TableLayoutPanel tableLayoutPanel2;
		private PaymentTermsDropDown paymentTermsDropDown1;
		private UltraLabel paymentLabel;

		public SalesOrderControl()
		{
			InitializeComponent();

			SetDocumentNumberLabel(Voucher.GetVoucherName(typeof(SalesOrder)));
			paymentLabel.Text = Dialogs.PaymentDate + ":";
		}

		protected override ControlControllerBase CreateController()
		{
			return new SalesOrderController(this);
		}

		public new SalesOrderController Controller
		{
			get { return (SalesOrderController)base.Controller; }
		}

		public AddressChooserController DeliveryAddressChooser
		{
			get { return SecondAddressChooser; }
		}

		SalesDocumentController ISalesDocumentView.Controller
		{
			get { return Controller; }
		}

		public SalesOrderItemsController Items
		{
			get { return items.Controller; }
		}
		ItemsController IItemsDocumentView.Items
		{
			get { return Items; }
		}

		public override void LoadCompanyProfileRelatedLists(CompanyProfile companyProfile)
		{
			base.LoadCompanyProfileRelatedLists(companyProfile);
			// The list is assigned before Reload so the dropdown rebuilds its entries from this
			// company's payment terms.
			paymentTermsDropDown1.PaymentTerms = companyProfile.PaymentTerms;
			paymentTermsDropDown1.Reload();
		}

		public override void SetLocked(bool isLocked)
		{
			base.SetLocked(isLocked);
			paymentTermsDropDown1.ReadOnly = isLocked;
		}

		protected override void OnEditingObjectChanged()
		{
			base.OnEditingObjectChanged();

			if (EditingObject != null)
			{
				// The finally block resets the flag even if setting Value throws. Otherwise every
				// later user selection would be silently ignored.
				isSettingPaymentTerms = true;
				try
				{
					this.paymentTermsDropDown1.Value = ((SalesOrder)this.EditingObject).PaymentTerms;
				}
				finally
				{
					isSettingPaymentTerms = false;
				}
			}
		}

		private void paymentTermsDropDown_ValueChanged(object sender, EventArgs e)
		{
			// For example, loading an order with terms X raises ValueChanged while the flag is
			// true, so the controller is not told. When the user later picks Y, the flag is false
			// and Y is passed to PaymentTermsSelected.
			if (!isSettingPaymentTerms)
			{
				Controller.PaymentTermsSelected(paymentTermsDropDown1.Value);
			}
		}

		public override void FillToolbars()
		{
			base.FillToolbars();

			AddTool(proceedWorkTool.Tools, "CopyDocument", Dialogs.ToolbarCreateCopy, null);
			AddTool(proceedWorkTool.Tools, "CreateInvoice", Dialogs.ToolbarCreateInvoice, null);
			AddTool(proceedWorkTool.Tools, "CreateDeliveryNote", Dialogs.ToolbarCreateDeliveryNote, null);
			AddTool(proceedWorkTool.Tools, "AppendItemsToDocument", Dialogs.ToolbarAppendItemsToDocument, null);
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
			this.items = new SalesOrderItemsControl();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.paymentTermsDropDown1 = new PaymentTermsDropDown();
			this.paymentLabel = new UltraLabel();
			this.mainPanel.SuspendLayout();
			this.moreOptionsPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.bm.SetBindingExpression(this.mainPanel, null);
			this.mainPanel.Controls.Add(this.items);
			this.mainPanel.Size = new Size(851, 131);
			// 
			// summaryPanel
			// 
			this.bm.SetBindingExpression(this.summaryPanel, null);
			this.summaryPanel.Size = new Size(254, 150);
			// 
			// moreOptionsTopPanel
			// 
			this.bm.SetBindingExpression(this.moreOptionsTopPanel, null);
			this.moreOptionsTopPanel.Size = new Size(216, 27);
			// 
			// moreOptionsBottomPanel
			// 
			this.bm.SetBindingExpression(this.moreOptionsBottomPanel, null);
			// 
			// moreOptionsPanel2
			// 
			this.bm.SetBindingExpression(this.moreOptionsPanel2, null);
			this.moreOptionsPanel2.Controls.Add(this.tableLayoutPanel2);
			this.moreOptionsPanel2.Size = new Size(226, 27);
			// 
			// splitContainer2
			// 
			this.bm.SetBindingExpression(this.splitContainer2, null);
			// 
			// splitContainer2.Panel1
			// 
			this.bm.SetBindingExpression(this.splitContainer2.Panel1, null);
			// 
			// splitContainer2.Panel2
			// 
			this.bm.SetBindingExpression(this.splitContainer2.Panel2, null);
			// 
			// btnRegisterPayment
			// 
			this.bm.SetBindingExpression(this.btnRegisterPayment, null);
			// 
			// btnRegisterDeposit
			// 
			this.bm.SetBindingExpression(this.btnRegisterDeposit, null);
			// 
			// items
			// 
			this.items.AddProductEnabled = true;
			this.items.AutoSize = true;
			this.bm.SetBindingExpression(this.items, null);
			this.items.Cursor = Cursors.Default;
			this.items.DateColumnVisible = false;
			this.items.Dirty = false;
			this.items.DisableSaveOnNoAccess = true;
			this.items.Dock = DockStyle.Fill;
			this.items.Location = new Point(0, 0);
			this.items.Name = "items";
			this.items.ShowAddProductList = false;
			this.items.Size = new Size(851, 131);
			this.items.TabIndex = 7;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.bm.SetBindingExpression(this.tableLayoutPanel2, null);
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
			this.tableLayoutPanel2.Controls.Add(this.paymentTermsDropDown1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.paymentLabel, 0, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Top;
			this.tableLayoutPanel2.Location = new Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.Size = new Size(200, 27);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// paymentTermsDropDown1
			// 
			this.paymentTermsDropDown1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.paymentTermsDropDown1, null);
			this.paymentTermsDropDown1.DataEnabled = true;
			this.paymentTermsDropDown1.Location = new Point(85, 3);
			this.paymentTermsDropDown1.Name = "paymentTermsDropDown1";
			this.paymentTermsDropDown1.NoneSelectedText = null;
			this.paymentTermsDropDown1.Size = new Size(112, 21);
			this.paymentTermsDropDown1.TabIndex = 0;
			this.paymentTermsDropDown1.ValueChanged += new EventHandler(this.paymentTermsDropDown_ValueChanged);
			// 
			// paymentLabel
			// 
			this.bm.SetBindingExpression(this.paymentLabel, null);
			this.paymentLabel.Location = new Point(3, 3);
			this.paymentLabel.Name = "paymentLabel";
			this.paymentLabel.Size = new Size(90, 21);
			this.paymentLabel.TabIndex = 1;
			this.paymentLabel.Text = "Payment:";
			// 
			// SalesOrderControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Name = "SalesOrderControl";
			this.ShowDeliveryDate = true;
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.moreOptionsPanel2.ResumeLayout(false);
			this.moreOptionsPanel2.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
