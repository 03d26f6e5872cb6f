using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.General
{
    partial class ApplicationMessageControl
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

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            body = new UltraFormattedLinkLabel();
            ClosePanel = new System.Windows.Forms.Panel();
            btnClose = new UltraButton();
            ClosePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
            SuspendLayout();
            // 
            // body
            // 
            bm.SetBindingExpression(body, null);
            body.Dock = System.Windows.Forms.DockStyle.Fill;
            body.Location = new System.Drawing.Point(0, 0);
            body.Name = "body";
            body.Padding = new Size(3, 3);
            body.ScrollBarDisplayStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Never;
            body.Size = new System.Drawing.Size(463, 413);
            body.TabIndex = 0;
            body.TabStop = true;
            body.Value = "";
            body.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler(body_LinkClicked);
            bm.SetBindingExpression(ClosePanel, null);
            // 
            // ClosePanel
            // 
            ClosePanel.Controls.Add(btnClose);
            ClosePanel.Dock = System.Windows.Forms.DockStyle.Right;
            ClosePanel.Location = new System.Drawing.Point(463, 0);
            ClosePanel.Name = "ClosePanel";
            ClosePanel.Size = new System.Drawing.Size(96, 413);
            ClosePanel.TabIndex = 1;
            // 
            // btnClose
            // 
            bm.SetBindingExpression(btnClose, null);
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(9, 12);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 0;
            btnClose.Text = "&Close";
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // ApplicationMessageControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            bm.SetBindingExpression(this, null);
            Controls.Add(body);
            Controls.Add(ClosePanel);
            Name = "ApplicationMessageControl";
            Size = new System.Drawing.Size(559, 413);
            ClosePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private UltraFormattedLinkLabel body;
        private System.Windows.Forms.Panel ClosePanel;
        private UltraButton btnClose;


    }
}
