using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.General
{
	partial class ReportExceptionControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor txtName;
		private WinfraTextEditor txtEmail;
		private WinfraTextEditor txtComment;
		private UltraButton btnSend;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.txtName = new WinfraTextEditor();
			this.txtEmail = new WinfraTextEditor();
			this.txtComment = new WinfraTextEditor();
			this.btnSend = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.txtName.Name = "txtName";
			this.txtEmail.Name = "txtEmail";
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.Height = 120;
			this.btnSend.Name = "btnSend";
			this.btnSend.Text = Dialogs.SendButton;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.YourName + ":", this.txtName);
			ViewLayout.AddRow(this.table, Dialogs.Email + ":", this.txtEmail);
			ViewLayout.AddRow(this.table, Dialogs.Comment + ":", this.txtComment);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnSend);
			// 
			// ReportExceptionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "ReportExceptionControl";
			this.Size = new System.Drawing.Size(420, 230);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
