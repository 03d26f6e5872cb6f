using System.Windows.Forms;

using Alrato.Ff.Localization;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Journal
{
	partial class RegisterDepositControl
	{
		private AccountEntriesControl accountEntries;
		private UltraButton btnOK;
		private UltraButton btnCancel;
		private UltraButton btnClearSelected;

		private void InitializeComponent()
		{
			this.accountEntries = new AccountEntriesControl();
			this.btnOK = new UltraButton();
			this.btnCancel = new UltraButton();
			this.btnClearSelected = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.accountEntries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// accountEntries
			// 
			this.bm.SetBindingExpression(this.accountEntries, null);
			this.accountEntries.Dock = DockStyle.Fill;
			this.accountEntries.Name = "accountEntries";
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = Dialogs.OkButton;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnClearSelected.Name = "btnClearSelected";
			this.btnClearSelected.Text = Dialogs.ClearSelectedButton;
			this.btnClearSelected.Click += new System.EventHandler(this.btnClearSelected_Click);
			// 
			// RegisterDepositControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Controls.Add(this.accountEntries);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnOK, this.btnClearSelected);
			this.Name = "RegisterDepositControl";
			this.Size = new System.Drawing.Size(800, 500);
			((System.ComponentModel.ISupportInitialize)(this.accountEntries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
