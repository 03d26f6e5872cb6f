namespace Alrato.Ff.App.UI.Settings
{
    partial class AllowReopeningOfClosedDocumentsControl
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
            this.btnEnable = new Infragistics.Win.Misc.UltraButton();
            this.lblNote = new Infragistics.Win.Misc.UltraLabel();
            this.faqLink = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
            this.SuspendLayout();
            // 
            // btnEnable
            // 
            this.btnEnable.Location = new System.Drawing.Point(23, 16);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(75, 23);
            this.btnEnable.TabIndex = 0;
            this.btnEnable.Text = "Enable";
            this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(23, 56);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(460, 43);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "Note: This feature will enable the re-opening of invoices closed before today. This option will be disabled again every time the application is closed.";
            // 
            // faqLink
            // 
            this.faqLink.Location = new System.Drawing.Point(23, 105);
            this.faqLink.Name = "faqLink";
            this.faqLink.Size = new System.Drawing.Size(445, 23);
            this.faqLink.TabIndex = 2;
            this.faqLink.TabStop = true;
            this.faqLink.Value = "";
            // 
            // AllowReopeningOfClosedDocumentsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.faqLink);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnEnable);
            this.Name = "AllowReopeningOfClosedDocumentsControl";
            this.Size = new System.Drawing.Size(504, 132);
            this.ResumeLayout(false);
        }

        #endregion

        private Infragistics.Win.Misc.UltraButton btnEnable;
        private Infragistics.Win.Misc.UltraLabel lblNote;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel faqLink;
    }
}
