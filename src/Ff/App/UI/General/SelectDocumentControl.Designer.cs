using System.Windows.Forms;

using Alrato.Ff.Localization;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.General
{
	partial class SelectDocumentControl
	{
		private ListBox lstDocuments;
		private UltraButton btnOK;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.lstDocuments = new ListBox();
			this.btnOK = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lstDocuments
			// 
			this.bm.SetBindingExpression(this.lstDocuments, null);
			this.lstDocuments.DisplayMember = "Name";
			this.lstDocuments.Dock = DockStyle.Fill;
			this.lstDocuments.IntegralHeight = false;
			this.lstDocuments.Name = "lstDocuments";
			this.lstDocuments.TabIndex = 0;
			this.lstDocuments.DoubleClick += new System.EventHandler(this.btnOK_Click);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = Dialogs.OkButton;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SelectDocumentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.lstDocuments);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnOK);
			this.Name = "SelectDocumentControl";
			this.Padding = new Padding(6);
			this.Size = new System.Drawing.Size(400, 360);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
