/*
 * Shows a payment-receipt prompt with a warning icon, a "don't show again" check box and three
 * buttons, meant to sit inside a parent form. Each button only sets the parent form's
 * DialogResult: Print gives Yes, Print Preview gives OK and Close gives Cancel. In a modal form,
 * setting DialogResult closes the form, so the caller reads the choice from that value and reads
 * DismissThisMessage afterwards.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Api;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Infragistics.Win;
using Strings = Alrato.Ff.Localization.Strings;
using Alrato.Ff.App.Logic.Journal;

namespace Alrato.Ff.App.UI.General
{
    public class PaymentReceiptDialogBox : ControlBase, IControlView, IDismissableMessageBox, IPaymentReceiptDialogBox
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel messageLbl;
        private Infragistics.Win.Misc.UltraButton printBtn;
        private Infragistics.Win.Misc.UltraButton printPreviewBtn;
        private Infragistics.Win.Misc.UltraButton cancelBtn;
        private TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox errorPictureBox;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor showAgainChk;

        public PaymentReceiptDialogBox()
        {
            // Designer texts are placeholders, so the localized captions below must be set after
            // InitializeComponent or they would be overwritten.
            InitializeComponent();

            messageLbl.Text = Strings.PaymentReceiptMessage;
            showAgainChk.Text = Dismissables.DismissableCheckboxText;
            cancelBtn.Text = Dialogs.CloseButton;
            printBtn.Text = Dialogs.Print;
            printPreviewBtn.Text = Dialogs.ToolbarPrintPreview;
            // The system exclamation icon is turned into a bitmap from its handle because
            // PictureBox.Image takes an Image, not an Icon.
            errorPictureBox.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Exclamation.Handle);
        }

        /// <summary>
        /// True when the user ticked the check box; the caller decides whether to stop showing the
        /// prompt.
        /// </summary>
        public bool DismissThisMessage
        {
            get { return showAgainChk.Checked; }
        }

        /// <summary>
        /// Yes, not OK, stands for Print, so callers must map Yes to printing and OK to preview.
        /// </summary>
        private void printBtn_Click(object sender, EventArgs e)
        {
            // ParentForm must be set when clicked; a control without a hosting form would throw
            // here.
            this.ParentForm.DialogResult = DialogResult.Yes;
        }

        private void printPreviewBtn_Click(object sender, EventArgs e)
        {
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.ParentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Explicit interface members forward to the control's own properties so the view
        /// interfaces act on this control.
        /// </summary>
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
            this.messageLbl = new Infragistics.Win.Misc.UltraLabel();
            this.printBtn = new Infragistics.Win.Misc.UltraButton();
            this.printPreviewBtn = new Infragistics.Win.Misc.UltraButton();
            this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.errorPictureBox = new System.Windows.Forms.PictureBox();
            this.showAgainChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAgainChk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // messageLbl
            // 
            this.bm.SetBindingExpression(this.messageLbl, null);
            this.messageLbl.Location = new System.Drawing.Point(70, 4);
            this.messageLbl.Name = "messageLbl";
            this.messageLbl.Size = new System.Drawing.Size(343, 61);
            this.messageLbl.TabIndex = 0;
            this.messageLbl.Text = "Message";
            // 
            // printBtn
            // 
            this.bm.SetBindingExpression(this.printBtn, null);
            this.printBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printBtn.Location = new System.Drawing.Point(3, 3);
            this.printBtn.Name = "printBtn";
            this.printBtn.Size = new System.Drawing.Size(110, 27);
            this.printBtn.TabIndex = 2;
            this.printBtn.Text = "Print";
            this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
            // 
            // printPreviewBtn
            // 
            this.bm.SetBindingExpression(this.printPreviewBtn, null);
            this.printPreviewBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewBtn.Location = new System.Drawing.Point(119, 3);
            this.printPreviewBtn.Name = "printPreviewBtn";
            this.printPreviewBtn.Size = new System.Drawing.Size(110, 27);
            this.printPreviewBtn.TabIndex = 3;
            this.printPreviewBtn.Text = "Print Preview";
            this.printPreviewBtn.Click += new System.EventHandler(this.printPreviewBtn_Click);
            // 
            // cancelBtn
            // 
            this.bm.SetBindingExpression(this.cancelBtn, null);
            this.cancelBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancelBtn.Location = new System.Drawing.Point(235, 3);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(111, 27);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // tableLayoutPanel1
            // 
            this.bm.SetBindingExpression(this.tableLayoutPanel1, null);
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.printBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelBtn, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.printPreviewBtn, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(67, 97);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(349, 33);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // errorPictureBox
            // 
            this.bm.SetBindingExpression(this.errorPictureBox, null);
            this.errorPictureBox.ErrorImage = null;
            this.errorPictureBox.Location = new System.Drawing.Point(18, 14);
            this.errorPictureBox.Name = "errorPictureBox";
            this.errorPictureBox.Size = new System.Drawing.Size(43, 46);
            this.errorPictureBox.TabIndex = 7;
            this.errorPictureBox.TabStop = false;
            // 
            // showAgainChk
            // 
            this.bm.SetBindingExpression(this.showAgainChk, null);
            this.showAgainChk.Location = new System.Drawing.Point(70, 71);
            this.showAgainChk.Name = "showAgainChk";
            this.showAgainChk.Size = new System.Drawing.Size(334, 20);
            this.showAgainChk.TabIndex = 6;
            this.showAgainChk.Text = "Don't show again";
            // 
            // PaymentReceiptDialogBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.errorPictureBox);
            this.Controls.Add(this.showAgainChk);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.messageLbl);
            this.Name = "PaymentReceiptDialogBox";
            this.Size = new System.Drawing.Size(419, 133);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAgainChk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
