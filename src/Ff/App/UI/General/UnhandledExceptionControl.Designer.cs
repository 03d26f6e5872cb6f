using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
namespace Alrato.Ff.App.UI.General
{
    partial class UnhandledExceptionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///  
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        ///  
        private void InitializeComponent()
        {
            btnSend = new UltraButton();
            btnClose = new UltraButton();
            btnMore = new UltraButton();
            tbDetails = new UltraTextEditor();
            lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(tbDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // btnSend
            // 
            btnSend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bm.SetBindingExpression(btnSend, null);
            btnSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSend.Location = new System.Drawing.Point(250, 45);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(101, 23);
            btnSend.TabIndex = 9;
            btnSend.Text = "Send";
            btnSend.Click += new System.EventHandler(btnSend_Click);
            // 
            // btnClose
            // 
            bm.SetBindingExpression(btnClose, null);
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnClose.Location = new System.Drawing.Point(16, 44);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 8;
            btnClose.Text = "Close";
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnMore
            // 
            btnMore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bm.SetBindingExpression(btnMore, null);
            btnMore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnMore.Location = new System.Drawing.Point(357, 45);
            btnMore.Name = "btnMore";
            btnMore.Size = new System.Drawing.Size(75, 23);
            btnMore.TabIndex = 7;
            btnMore.Text = "More >>";
            btnMore.Click += new System.EventHandler(btnMore_Click);
            // 
            // tbDetails
            // 
            tbDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bm.SetBindingExpression(tbDetails, null);
            tbDetails.Location = new System.Drawing.Point(15, 89);
            tbDetails.Multiline = true;
            tbDetails.Name = "tbDetails";
            tbDetails.ReadOnly = true;
            tbDetails.Size = new System.Drawing.Size(417, 156);
            tbDetails.TabIndex = 6;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            bm.SetBindingExpression(lblMessage, null);
            lblMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblMessage.Location = new System.Drawing.Point(15, 15);
            lblMessage.MaximumSize = new System.Drawing.Size(420, 0);
            lblMessage.MinimumSize = new System.Drawing.Size(200, 0);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(200, 13);
            lblMessage.TabIndex = 5;
            lblMessage.Resize += new System.EventHandler(lblMessage_Resize);
            // 
            // UnhandledExceptionControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            bm.SetBindingExpression(this, null);
            Controls.Add(btnSend);
            Controls.Add(btnClose);
            Controls.Add(btnMore);
            Controls.Add(tbDetails);
            Controls.Add(lblMessage);
            Name = "UnhandledExceptionControl";
            Size = new System.Drawing.Size(447, 260);
            Resize += new System.EventHandler(ErrorForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(tbDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private UltraButton btnSend;
        private UltraButton btnClose;
        private UltraButton btnMore;
        private UltraTextEditor tbDetails;
        private System.Windows.Forms.Label lblMessage;


    }
}
