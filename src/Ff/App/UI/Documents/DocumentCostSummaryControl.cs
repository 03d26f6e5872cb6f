/*
 * Shows a sales document's cost summary in numeric editors and lets the controller read the values
 * back as nullable decimals. The controller made in CreateController sets the caption, the four
 * amounts and the currency format through the view interface. Every getter goes through
 * GetDecimal, so an empty editor reads as null.
 */
using System;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;

using Infragistics.Win.UltraWinEditors;

namespace Alrato.Ff.App.UI.Documents
{
	/// <summary>
	/// Read-only summary of the cost of a sales document: cost, markup amount and percentage and
	/// sales price, under a caption that says for how many items the cost is known.
	/// </summary>
	public partial class DocumentCostSummaryControl : ControlBase, IDocumentCostSummaryView
	{
		public DocumentCostSummaryControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new DocumentCostSummaryController(this);
		}

		/// <summary>
		/// The cast holds because CreateController always returns a DocumentCostSummaryController.
		/// </summary>
		public new DocumentCostSummaryController Controller
		{
			get { return (DocumentCostSummaryController) base.Controller; }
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

		/// <summary>
		/// Only the three money editors take the currency format and mask; the markup percentage
		/// keeps its own.
		/// </summary>
		public void SetCurrencyFormat(string formatString, string editMask)
		{
			foreach (UltraNumericEditor editor in new UltraNumericEditor[] { costEditor, markupAmountEditor, salesPriceEditor })
			{
				editor.MaskInput = editMask;
				editor.FormatString = formatString;
			}
		}

		/// <summary>
		/// An empty editor gives null; any other value goes through Convert.ToDecimal, so a boxed
		/// double 12.5 reads as 12.5m.
		/// </summary>
		private static decimal? GetDecimal(UltraNumericEditor editor)
		{
			object value = editor.Value;
			return value == null ? (decimal?) null : Convert.ToDecimal(value);
		}
	}
}
