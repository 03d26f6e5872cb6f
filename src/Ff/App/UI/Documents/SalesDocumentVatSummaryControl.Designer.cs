using System.Windows.Forms;

using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Documents
{
	partial class SalesDocumentVatSummaryControl
	{
		private ListView lstVat;

		private void InitializeComponent()
		{
			this.lstVat = new ListView();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lstVat
			// 
			this.bm.SetBindingExpression(this.lstVat, null);
			this.lstVat.Columns.Add(Dialogs.Vat, 160);
			this.lstVat.Columns.Add("Net", 90, HorizontalAlignment.Right);
			this.lstVat.Columns.Add(Dialogs.Vat, 90, HorizontalAlignment.Right);
			this.lstVat.Columns.Add(Dialogs.GridTotal, 90, HorizontalAlignment.Right);
			this.lstVat.Dock = DockStyle.Fill;
			this.lstVat.FullRowSelect = true;
			this.lstVat.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVat.Name = "lstVat";
			this.lstVat.View = System.Windows.Forms.View.Details;
			// 
			// SalesDocumentVatSummaryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.lstVat);
			this.Name = "SalesDocumentVatSummaryControl";
			this.Size = new System.Drawing.Size(440, 120);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
