using System.Windows.Forms;

using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditPdfBackupSettingsControl
	{
		private TableLayoutPanel table;
		private WinfraCheckEditor chkSavePdfs;
		private UltraLabel lblPdfPath;
		private WinfraTextEditor txtPdfPath;
		private UltraButton btnChangePdfPath;

		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.chkSavePdfs = new WinfraCheckEditor();
			this.lblPdfPath = new UltraLabel();
			this.txtPdfPath = new WinfraTextEditor();
			this.btnChangePdfPath = new UltraButton();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.ColumnCount = 3;
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.table.Controls.Add(this.chkSavePdfs, 0, 0);
			this.table.SetColumnSpan(this.chkSavePdfs, 3);
			this.table.Controls.Add(this.lblPdfPath, 0, 1);
			this.table.Controls.Add(this.txtPdfPath, 1, 1);
			this.table.Controls.Add(this.btnChangePdfPath, 2, 1);
			this.table.Dock = DockStyle.Top;
			this.table.Name = "table";
			this.table.RowCount = 2;
			this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// 
			// chkSavePdfs
			// 
			this.chkSavePdfs.AutoSize = true;
			this.chkSavePdfs.Name = "chkSavePdfs";
			this.chkSavePdfs.TabIndex = 0;
			// 
			// lblPdfPath
			// 
			this.lblPdfPath.Anchor = AnchorStyles.Left;
			this.lblPdfPath.AutoSize = true;
			this.lblPdfPath.Name = "lblPdfPath";
			// 
			// txtPdfPath
			// 
			this.txtPdfPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.txtPdfPath.Name = "txtPdfPath";
			this.txtPdfPath.TabIndex = 1;
			// 
			// btnChangePdfPath
			// 
			this.btnChangePdfPath.AutoSize = true;
			this.btnChangePdfPath.Name = "btnChangePdfPath";
			this.btnChangePdfPath.TabIndex = 2;
			this.btnChangePdfPath.Click += new System.EventHandler(this.btnChangePdfPath_Click);
			// 
			// EditPdfBackupSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.table);
			this.Name = "EditPdfBackupSettingsControl";
			this.Size = new System.Drawing.Size(450, 60);
			this.Load += new System.EventHandler(this.EditPdfBackupSettingsControl_Load);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
