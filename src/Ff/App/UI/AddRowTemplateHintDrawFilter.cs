using System;
using Alrato.Ff.Localization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// Draws the hint "start typing here" into the given column of a grid's template add-row while
	/// that cell is still empty, so the user sees where a new row is entered.
	/// </summary>
	public class AddRowTemplateHintDrawFilter : IUIElementDrawFilter
	{
		private readonly string columnKey;

		public AddRowTemplateHintDrawFilter(string columnKey)
		{
			this.columnKey = columnKey;
		}

		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			UltraGridCell cell = drawParams.Element == null ? null : drawParams.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
			if (cell != null && cell.Row.IsAddRow && cell.Column.Key == columnKey && string.IsNullOrEmpty(cell.Text))
				return DrawPhase.AfterDrawForeground;
			return DrawPhase.None;
		}

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			drawParams.DrawString(drawParams.ElementRect, Dialogs.GridTemplateStartTypingHere, false, false);
			return true;
		}
	}
}
