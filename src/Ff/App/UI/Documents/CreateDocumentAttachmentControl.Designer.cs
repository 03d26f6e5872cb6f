namespace Alrato.Ff.App.UI.Documents
{
	partial class CreateDocumentAttachmentControl
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tbAttachmentPath = new Alrato.WinForms.Editors.WinfraTextEditor();
			this.btnBrowse = new Infragistics.Win.Misc.UltraButton();
			this.tbFileTitle = new Alrato.WinForms.Editors.WinfraTextEditor();
			this.fileTitleLabel = new Alrato.WinForms.Editors.WinfraLabel();
			this.btnAddAttachment = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.tbAttachmentPath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFileTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tbAttachmentPath
			// 
			this.tbAttachmentPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.tbAttachmentPath, "EditingObject.CustomerReference");
			this.tbAttachmentPath.DataReadOnly = false;
			this.tbAttachmentPath.Location = new System.Drawing.Point(3, 4);
			this.tbAttachmentPath.Name = "tbAttachmentPath";
			this.tbAttachmentPath.Size = new System.Drawing.Size(224, 21);
			this.tbAttachmentPath.TabIndex = 3;
			this.tbAttachmentPath.ValueChanged += new System.EventHandler(this.tbAttachmentPath_ValueChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.AutoSize = true;
			this.bm.SetBindingExpression(this.btnBrowse, null);
			this.btnBrowse.ImageSize = new System.Drawing.Size(11, 6);
			this.btnBrowse.Location = new System.Drawing.Point(233, 3);
			this.btnBrowse.MinimumSize = new System.Drawing.Size(106, 23);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Padding = new System.Drawing.Size(3, 0);
			this.btnBrowse.Size = new System.Drawing.Size(106, 24);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tbFileTitle
			// 
			this.tbFileTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.bm.SetBindingExpression(this.tbFileTitle, "EditingObject.CustomerReference");
			this.tbFileTitle.DataReadOnly = false;
			this.tbFileTitle.Location = new System.Drawing.Point(3, 51);
			this.tbFileTitle.Name = "tbFileTitle";
			this.tbFileTitle.Size = new System.Drawing.Size(336, 21);
			this.tbFileTitle.TabIndex = 4;
			// 
			// fileTitleLabel
			// 
			this.fileTitleLabel.AutoSize = true;
			this.bm.SetBindingExpression(this.fileTitleLabel, null);
			this.fileTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.fileTitleLabel.Location = new System.Drawing.Point(3, 31);
			this.fileTitleLabel.Name = "fileTitleLabel";
			this.fileTitleLabel.Size = new System.Drawing.Size(50, 14);
			this.fileTitleLabel.TabIndex = 5;
			this.fileTitleLabel.Text = "File Title:";
			// 
			// btnAddAttachment
			// 
			this.btnAddAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddAttachment.AutoSize = true;
			this.bm.SetBindingExpression(this.btnAddAttachment, null);
			this.btnAddAttachment.Enabled = false;
			this.btnAddAttachment.ImageSize = new System.Drawing.Size(11, 6);
			this.btnAddAttachment.Location = new System.Drawing.Point(233, 78);
			this.btnAddAttachment.MinimumSize = new System.Drawing.Size(106, 23);
			this.btnAddAttachment.Name = "btnAddAttachment";
			this.btnAddAttachment.Padding = new System.Drawing.Size(3, 0);
			this.btnAddAttachment.Size = new System.Drawing.Size(106, 24);
			this.btnAddAttachment.TabIndex = 6;
			this.btnAddAttachment.Text = "Add Attachment";
			this.btnAddAttachment.Click += new System.EventHandler(this.btnAddAttachment_Click);
			// 
			// CreateDocumentAttachmentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.btnAddAttachment);
			this.Controls.Add(this.fileTitleLabel);
			this.Controls.Add(this.tbFileTitle);
			this.Controls.Add(this.tbAttachmentPath);
			this.Controls.Add(this.btnBrowse);
			this.Name = "CreateDocumentAttachmentControl";
			this.Size = new System.Drawing.Size(342, 106);
			((System.ComponentModel.ISupportInitialize)(this.tbAttachmentPath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFileTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Alrato.WinForms.Editors.WinfraTextEditor tbAttachmentPath;
		private Infragistics.Win.Misc.UltraButton btnBrowse;
		private Alrato.WinForms.Editors.WinfraTextEditor tbFileTitle;
		private Alrato.WinForms.Editors.WinfraLabel fileTitleLabel;
		private Infragistics.Win.Misc.UltraButton btnAddAttachment;
	}
}
