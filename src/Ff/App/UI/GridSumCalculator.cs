using System;
using System.Collections.Generic;
using Alrato.WinForms.Data;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// Custom footer sum of a journal grid: adds up the source column of the rows that stand for an
	/// object of the data source (rows without an object, such as an add-row, are left out). One
	/// instance serves several summaries; each keeps its own running total.
	/// </summary>
	public class GridSumCalculator : ICustomSummaryCalculator
	{
		private readonly WinfraDataSource dataSource;
		private readonly Dictionary<SummarySettings, decimal> sums = new Dictionary<SummarySettings, decimal>();

		public GridSumCalculator(WinfraDataSource dataSource)
		{
			this.dataSource = dataSource;
		}

		public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
		{
			sums[summarySettings] = 0m;
		}

		public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
		{
			UltraGridColumn column = summarySettings.SourceColumn;
			if (column == null || dataSource.GetDataObject(row.ListObject as UltraDataRow) == null)
				return;
			object value = row.Cells[column].Value;
			if (value == null || value is DBNull)
				return;
			decimal sum;
			sums.TryGetValue(summarySettings, out sum);
			sums[summarySettings] = sum + Convert.ToDecimal(value);
		}

		public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
		{
			decimal sum;
			sums.TryGetValue(summarySettings, out sum);
			return sum;
		}
	}
}
