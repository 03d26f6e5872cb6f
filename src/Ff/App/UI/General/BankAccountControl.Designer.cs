using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;

namespace Alrato.Ff.App.UI.General
{
	partial class BankAccountControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor txtBankName;
		private WinfraTextEditor txtAccountHolder;
		private WinfraTextEditor txtAccountNumber;
		private WinfraTextEditor txtBankCode;
		private WinfraTextEditor txtIban;
		private WinfraTextEditor txtBic;

		private void InitializeComponent()
		{
			this.txtBankName = new WinfraTextEditor();
			this.txtAccountHolder = new WinfraTextEditor();
			this.txtAccountNumber = new WinfraTextEditor();
			this.txtBankCode = new WinfraTextEditor();
			this.txtIban = new WinfraTextEditor();
			this.txtBic = new WinfraTextEditor();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.txtBankName, "EditingObject.BankName");
			this.txtBankName.Name = "txtBankName";
			this.bm.SetBindingExpression(this.txtAccountHolder, "EditingObject.AccountHolder");
			this.txtAccountHolder.Name = "txtAccountHolder";
			this.bm.SetBindingExpression(this.txtAccountNumber, "EditingObject.AccountNumber");
			this.txtAccountNumber.Name = "txtAccountNumber";
			this.bm.SetBindingExpression(this.txtBankCode, "EditingObject.BankCode");
			this.txtBankCode.Name = "txtBankCode";
			this.bm.SetBindingExpression(this.txtIban, "EditingObject.IBAN");
			this.txtIban.Name = "txtIban";
			this.bm.SetBindingExpression(this.txtBic, "EditingObject.BIC");
			this.txtBic.Name = "txtBic";
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.BankName + ":", this.txtBankName);
			ViewLayout.AddRow(this.table, Strings.BankAccountOwner + ":", this.txtAccountHolder);
			ViewLayout.AddRow(this.table, Dialogs.AccountNumber + ":", this.txtAccountNumber);
			ViewLayout.AddRow(this.table, Strings.BankCode + ":", this.txtBankCode);
			ViewLayout.AddRow(this.table, Dialogs.IBAN + ":", this.txtIban);
			ViewLayout.AddRow(this.table, Dialogs.BIC + ":", this.txtBic);
			// 
			// BankAccountControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "BankAccountControl";
			this.Size = new System.Drawing.Size(450, 180);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
