using System.Windows.Forms;

using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Settings
{
	partial class EditReminderTermsControl
	{
		private TableLayoutPanel table;
		private WinfraTextEditor nameEditor;
		private WinfraTextEditor titleEditor;
		private NumberSeriesDropDown numberSeriesDropDown;
		private WinfraNumericEditor feeEditor;
		private WinfraNumericEditor interestEditor;
		private WinfraNumericEditor daysCreditEditor;
		private FormattedTextEditor message1Editor;
		private FormattedTextEditor message2Editor;
		private FormattedTextEditor message3Editor;
		private DocumentLayoutDropDown layoutDropDown;
		private EmailTemplateDropDown emailTemplateDropDown;

		private void InitializeComponent()
		{
			this.nameEditor = new WinfraTextEditor();
			this.titleEditor = new WinfraTextEditor();
			this.numberSeriesDropDown = new NumberSeriesDropDown();
			this.feeEditor = new WinfraNumericEditor();
			this.interestEditor = new WinfraNumericEditor();
			this.daysCreditEditor = new WinfraNumericEditor();
			this.message1Editor = new FormattedTextEditor();
			this.message2Editor = new FormattedTextEditor();
			this.message3Editor = new FormattedTextEditor();
			this.layoutDropDown = new DocumentLayoutDropDown();
			this.emailTemplateDropDown = new EmailTemplateDropDown();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.bm.SetBindingExpression(this.nameEditor, "EditingObject.Name");
			this.nameEditor.Name = "nameEditor";
			this.bm.SetBindingExpression(this.titleEditor, "EditingObject.Title");
			this.titleEditor.Name = "titleEditor";
			this.bm.SetBindingExpression(this.numberSeriesDropDown, "EditingObject.NumberSeries");
			this.numberSeriesDropDown.DataEnabled = true;
			this.numberSeriesDropDown.Name = "numberSeriesDropDown";
			this.numberSeriesDropDown.Usage = NumberSeriesType.Reminder;
			this.bm.SetBindingExpression(this.feeEditor, "EditingObject.Fee");
			this.feeEditor.MinValue = 0;
			this.feeEditor.Name = "feeEditor";
			this.feeEditor.NumericType = NumericType.Decimal;
			this.feeEditor.PromptChar = ' ';
			this.bm.SetBindingExpression(this.interestEditor, "EditingObject.InterestRatePercent");
			this.interestEditor.MaskInput = "nn.nn %";
			this.interestEditor.MinValue = 0;
			this.interestEditor.Name = "interestEditor";
			this.interestEditor.NumericType = NumericType.Decimal;
			this.interestEditor.PromptChar = ' ';
			this.bm.SetBindingExpression(this.daysCreditEditor, "EditingObject.DaysCredit");
			this.daysCreditEditor.MaskInput = "nnn";
			this.daysCreditEditor.MinValue = 0;
			this.daysCreditEditor.Name = "daysCreditEditor";
			this.daysCreditEditor.PromptChar = ' ';
			this.bm.SetBindingExpression(this.message1Editor, "EditingObject.Message1");
			this.message1Editor.Name = "message1Editor";
			this.message1Editor.Height = 80;
			this.bm.SetBindingExpression(this.message2Editor, "EditingObject.Message2");
			this.message2Editor.Name = "message2Editor";
			this.message2Editor.Height = 80;
			this.bm.SetBindingExpression(this.message3Editor, "EditingObject.Message3");
			this.message3Editor.Name = "message3Editor";
			this.message3Editor.Height = 80;
			this.bm.SetBindingExpression(this.layoutDropDown, "EditingObject.Layout");
			this.layoutDropDown.DataEnabled = true;
			this.layoutDropDown.Name = "layoutDropDown";
			this.bm.SetBindingExpression(this.emailTemplateDropDown, "EditingObject.EmailTemplate");
			this.emailTemplateDropDown.DataEnabled = true;
			this.emailTemplateDropDown.Name = "emailTemplateDropDown";
			// 
			// table
			// 
			this.table = ViewLayout.CreateTable(this);
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.GeneralName + ":", this.nameEditor);
			ViewLayout.AddRow(this.table, Dialogs.DocumentTitle + ":", this.titleEditor);
			ViewLayout.AddRow(this.table, Dialogs.NumberSeries + ":", this.numberSeriesDropDown);
			ViewLayout.AddRow(this.table, Dialogs.Fee + ":", this.feeEditor);
			ViewLayout.AddRow(this.table, Dialogs.InterestRate + ":", this.interestEditor);
			ViewLayout.AddRow(this.table, Dialogs.DaysCredit + ":", this.daysCreditEditor);
			ViewLayout.AddRow(this.table, Dialogs.IntroductionText + ":", this.message1Editor);
			ViewLayout.AddRow(this.table, Dialogs.Text + ":", this.message2Editor);
			ViewLayout.AddRow(this.table, Dialogs.ClosingText + ":", this.message3Editor);
			ViewLayout.AddRow(this.table, Dialogs.Layout + ":", this.layoutDropDown);
			ViewLayout.AddRow(this.table, Dialogs.EmailTemplate + ":", this.emailTemplateDropDown);
			// 
			// EditReminderTermsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "EditReminderTermsControl";
			this.Size = new System.Drawing.Size(450, 520);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
