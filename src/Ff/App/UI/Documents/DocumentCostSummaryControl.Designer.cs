using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Documents
{
	partial class DocumentCostSummaryControl
	{
		private UltraLabel lblCaption;
		private TableLayoutPanel table;
		private WinfraNumericEditor costEditor;
		private WinfraNumericEditor markupPercentEditor;
		private WinfraNumericEditor markupAmountEditor;
		private WinfraNumericEditor salesPriceEditor;

		private void InitializeComponent()
		{
			this.lblCaption = new UltraLabel();
			this.costEditor = new WinfraNumericEditor();
			this.markupPercentEditor = new WinfraNumericEditor();
			this.markupAmountEditor = new WinfraNumericEditor();
			this.salesPriceEditor = new WinfraNumericEditor();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.bm.SetBindingExpression(this.lblCaption, null);
			this.lblCaption.Dock = DockStyle.Top;
			this.lblCaption.Height = 22;
			this.lblCaption.Name = "lblCaption";
			// 
			// read-only amounts
			// 
			foreach (WinfraNumericEditor editor in new WinfraNumericEditor[] { this.costEditor, this.markupPercentEditor, this.markupAmountEditor, this.salesPriceEditor })
			{
				this.bm.SetBindingExpression(editor, null);
				editor.Nullable = true;
				editor.NumericType = NumericType.Decimal;
				editor.PromptChar = ' ';
				editor.ReadOnly = true;
			}
			this.costEditor.Name = "costEditor";
			this.markupPercentEditor.MaskInput = "-nnnnn.nn %";
			this.markupPercentEditor.Name = "markupPercentEditor";
			this.markupAmountEditor.Name = "markupAmountEditor";
			this.salesPriceEditor.Name = "salesPriceEditor";
			// 
			// table
			// 
			this.Controls.Add(this.lblCaption);
			this.table = ViewLayout.CreateTable(this);
			this.table.BringToFront();
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.CalculationCosts + ":", this.costEditor);
			ViewLayout.AddRow(this.table, Dialogs.ProfitMargin + ":", this.markupPercentEditor);
			ViewLayout.AddRow(this.table, "Marge:", this.markupAmountEditor);
			ViewLayout.AddRow(this.table, Dialogs.CalculationSalesPrice + ":", this.salesPriceEditor);
			// 
			// DocumentCostSummaryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "DocumentCostSummaryControl";
			this.Size = new System.Drawing.Size(300, 140);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
