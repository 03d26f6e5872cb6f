/*
 * Turnover chart page. The presenter reads the year range, draft inclusion and chart type from it.
 * It can draw a chart comparing years, net or gross, or a detailed chart for a single year, both
 * from turnover entries.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Statistics
{
	public interface ITurnoverView : IView
	{
		TurnoverController Controller { get; }

		int FromYear { get; }
		int ToYear { get; }
		bool IncludeDrafts { get; }
		string ChartType { get; }

		void DrawCompareYearsChart(IList<ITurnoverEntry> entries, bool gross, int fromYear, int toYear);
		void DrawDetailedTurnoverChart(IList<ITurnoverEntry> entries, int year);
		void SetToYearVisible(bool visible);
		/// <summary>
		/// Returns the chart as a Metafile of the given width and height.
		/// </summary>
		Metafile GetChartAsMetafile(int width, int height);
        /// <summary>
        /// A currency format string plus two edit masks.
        /// </summary>
        void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed);
	}
}
