using System.Windows.Forms;

using Alrato.Ff.Localization;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.General
{
	partial class MultiCustomerChooserControl
	{
		private CheckedListBox lstCustomers;
		private UltraButton btnOK;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.lstCustomers = new CheckedListBox();
			this.btnOK = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lstCustomers
			// 
			this.bm.SetBindingExpression(this.lstCustomers, null);
			this.lstCustomers.CheckOnClick = true;
			this.lstCustomers.DisplayMember = "Name";
			this.lstCustomers.Dock = DockStyle.Fill;
			this.lstCustomers.IntegralHeight = false;
			this.lstCustomers.Name = "lstCustomers";
			this.lstCustomers.TabIndex = 0;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = Dialogs.OkButton;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// MultiCustomerChooserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.lstCustomers);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnOK);
			this.Name = "MultiCustomerChooserControl";
			this.Padding = new Padding(6);
			this.Size = new System.Drawing.Size(360, 400);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
