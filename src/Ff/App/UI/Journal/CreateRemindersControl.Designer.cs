using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Localization;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Journal
{
	partial class CreateRemindersControl
	{
		private TableLayoutPanel table;
		private UltraDateTimeEditor dtDate;
		private ReminderTermsDropDown cmbTerms;
		private UltraButton btnOK;
		private UltraButton btnCancel;

		private void InitializeComponent()
		{
			this.dtDate = new UltraDateTimeEditor();
			this.cmbTerms = new ReminderTermsDropDown();
			this.btnOK = new UltraButton();
			this.btnCancel = new UltraButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.dtDate, null);
			this.dtDate.Name = "dtDate";
			this.bm.SetBindingExpression(this.cmbTerms, null);
			this.cmbTerms.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cmbTerms.Name = "cmbTerms";
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = Dialogs.OkButton;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Dialogs.CancelButton;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.Date + ":", this.dtDate);
			ViewLayout.AddRow(this.table, Dialogs.ReminderTerms + ":", this.cmbTerms);
			ViewLayout.CreateButtonPanel(this, this.btnCancel, this.btnOK);
			// 
			// CreateRemindersControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "CreateRemindersControl";
			this.Size = new System.Drawing.Size(360, 110);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
