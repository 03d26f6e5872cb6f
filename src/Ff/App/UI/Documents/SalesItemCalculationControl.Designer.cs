using System.Windows.Forms;

using Alrato.Ff.Localization;
using Alrato.WinForms.Editors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Documents
{
	partial class SalesItemCalculationControl
	{
		private UltraLabel lblCaption;
		private TableLayoutPanel table;
		private WinfraNumericEditor unitCostEditor;
		private WinfraNumericEditor unitMarkupAmountEditor;
		private WinfraNumericEditor unitSalesPriceEditor;
		private WinfraNumericEditor quantityEditor;
		private WinfraNumericEditor costEditor;
		private WinfraNumericEditor markupPercentEditor;
		private WinfraNumericEditor markupAmountEditor;
		private WinfraNumericEditor salesPriceEditor;
		private WinfraNumericEditor quantity2Editor;

		private void InitializeComponent()
		{
			this.lblCaption = new UltraLabel();
			this.unitCostEditor = new WinfraNumericEditor();
			this.unitMarkupAmountEditor = new WinfraNumericEditor();
			this.unitSalesPriceEditor = new WinfraNumericEditor();
			this.quantityEditor = new WinfraNumericEditor();
			this.costEditor = new WinfraNumericEditor();
			this.markupPercentEditor = new WinfraNumericEditor();
			this.markupAmountEditor = new WinfraNumericEditor();
			this.salesPriceEditor = new WinfraNumericEditor();
			this.quantity2Editor = new WinfraNumericEditor();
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
			// amounts; each is handed to the controller when it is left after a change
			// 
			foreach (WinfraNumericEditor editor in new WinfraNumericEditor[] {
				this.unitCostEditor, this.unitMarkupAmountEditor, this.unitSalesPriceEditor, this.quantityEditor,
				this.costEditor, this.markupPercentEditor, this.markupAmountEditor, this.salesPriceEditor, this.quantity2Editor })
			{
				this.bm.SetBindingExpression(editor, null);
				editor.Nullable = true;
				editor.NumericType = NumericType.Decimal;
				editor.PromptChar = ' ';
				editor.Validated += new System.EventHandler(this.Editor_Validated);
			}
			this.unitCostEditor.Name = "unitCostEditor";
			this.unitMarkupAmountEditor.Name = "unitMarkupAmountEditor";
			this.unitSalesPriceEditor.Name = "unitSalesPriceEditor";
			this.quantityEditor.MaskInput = "-nnnnnnnnn.nnnn";
			this.quantityEditor.Name = "quantityEditor";
			this.costEditor.Name = "costEditor";
			this.markupPercentEditor.MaskInput = "-nnnnn.nn %";
			this.markupPercentEditor.Name = "markupPercentEditor";
			this.markupAmountEditor.Name = "markupAmountEditor";
			this.salesPriceEditor.Name = "salesPriceEditor";
			this.quantity2Editor.MaskInput = "-nnnnnnnnn.nnnn";
			this.quantity2Editor.Name = "quantity2Editor";
			// 
			// table
			// 
			this.Controls.Add(this.lblCaption);
			this.table = ViewLayout.CreateTable(this);
			this.table.BringToFront();
			this.bm.SetBindingExpression(this.table, null);
			ViewLayout.AddRow(this.table, Dialogs.UnitCost + ":", this.unitCostEditor);
			ViewLayout.AddRow(this.table, "Marge per eenheid:", this.unitMarkupAmountEditor);
			ViewLayout.AddRow(this.table, Dialogs.GridUnitPrice + ":", this.unitSalesPriceEditor);
			ViewLayout.AddRow(this.table, Dialogs.GridQuantity + ":", this.quantityEditor);
			ViewLayout.AddRow(this.table, Dialogs.CalculationCosts + ":", this.costEditor);
			ViewLayout.AddRow(this.table, Dialogs.ProfitMargin + ":", this.markupPercentEditor);
			ViewLayout.AddRow(this.table, "Marge:", this.markupAmountEditor);
			ViewLayout.AddRow(this.table, Dialogs.CalculationSalesPrice + ":", this.salesPriceEditor);
			ViewLayout.AddRow(this.table, Dialogs.GridQuantity + ":", this.quantity2Editor);
			// 
			// SalesItemCalculationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.bm.SetBindingExpression(this, null);
			this.Name = "SalesItemCalculationControl";
			this.Size = new System.Drawing.Size(300, 270);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
