/*
 * Holds the nine numeric editors of one sales item's calculation, exposes each to the controller
 * made in CreateController as a nullable decimal, and reports user edits back to it.
 * InitializeComponent wires every editor's Validated event to Editor_Validated. That handler maps
 * the editor to its controller callback and runs the callback through TryExecTransactionally. The
 * controller sets the values, caption, read-only state and currency masks through the view
 * interface, so the control keeps no calculation state of its own.
 */
using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;

using Alrato.WinForms.Editors;
using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// Price calculation of one sales item, per unit (cost, markup, sales price) and for the
	/// quantity (cost, markup amount and percentage, sales price). A value the user changes is
	/// handed to the controller when the editor is left, which recalculates the item's price.
	/// </summary>
	public partial class SalesItemCalculationControl : ControlBase, ISalesItemCalculationView
	{
		public SalesItemCalculationControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new SalesItemCalculationController(this);
		}

		public new SalesItemCalculationController Controller
		{
			get { return (SalesItemCalculationController) base.Controller; }
		}

		public string Caption
		{
			get { return lblCaption.Text; }
			set { lblCaption.Text = value; }
		}

		public decimal? Cost
		{
			get { return GetDecimal(costEditor); }
			set { costEditor.Value = value; }
		}

		public decimal? MarkupPercent
		{
			get { return GetDecimal(markupPercentEditor); }
			set { markupPercentEditor.Value = value; }
		}

		public decimal? MarkupAmount
		{
			get { return GetDecimal(markupAmountEditor); }
			set { markupAmountEditor.Value = value; }
		}

		public decimal? SalesPrice
		{
			get { return GetDecimal(salesPriceEditor); }
			set { salesPriceEditor.Value = value; }
		}

		public decimal? UnitSalesPrice
		{
			get { return GetDecimal(unitSalesPriceEditor); }
			set { unitSalesPriceEditor.Value = value; }
		}

		public decimal? UnitCost
		{
			get { return GetDecimal(unitCostEditor); }
			set { unitCostEditor.Value = value; }
		}

		public decimal? UnitMarkupAmount
		{
			get { return GetDecimal(unitMarkupAmountEditor); }
			set { unitMarkupAmountEditor.Value = value; }
		}

		public decimal? Quantity
		{
			get { return GetDecimal(quantityEditor); }
			set { quantityEditor.Value = value; }
		}

		public decimal? Quantity2
		{
			get { return GetDecimal(quantity2Editor); }
			set { quantity2Editor.Value = value; }
		}

		/// <summary>
		/// Disabling makes the editors read-only rather than disabled. Editor_Validated skips
		/// read-only editors, so no change reaches the controller while the control is off.
		/// </summary>
		public void SetEnabled(bool enabled)
		{
			foreach (WinfraNumericEditor editor in AllEditors)
				editor.ReadOnly = !enabled;
		}

		/// <summary>
		/// The totals take editMask and the per-unit amounts take editMaskDetailed, while both
		/// groups share formatString. The quantities and the markup percentage keep the masks set
		/// in InitializeComponent.
		/// </summary>
		public void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed)
		{
			foreach (UltraNumericEditor editor in new UltraNumericEditor[] { costEditor, markupAmountEditor, salesPriceEditor })
			{
				editor.MaskInput = editMask;
				editor.FormatString = formatString;
			}
			foreach (UltraNumericEditor editor in new UltraNumericEditor[] { unitCostEditor, unitMarkupAmountEditor, unitSalesPriceEditor })
			{
				editor.MaskInput = editMaskDetailed;
				editor.FormatString = formatString;
			}
		}

		/// <summary>
		/// Builds a new array on each call, holding the same nine editors that InitializeComponent
		/// wires to Editor_Validated.
		/// </summary>
		private WinfraNumericEditor[] AllEditors
		{
			get
			{
				return new WinfraNumericEditor[] {
					unitCostEditor, unitMarkupAmountEditor, unitSalesPriceEditor, quantityEditor,
					costEditor, markupPercentEditor, markupAmountEditor, salesPriceEditor, quantity2Editor };
			}
		}

		/// <summary>
		/// Every editor is Nullable, so an empty one reads as null; any other value goes through
		/// Convert.ToDecimal.
		/// </summary>
		private static decimal? GetDecimal(UltraNumericEditor editor)
		{
			object value = editor.Value;
			return value == null ? (decimal?) null : Convert.ToDecimal(value);
		}

		/// <summary>
		/// Hands a value the user changed to the controller; the item is changed in a
		/// transaction, and the controller then reloads all values.
		/// </summary>
		private void Editor_Validated(object sender, EventArgs e)
		{
			WinfraNumericEditor editor = (WinfraNumericEditor) sender;
			// Leaving an editor that is read-only or unchanged does nothing, so tabbing through
			// the fields starts no recalculation.
			if (editor.ReadOnly || !editor.Modified)
				return;
			// The flag is cleared first, so leaving the editor again without a new edit does not
			// call the controller a second time.
			editor.Modified = false;

			// Editors are matched by reference, and each maps to exactly one controller callback;
			// a sender not listed here is ignored.
			if (editor == unitCostEditor) TryExecTransactionally(Controller.OnUnitCostChanged);
			else if (editor == unitMarkupAmountEditor) TryExecTransactionally(Controller.OnUnitMarkupAmountChanged);
			else if (editor == unitSalesPriceEditor) TryExecTransactionally(Controller.OnUnitSalesPriceChanged);
			else if (editor == quantityEditor) TryExecTransactionally(Controller.OnQuantityChanged);
			else if (editor == costEditor) TryExecTransactionally(Controller.OnCostChanged);
			else if (editor == markupPercentEditor) TryExecTransactionally(Controller.OnMarkupPercentChanged);
			else if (editor == markupAmountEditor) TryExecTransactionally(Controller.OnMarkupAmountChanged);
			else if (editor == salesPriceEditor) TryExecTransactionally(Controller.OnSalesPriceChanged);
			else if (editor == quantity2Editor) TryExecTransactionally(Controller.OnQuantity2Changed);
		}
	}
}
