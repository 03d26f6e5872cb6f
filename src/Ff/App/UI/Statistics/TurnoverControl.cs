/*
 * Turnover per month is shown in the TurnoverChart of the designer, and the year lists, chart
 * types and drafts box feed the TurnoverController. Changes to any list or the drafts box are
 * passed to the controller unless the constructor is still filling the lists. The two Draw methods
 * add up the turnover entries into twelve monthly values per series and rebuild the chart's months
 * and series. GetChartAsMetafile draws the same chart into a metafile, and the print buttons hand
 * their tool key to the controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Statistics;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Statistics
{
	/// <summary>
	/// Turnover per month as a bar chart: either the years from/to side by side (net or gross),
	/// or one year split into net and VAT. Drafts can be included; the chart can be printed.
	/// </summary>
	public partial class TurnoverControl : ControlBase, ITurnoverView
	{
		/// <summary>
		/// Set while the constructor fills the lists, so the ValueChanged handlers do not reach the
		/// controller for values the user did not choose.
		/// </summary>
		private bool loading;

		public TurnoverControl()
		{
			InitializeComponent();

			loading = true;
			try
			{
				cmbChartType.Items.Add("CompareYearsNet", Localization.Dialogs.TurnoverChartCompareYearsNet);
				cmbChartType.Items.Add("CompareYearsGross", Localization.Dialogs.TurnoverChartCompareYearsGross);
				cmbChartType.Items.Add("DetailedTurnover", Localization.Dialogs.TurnoverChartDetailed);
				cmbChartType.Value = "CompareYearsNet";

				int thisYear = DateTime.Today.Year;
				// With this year Y, each list holds Y+1 down to Y-20, which is 22 entries with the
				// newest first.
				for (int year = thisYear + 1; year >= thisYear - 20; year--)
				{
					cmbFromYear.Items.Add(year, year.ToString(CultureInfo.InvariantCulture));
					cmbToYear.Items.Add(year, year.ToString(CultureInfo.InvariantCulture));
				}
				// The default compares last year with this year.
				cmbFromYear.Value = thisYear - 1;
				cmbToYear.Value = thisYear;
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// The controller draws the chart when the view is shown (VisibleChanged); a view put on a
		/// page that is shown already gets no such event, so it is shown here.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (Visible)
				Controller.OnVisibleChanged(e);
		}

		protected override ControlControllerBase CreateController()
		{
			return new TurnoverController(this);
		}

		public new TurnoverController Controller
		{
			get { return (TurnoverController) base.Controller; }
		}

		public int FromYear
		{
			// An empty list falls back to the current year, which ToYear does as well.
			get { return cmbFromYear.Value == null ? DateTime.Today.Year : (int) cmbFromYear.Value; }
		}

		public int ToYear
		{
			get { return cmbToYear.Value == null ? DateTime.Today.Year : (int) cmbToYear.Value; }
		}

		public bool IncludeDrafts
		{
			get { return chkIncludeDrafts.Checked; }
		}

		public string ChartType
		{
			get { return (string) cmbChartType.Value ?? "CompareYearsNet"; }
		}

		public void DrawCompareYearsChart(IList<ITurnoverEntry> entries, bool gross, int fromYear, int toYear)
		{
			chart.Clear(MonthNames());
			// Adds one series per year, from fromYear to toYear inclusive; if fromYear is after
			// toYear, no series is added and only the month labels show.
			for (int year = fromYear; year <= toYear; year++)
			{
				decimal[] values = new decimal[12];
				foreach (ITurnoverEntry entry in entries)
				{
					// Entries of other years are skipped, and entries of the same month add up,
					// with Month 1 stored at index 0.
					if (entry.Date.Year == year)
						values[entry.Date.Month - 1] += gross ? entry.TurnoverGross : entry.TurnoverNet;
				}
				chart.AddSeries(year.ToString(CultureInfo.InvariantCulture), values);
			}
		}

		public void DrawDetailedTurnoverChart(IList<ITurnoverEntry> entries, int year)
		{
			decimal[] net = new decimal[12];
			decimal[] vat = new decimal[12];
			foreach (ITurnoverEntry entry in entries)
			{
				// Only the chosen year counts; net and VAT become the two series of the chart.
				if (entry.Date.Year != year)
					continue;
				net[entry.Date.Month - 1] += entry.TurnoverNet;
				vat[entry.Date.Month - 1] += entry.TurnoverVat;
			}
			chart.Clear(MonthNames());
			chart.AddSeries(Localization.Dialogs.TurnoverChartPositiveNet + " " + year.ToString(CultureInfo.InvariantCulture), net);
			chart.AddSeries(GetTaxName() + " " + year.ToString(CultureInfo.InvariantCulture), vat);
		}

		private static string[] MonthNames()
		{
			string[] names = new string[12];
			// AbbreviatedMonthNames has 13 entries for the 13-month calendars, so copying 12 drops
			// the last, empty one.
			Array.Copy(CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames, names, 12);
			return names;
		}

		public void SetToYearVisible(bool visible)
		{
			cmbToYear.Visible = visible;
			lblToYear.Visible = visible;
		}

		public Metafile GetChartAsMetafile(int width, int height)
		{
			Metafile metafile;
			// The screen's device context sets the metafile's resolution and is released before
			// any drawing starts.
			using (Graphics reference = CreateGraphics())
			{
				IntPtr hdc = reference.GetHdc();
				try
				{
					metafile = new Metafile(hdc, new Rectangle(0, 0, width, height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
				}
				finally
				{
					reference.ReleaseHdc(hdc);
				}
			}
			// TurnoverChart.Draw leaves only a white area when the size is under 100 by 80.
			using (Graphics g = Graphics.FromImage(metafile))
				chart.Draw(g, new Rectangle(0, 0, width, height));
			// The metafile is not disposed here, so the caller owns it.
			return metafile;
		}

		/// <summary>
		/// The value axis shows whole amounts without a currency sign, so the currency's formats
		/// are not used.
		/// </summary>
		public void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed)
		{
			chart.ValueFormat = "N0";
		}

		private void cmbChartType_ValueChanged(object sender, EventArgs e)
		{
			if (!loading)
				Controller.OnChartTypeChanged();
		}

		private void cmbFromYear_ValueChanged(object sender, EventArgs e)
		{
			if (!loading)
				Controller.OnFromYearChanged();
		}

		private void cmbToYear_ValueChanged(object sender, EventArgs e)
		{
			if (!loading)
				Controller.OnToYearChanged();
		}

		private void chkIncludeDrafts_CheckedChanged(object sender, EventArgs e)
		{
			if (!loading)
				Controller.OnIncludeDraftsChanged();
		}

		/// <summary>
		/// The print buttons pass their tool key without checking loading, since only a click
		/// raises them.
		/// </summary>
		private void btnPrintPreview_Click(object sender, EventArgs e)
		{
			Controller.OnToolClick("PrintPreview");
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			Controller.OnToolClick("Print");
		}
	}
}
