/*
 * Hosts the delivery-note editor inside the shared document form. The constructor builds the
 * layout, labels the two address slots as delivery and billing, and sets the number caption.
 * CreateController pairs the view with a DeliveryNoteController. The typed Controller and Items
 * properties downcast what the base class and the embedded items grid return, and the explicit
 * interface members map the view contracts onto the ordinary control properties.
 */
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Documents
{
    public class DeliveryNoteControl : DocumentControlBase, IDocumentView, IVoucherView, IDeliveryNoteView, IItemsDocumentView, IControlView, IView
    {
        private System.ComponentModel.IContainer components;
        private DeliveryNoteItemsControl items;

        public DeliveryNoteControl()
        {
            this.InitializeComponent();
            // The first address slot is labelled as the delivery address and the second as
            // billing, which is why BillingAddressChooser returns SecondAddressChooser.
            SetAddressLabels(Dialogs.DeliveryAddress + ":", Dialogs.BillingAddress + ":");
            SetAttnToVisibility(true, false);
            SetDocumentNumberLabel(Voucher.GetVoucherName(typeof(DeliveryNote)));
        }

        protected override ControlControllerBase CreateController()
        {
            return new DeliveryNoteController(this);
        }

        public new DeliveryNoteController Controller
        {
            // Relies on CreateController having supplied a DeliveryNoteController; any other type
            // there makes this cast throw InvalidCastException.
            get { return (DeliveryNoteController)base.Controller; }
        }

        public Logic.Shared.AddressChooserController BillingAddressChooser
        {
            get { return this.SecondAddressChooser; }
        }


        public DeliveryNoteItemsController Items
        {
            get { return this.items.Controller; }
        }

        /// <summary>
        /// Exposes the same controller under its base ItemsController type for code that works
        /// through IItemsDocumentView.
        /// </summary>
        ItemsController IItemsDocumentView.Items
        {
            get { return Items; }
        }

        public override void FillToolbars()
        {
            // The base tools are added first, so these three follow whatever base.FillToolbars
            // placed in proceedWorkTool.
            base.FillToolbars();
            this.AddTool(this.proceedWorkTool.Tools, "CopyDocument", Dialogs.ToolbarCreateCopy, null);
            this.AddTool(this.proceedWorkTool.Tools, "CreateInvoice", Dialogs.ToolbarCreateInvoice, null);
            this.AddTool(this.proceedWorkTool.Tools, "AppendItemsToDocument", Dialogs.ToolbarAppendItemsToDocument, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The items grid fills mainPanel, while the summary, delivery date, more-options and sales
        /// calculation areas are switched off and the option panels get zero height.
        /// </summary>
        private void InitializeComponent()
        {
            this.items = new DeliveryNoteItemsControl();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.bm.SetBindingExpression(this.mainPanel, null);
            this.mainPanel.Controls.Add(this.items);
            this.mainPanel.Size = new System.Drawing.Size(851, 220);
            this.bm.SetBindingExpression(this.summaryPanel, null);
            this.summaryPanel.Size = new System.Drawing.Size(254, 127);
            this.bm.SetBindingExpression(this.moreOptionsTopPanel, null);
            this.moreOptionsTopPanel.Location = new System.Drawing.Point(0, 0);
            this.moreOptionsTopPanel.Size = new System.Drawing.Size(216, 0);
            this.bm.SetBindingExpression(this.moreOptionsBottomPanel, null);
            this.moreOptionsBottomPanel.Location = new System.Drawing.Point(0, 54);
            this.moreOptionsBottomPanel.Size = new System.Drawing.Size(216, 0);
            this.bm.SetBindingExpression(this.moreOptionsPanel2, null);
            this.moreOptionsPanel2.Location = new System.Drawing.Point(0, 81);
            this.items.AddProductEnabled = true;
            this.bm.SetBindingExpression(this.items, null);
            this.items.Cursor = System.Windows.Forms.Cursors.Default;
            this.items.Dirty = false;
            this.items.DisableSaveOnNoAccess = true;
            this.items.Dock = System.Windows.Forms.DockStyle.Fill;
            this.items.Location = new System.Drawing.Point(0, 0);
            this.items.Name = "items";
            this.items.ShowAddProductList = false;
            this.items.Size = new System.Drawing.Size(851, 220);
            this.items.TabIndex = 7;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Name = "DeliveryNoteControl";
            this.ShowDeliveryDate = false;
            this.ShowMoreOptions = false;
            this.ShowSalesItemCalculation = false;
            this.ShowSummary = false;
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        bool IControlView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }
    }
}
