/*
 * Credit note editing view built on DocumentControlBase with an items grid filling the main panel.
 * The constructor labels the document number with the credit note voucher name and turns off the
 * status dropdown. CreateController supplies a CreditNoteController, which the typed Controller
 * and the interface views read back. The toolbar gains copy and append-items tools, and the delete
 * tool depends on the document's status.
 */
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using DataObjects.Net;
using Alrato.Ff.App.UI.General;
using System.Drawing;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Alrato.Ff.App.UI.Documents
{
	public class CreditNoteControl : DocumentControlBase, ICreditNoteView
	{
		private System.ComponentModel.IContainer components = null;
		private CreditNoteItemsControl items;

		public CreditNoteControl()
		{
			InitializeComponent();

			SetDocumentNumberLabel(Voucher.GetVoucherName(typeof(CreditNote)));
			DisableStatusDropdown();
		}

		protected override ControlControllerBase CreateController()
		{
			return new CreditNoteController(this);
		}

		/// <summary>
		/// The cast holds because CreateController always returns a CreditNoteController.
		/// </summary>
		public new CreditNoteController Controller
		{
			get { return (CreditNoteController)base.Controller; }
		}

		SalesDocumentController ISalesDocumentView.Controller
		{
			get { return Controller; }
		}

		public CreditNoteItemsController Items
		{
			get { return items.Controller; }
		}
		ItemsController IItemsDocumentView.Items
		{
			get { return Items; }
		}

		public override void FillToolbars()
		{
			base.FillToolbars();
			AddTool(proceedWorkTool.Tools, "CopyDocument", Dialogs.ToolbarCreateCopy, null);
			AddTool(proceedWorkTool.Tools, "AppendItemsToDocument", Dialogs.ToolbarAppendItemsToDocument, null);
		}

		protected override void UpdateObjectDependentTools(bool enabled)
		{
			if (enabled)
			{
				// A Sent credit note cannot be deleted, and any other status enables delete. When
				// enabled is false, neither the delete tool nor the base update is touched here.
				bool enableExceptDelete = ((CreditNote)base.EditingObject).Status == DocumentStatus.Sent;
				if (enableExceptDelete)
				{
					deleteObjectTool.SharedProps.Enabled = false;
				}
				else
				{
					deleteObjectTool.SharedProps.Enabled = true;
				}

				base.UpdateObjectDependentTools(enabled);
			}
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
			this.items = new CreditNoteItemsControl();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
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
			this.moreOptionsTopPanel.Location = new Point(0, 0);
			this.moreOptionsTopPanel.Size = new Size(226, 0);
			// 
			// moreOptionsBottomPanel
			// 
			this.bm.SetBindingExpression(this.moreOptionsBottomPanel, null);
			this.moreOptionsBottomPanel.Location = new Point(0, 54);
			this.moreOptionsBottomPanel.Size = new Size(226, 0);
			// 
			// moreOptionsPanel2
			// 
			this.bm.SetBindingExpression(this.moreOptionsPanel2, null);
			this.moreOptionsPanel2.Location = new Point(0, 81);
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
			// CreditNoteControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Name = "CreditNoteControl";
			this.ShowMoreOptions = false;
			this.ShowSecondAddress = false;
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
