using System.Windows.Forms;

using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditUserSetting
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel table;
		private UltraLabel lblCaption;
		private WinfraTextEditor txtValue;
		private UltraLabel lblDescription;
		private ToolTip toolTip;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.table = new TableLayoutPanel();
			this.lblCaption = new UltraLabel();
			this.txtValue = new WinfraTextEditor();
			this.lblDescription = new UltraLabel();
			this.toolTip = new ToolTip(this.components);
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.ColumnCount = 2;
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.table.Controls.Add(this.lblCaption, 0, 0);
			this.table.Controls.Add(this.txtValue, 1, 0);
			this.table.Controls.Add(this.lblDescription, 1, 1);
			this.table.Dock = DockStyle.Top;
			this.table.Name = "table";
			this.table.RowCount = 2;
			this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// 
			// lblCaption
			// 
			this.lblCaption.Anchor = AnchorStyles.Left;
			this.lblCaption.AutoSize = true;
			this.lblCaption.Name = "lblCaption";
			// 
			// txtValue
			// 
			this.txtValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.txtValue.Name = "txtValue";
			this.txtValue.TabIndex = 0;
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.lblDescription.AutoSize = true;
			this.lblDescription.Name = "lblDescription";
			// 
			// EditUserSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.table);
			this.Name = "EditUserSetting";
			this.Size = new System.Drawing.Size(450, 50);
			this.Load += new System.EventHandler(this.EditUserSetting_Load);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
