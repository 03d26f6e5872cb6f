/*
 * Edits a quote in the shared document form, adding a valid-until date, a payment-terms drop-down
 * and a quote-status drop-down to the base layout. When the edited object changes,
 * OnEditingObjectChanged copies the quote's date, payment terms and status into those controls.
 * User edits flow back by two routes: the date is written straight to the Quote when its editor
 * loses focus, while payment-terms and status changes go through the QuoteController. The
 * isSettingPaymentTerms flag keeps programmatic loads of the payment terms from being reported to
 * the controller as user choices.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Documents
{
    public class QuoteControl : DocumentControlBase, IDocumentView, IVoucherView, IItemsDocumentView, IQuoteView, ISalesDocumentView, IControlView, IView
    {
        /// <summary>
        /// True only while OnEditingObjectChanged pushes the quote's terms into the drop-down, so
        /// that its ValueChanged handler stays quiet.
        /// </summary>
        private bool isSettingPaymentTerms;
        private System.ComponentModel.IContainer components;
        private QuoteItemsControl items;
        private WinfraDateTimeEditor dtValidUntil;
        private WinfraLabel validUntilLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private PaymentTermsDropDown paymentTermsDropDown1;
        private UltraLabel paymentLabel;
        private QuoteStatusDropDown cmbQuoteStatus;
        private TableLayoutPanel tableLayoutPanel2;

        public QuoteControl()
        {
            this.InitializeComponent();
            SetDocumentNumberLabel(Voucher.GetVoucherName(typeof(Quote)));
            // Replaces the designer's fixed English label texts with localized ones.
            this.validUntilLabel.Text = Dialogs.ValidUntil + ":";
            this.paymentLabel.Text = Dialogs.PaymentDate + ":";
            SetDateFormat(this.dtValidUntil);
            this.ReplaceStatusDropDown(cmbQuoteStatus);
        }

        protected override ControlControllerBase CreateController()
        {
            return new QuoteController(this);
        }

        public new QuoteController Controller
        {
            get { return (QuoteController)base.Controller; }
        }

        public AddressChooserController DeliveryAddressChooser
        {
            get { return this.SecondAddressChooser; }
        }

        public void SetStatus(QuotesStatus status)
        {
            this.cmbQuoteStatus.Value = status;
        }

        /// <summary>
        /// Satisfies ISalesDocumentView with the same QuoteController, seen through its
        /// SalesDocumentController base type.
        /// </summary>
        SalesDocumentController ISalesDocumentView.Controller
        {
            get { return this.Controller; }
        }

        public QuoteItemsController Items
        {
            get { return this.items.Controller; }
        }

        ItemsController IItemsDocumentView.Items
        {
            get { return Items; }
        }

        public override void LoadCompanyProfileRelatedLists(Core.Entities.CompanyProfile companyProfile)
        {
            base.LoadCompanyProfileRelatedLists(companyProfile);
            // Reload runs after the new PaymentTerms list is assigned, so the drop-down shows this
            // company profile's terms.
            this.paymentTermsDropDown1.PaymentTerms = companyProfile.PaymentTerms;
            this.paymentTermsDropDown1.Reload();
        }

        public override void SetLocked(bool isLocked)
        {
            base.SetLocked(isLocked);
            // Only the payment-terms drop-down is locked here; this override leaves the
            // valid-until editor and the status drop-down as they are.
            this.paymentTermsDropDown1.ReadOnly = isLocked;

        }

        private void paymentTermsDropDown_ValueChanged(object sender, EventArgs e)
        {
            // Ignores changes made by OnEditingObjectChanged, so loading a quote is not reported
            // to the controller as a new selection.
            if (!this.isSettingPaymentTerms)
            {
                this.Controller.PaymentTermsSelected(this.paymentTermsDropDown1.Value);
            }
        }

        protected override void OnEditingObjectChanged()
        {
            // o stays null when nothing is being edited or the object is not a Quote, and that
            // null skips the date and status updates.
            var o = this.EditingObject as Quote;
            if (o != null)
            {
                // The date is set before base.OnEditingObjectChanged runs, while the payment terms
                // and status are set after it.
                this.dtValidUntil.Value = o.ValidUntil;
            }

            base.OnEditingObjectChanged();

            if (EditingObject != null)
            {
                this.isSettingPaymentTerms = true;
                try
                {
                    // Unlike the as-cast above, this cast throws InvalidCastException if a
                    // non-Quote object is being edited.
                    paymentTermsDropDown1.Value = ((Quote)EditingObject).PaymentTerms;
                }
                finally
                {
                    // The finally block clears the flag even if the assignment throws; otherwise
                    // later user choices would never reach the controller.
                    this.isSettingPaymentTerms = false;
                }
            }

            if (o != null)
            {
                cmbQuoteStatus.Value = o.QuoteStatus;
            }
        }

        private void dtValidUntil_Leave(object sender, EventArgs e)
        {
            var o = this.EditingObject as Quote;
            if (o != null)
            {
                // The date is stored only when focus leaves the editor, not on each change; if the
                // editor's Value is null, ValidUntil becomes null through the nullable cast.
                o.ValidUntil = (DateTime?)this.dtValidUntil.Value;
            }
        }

        public override void FillToolbars()
        {
            base.FillToolbars();
            this.AddTool(this.proceedWorkTool.Tools, "CopyDocument", Dialogs.ToolbarCreateCopy, null);
            this.AddTool(this.proceedWorkTool.Tools, "CreateSalesOrder", Dialogs.ToolbarCreateSalesOrder, null);
            this.AddTool(this.proceedWorkTool.Tools, "CreateInvoice", Dialogs.ToolbarCreateInvoice, null);
            this.AddTool(this.proceedWorkTool.Tools, "CreateDeliveryNote", Dialogs.ToolbarCreateDeliveryNote, null);
            this.AddTool(this.proceedWorkTool.Tools, "AppendItemsToDocument", Dialogs.ToolbarAppendItemsToDocument, null);
        }

        private void cmbQuoteStatus_ValueChanged(object sender, EventArgs e)
        {
            // The null check covers ValueChanged firing while no controller is available, such as
            // during designer initialization.
            if (this.Controller != null)
            {
                this.Controller.SetQuoteStatus(this.cmbQuoteStatus.Value.Value);
            }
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
        /// The status drop-down is added to mainPanel alongside the items grid. The payment-terms
        /// row goes into moreOptionsTopPanel and the valid-until row into moreOptionsPanel2, each
        /// as a two-column table split 60/40 percent.
        /// </summary>
        private void InitializeComponent()
        {
            this.items = new QuoteItemsControl();
            this.dtValidUntil = new WinfraDateTimeEditor();
            this.validUntilLabel = new WinfraLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.paymentTermsDropDown1 = new PaymentTermsDropDown();
            this.paymentLabel = new UltraLabel();
            this.cmbQuoteStatus = new QuoteStatusDropDown();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.mainPanel.SuspendLayout();
            this.moreOptionsTopPanel.SuspendLayout();
            this.moreOptionsPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.items)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtValidUntil)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuoteStatus)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.bm.SetBindingExpression(this.mainPanel, null);
            this.mainPanel.Controls.Add(this.cmbQuoteStatus);
            this.mainPanel.Controls.Add(this.items);
            this.mainPanel.Size = new System.Drawing.Size(851, 131);
            this.bm.SetBindingExpression(this.summaryPanel, null);
            this.summaryPanel.Size = new System.Drawing.Size(254, 150);
            this.bm.SetBindingExpression(this.moreOptionsTopPanel, null);
            this.moreOptionsTopPanel.Controls.Add(this.tableLayoutPanel2);
            this.moreOptionsTopPanel.Size = new System.Drawing.Size(203, 27);
            this.bm.SetBindingExpression(this.moreOptionsBottomPanel, null);
            this.moreOptionsBottomPanel.Location = new System.Drawing.Point(5, 86);
            this.bm.SetBindingExpression(this.moreOptionsPanel2, null);
            this.moreOptionsPanel2.Controls.Add(this.tableLayoutPanel1);
            this.moreOptionsPanel2.Size = new System.Drawing.Size(226, 27);
            this.bm.SetBindingExpression(this.splitContainer2, null);
            this.bm.SetBindingExpression(this.splitContainer2.Panel1, null);
            this.bm.SetBindingExpression(this.splitContainer2.Panel2, null);
            this.bm.SetBindingExpression(this.btnRegisterPayment, null);
            this.bm.SetBindingExpression(this.btnRegisterDeposit, null);
            this.items.AddProductEnabled = true;
            this.items.AutoSize = true;
            this.bm.SetBindingExpression(this.items, null);
            this.items.Cursor = Cursors.Default;
            this.items.DateColumnVisible = false;
            this.items.Dirty = false;
            this.items.DisableSaveOnNoAccess = true;
            this.items.Dock = DockStyle.Fill;
            this.items.Location = new System.Drawing.Point(0, 0);
            this.items.Name = "items";
            this.items.ShowAddProductList = false;
            this.items.Size = new System.Drawing.Size(851, 131);
            this.items.TabIndex = 7;
            this.dtValidUntil.AutoShowTime = false;
            this.bm.SetBindingExpression(this.dtValidUntil, null);
            this.dtValidUntil.DataReadOnly = false;
            this.dtValidUntil.Dock = DockStyle.Fill;
            this.dtValidUntil.Location = new System.Drawing.Point(85, 3);
            this.dtValidUntil.MaskInput = "";
            this.dtValidUntil.Name = "dtValidUntil";
            this.dtValidUntil.Size = new System.Drawing.Size(112, 21);
            this.dtValidUntil.TabIndex = 0;
            this.dtValidUntil.Leave += new EventHandler(this.dtValidUntil_Leave);
            this.bm.SetBindingExpression(this.validUntilLabel, null);
            this.validUntilLabel.Location = new System.Drawing.Point(3, 3);
            this.validUntilLabel.Name = "validUntilLabel";
            this.validUntilLabel.Size = new System.Drawing.Size(90, 21);
            this.validUntilLabel.TabIndex = 1;
            this.validUntilLabel.Text = "Valid until:";
            this.tableLayoutPanel1.AutoSize = true;
            this.bm.SetBindingExpression(this.tableLayoutPanel1, null);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.dtValidUntil, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.validUntilLabel, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(226, 27);
            this.tableLayoutPanel1.TabIndex = 2;
            this.paymentTermsDropDown1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.bm.SetBindingExpression(this.paymentTermsDropDown1, null);
            this.paymentTermsDropDown1.DataEnabled = true;
            this.paymentTermsDropDown1.Location = new System.Drawing.Point(124, 3);
            this.paymentTermsDropDown1.Name = "paymentTermsDropDown1";
            this.paymentTermsDropDown1.NoneSelectedText = null;
            this.paymentTermsDropDown1.Size = new System.Drawing.Size(76, 21);
            this.paymentTermsDropDown1.TabIndex = 2;
            this.paymentTermsDropDown1.ValueChanged += new EventHandler(this.paymentTermsDropDown_ValueChanged);
            this.bm.SetBindingExpression(this.paymentLabel, null);
            this.paymentLabel.Location = new System.Drawing.Point(3, 3);
            this.paymentLabel.Name = "paymentLabel";
            this.paymentLabel.Size = new System.Drawing.Size(76, 21);
            this.paymentLabel.TabIndex = 1;
            this.paymentLabel.Text = "Payment:";
            this.cmbQuoteStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bm.SetBindingExpression(this.cmbQuoteStatus, null);
            this.cmbQuoteStatus.DataEnabled = true;
            this.cmbQuoteStatus.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbQuoteStatus.LimitToList = true;
            this.cmbQuoteStatus.Location = new System.Drawing.Point(650, 3);
            this.cmbQuoteStatus.Name = "cmbQuoteStatus";
            this.cmbQuoteStatus.NoneSelectedText = null;
            this.cmbQuoteStatus.Size = new System.Drawing.Size(115, 21);
            this.cmbQuoteStatus.TabIndex = 13;
            this.cmbQuoteStatus.Text = "Draft";
            this.cmbQuoteStatus.ValueChanged += new EventHandler(this.cmbQuoteStatus_ValueChanged);
            this.tableLayoutPanel2.AutoSize = true;
            this.bm.SetBindingExpression(this.tableLayoutPanel2, null);
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel2.Controls.Add(this.paymentLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.paymentTermsDropDown1, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(203, 27);
            this.tableLayoutPanel2.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Name = "QuoteControl";
            this.ShowDeliveryDate = true;
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.moreOptionsTopPanel.ResumeLayout(false);
            this.moreOptionsTopPanel.PerformLayout();
            this.moreOptionsPanel2.ResumeLayout(false);
            this.moreOptionsPanel2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.items)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtValidUntil)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paymentTermsDropDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuoteStatus)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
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
