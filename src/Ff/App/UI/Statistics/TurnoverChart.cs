using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Alrato.Ff.App.UI.Statistics
{
	/// <summary>
	/// A bar chart: for each category (month) one bar per series, with a legend and a value
	/// axis. It draws on the screen and on any other <see cref="Graphics"/>, such as a metafile.
	/// </summary>
	internal class TurnoverChart : Control
	{
		private static readonly Color[] SeriesColors = {
			Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple,
			Color.Goldenrod, Color.Teal, Color.SlateGray };

		private string[] categories = new string[0];
		private readonly List<string> seriesNames = new List<string>();
		private readonly List<decimal[]> seriesValues = new List<decimal[]>();
		private string valueFormat = "N0";

		public TurnoverChart()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			BackColor = Color.White;
		}

		/// <summary>
		/// Format of the values on the axis.
		/// </summary>
		public string ValueFormat
		{
			get { return valueFormat; }
			set { valueFormat = string.IsNullOrEmpty(value) ? "N0" : value; Invalidate(); }
		}

		/// <summary>
		/// Removes all series and sets the categories along the horizontal axis.
		/// </summary>
		public void Clear(string[] categoryNames)
		{
			categories = categoryNames;
			seriesNames.Clear();
			seriesValues.Clear();
			Invalidate();
		}

		/// <summary>
		/// Adds a series with one value per category.
		/// </summary>
		public void AddSeries(string name, decimal[] values)
		{
			seriesNames.Add(name);
			seriesValues.Add(values);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics, ClientRectangle);
		}

		/// <summary>
		/// Draws the chart in <paramref name="bounds"/>.
		/// </summary>
		public void Draw(Graphics g, Rectangle bounds)
		{
			g.FillRectangle(Brushes.White, bounds);
			if (categories.Length == 0 || bounds.Width < 100 || bounds.Height < 80)
				return;

			decimal max = 0, min = 0;
			foreach (decimal[] values in seriesValues)
			{
				foreach (decimal v in values)
				{
					max = Math.Max(max, v);
					min = Math.Min(min, v);
				}
			}
			if (max == min)
				max = min + 1;
			// Five grid steps of whole amounts, so that the labels (without decimals) differ.
			max = min + Math.Ceiling((max - min) / 5) * 5;

			Font font = Font;
			const int legendHeight = 20;
			int axisWidth = (int) g.MeasureString(max.ToString(valueFormat, CultureInfo.CurrentCulture), font).Width + 10;
			Rectangle plot = new Rectangle(bounds.Left + axisWidth, bounds.Top + 10,
				bounds.Width - axisWidth - 10, bounds.Height - 10 - legendHeight - font.Height - 10);
			if (plot.Width <= 0 || plot.Height <= 0)
				return;

			Func<decimal, float> y = v => plot.Bottom - (float) ((v - min) / (max - min)) * plot.Height;

			// Value axis with five grid lines.
			using (Pen gridPen = new Pen(Color.Gainsboro))
			{
				for (int i = 0; i <= 5; i++)
				{
					decimal v = min + (max - min) * i / 5;
					float yy = y(v);
					g.DrawLine(gridPen, plot.Left, yy, plot.Right, yy);
					string text = v.ToString(valueFormat, CultureInfo.CurrentCulture);
					SizeF size = g.MeasureString(text, font);
					g.DrawString(text, font, Brushes.Black, plot.Left - size.Width - 4, yy - size.Height / 2);
				}
			}
			g.DrawLine(Pens.Black, plot.Left, y(0), plot.Right, y(0));

			// Bars, grouped per category.
			float groupWidth = (float) plot.Width / categories.Length;
			int seriesCount = Math.Max(1, seriesValues.Count);
			float barWidth = groupWidth * 0.8f / seriesCount;
			for (int c = 0; c < categories.Length; c++)
			{
				float groupLeft = plot.Left + c * groupWidth + groupWidth * 0.1f;
				for (int s = 0; s < seriesValues.Count; s++)
				{
					decimal v = c < seriesValues[s].Length ? seriesValues[s][c] : 0;
					float top = Math.Min(y(v), y(0));
					float height = Math.Abs(y(v) - y(0));
					using (Brush brush = new SolidBrush(SeriesColors[s % SeriesColors.Length]))
						g.FillRectangle(brush, groupLeft + s * barWidth, top, barWidth, Math.Max(height, 0.5f));
				}
				SizeF size = g.MeasureString(categories[c], font);
				g.DrawString(categories[c], font, Brushes.Black, plot.Left + c * groupWidth + (groupWidth - size.Width) / 2, plot.Bottom + 4);
			}

			// Legend.
			float x = plot.Left;
			float legendTop = bounds.Bottom - legendHeight;
			for (int s = 0; s < seriesNames.Count; s++)
			{
				using (Brush brush = new SolidBrush(SeriesColors[s % SeriesColors.Length]))
					g.FillRectangle(brush, x, legendTop + 4, 12, 12);
				g.DrawString(seriesNames[s], font, Brushes.Black, x + 16, legendTop + 2);
				x += 16 + g.MeasureString(seriesNames[s], font).Width + 16;
			}
		}
	}
}
