/*
 * Loads turnover entries for the current company profile and hands them to the view to draw one of
 * three charts, and turns the shown chart into a printable report. A change of chart type, draft
 * inclusion or either year reruns Refresh, as does the view becoming visible. Refresh builds a
 * single query inside a transaction and picks the end of its date window from the chart type.
 * Print and print preview both call RenderReport, which takes the chart from the view as a
 * metafile.
 */
using System;
using System.Collections.Generic;
using Alrato.Data;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using DataObjects.NET;
using System.Data;

namespace Alrato.Ff.App.Logic.Statistics
{
    public class TurnoverController : ControlControllerBase
    {
        public TurnoverController(ITurnoverView view) : base(view) { }

        /// <summary>
        /// Hides the base View with the typed interface; the cast relies on the base holding the
        /// ITurnoverView given to the constructor.
        /// </summary>
        new public ITurnoverView View { get { return (ITurnoverView)base.View; } }

        public override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Only reloads when shown, so a hidden control runs no query.
            if (View.Visible)
                Refresh();
        }

        private void Refresh()
        {
            base.ExecTransactionally(new DataObjects.NET.Session.TransactionalOperation(delegate()
            {
                CompanyProfile companyProfile = Context.CompanyProfile;
                // With no company profile the filter compares against -1 in place of an ID. Status
                // 0 and up includes drafts; otherwise only entries with status 1 or higher are
                // read.
                Query q = Session.CreateQuery("Select ITurnoverEntry Where {CompanyProfile} = " + (companyProfile == null ? "-1" : companyProfile.ID.ToString()) + " And {Status} >= " + (View.IncludeDrafts ? 0 : 1) + " And {Date} >= @fromDate And {Date} < @toDate");
                // The window always starts on 1 January of FromYear. The end is exclusive and is
                // set per chart type below.
                q.Parameters.Add("@fromDate", DbType.Date).Value = new DateTime(View.FromYear, 1, 1);
                QueryParameter queryParameter = q.Parameters.Add("@toDate", DbType.Date);

                // Any other chart type draws nothing.
                switch (View.ChartType)
                {
                    case "CompareYearsNet":
                    case "CompareYearsGross":
                        // Comparisons read through the end of ToYear: FromYear Y and ToYear Y+2
                        // read every entry before 1 January of Y+3.
                        queryParameter.Value = new DateTime(View.ToYear + 1, 1, 1);
                        View.DrawCompareYearsChart(Execute(q), View.ChartType == "CompareYearsGross", View.FromYear, View.ToYear);
                        break;
                    case "DetailedTurnover":
                        // The detailed chart covers FromYear alone, so ToYear plays no part in the
                        // query here.
                        queryParameter.Value = new DateTime(View.FromYear + 1, 1, 1);
                        View.DrawDetailedTurnoverChart(Execute(q), View.FromYear);
                        break;
                }
            }));
        }

        private static List<ITurnoverEntry> Execute(Query query)
        {
            // Reads every result into a list, so the view gets fully loaded entries while still
            // inside the transaction.
            return new List<ITurnoverEntry>(query.Execute().CastEnumerable<ITurnoverEntry>());
        }

        public void OnChartTypeChanged()
        {
            TrackerbirdHelper.FeatureTrack("Turnover", "chartTypeChanged");
            // The to-year selector only affects the two comparison charts.
            View.SetToYearVisible(View.ChartType == "CompareYearsNet" || View.ChartType == "CompareYearsGross");
            Refresh();
        }

        public void OnIncludeDraftsChanged()
        {
            TrackerbirdHelper.FeatureTrack("Turnover", "includeDrafts");
            Refresh();
        }

        public void OnToYearChanged()
        {
            TrackerbirdHelper.FeatureTrack("Turnover", "toYearChanged");
            Refresh();
        }

        public void OnFromYearChanged()
        {
            TrackerbirdHelper.FeatureTrack("Turnover", "fromYearChanged");
            Refresh();
        }

        public void OnToolClick(string key)
        {
            TrackerbirdHelper.FeatureTrack("Turnover", key);

            switch (key)
            {
                case "PrintPreview":
                    ShellController.ShowPrintPreview(delegate(RenderTarget target)
                    {
                        return RenderReport();
                    }, null);
                    break;

                case "Print":
                    System.Drawing.Printing.PrinterSettings printerSettings;
                    if (ShellController.ShowPrintDialog(out printerSettings))
                        ReportingUtils.PrintDocument(RenderReport(), printerSettings);
                    break;
            }
        }

        private PerpetuumSoft.Reporting.DOM.Document RenderReport()
        {
            // The header picks a localized format by chart type. An unknown type leaves it empty.
            string report = String.Empty;
            
            switch (View.ChartType)
            {
                case "CompareYearsNet":
                    report = String.Format(Strings.ReportHeader_CompareYearsNet, View.FromYear, View.ToYear);
                    break;
                case "CompareYearsGross":
                    report = String.Format(Strings.ReportHeader_CompareYearsGross, View.FromYear, View.ToYear);
                    break;
                case "DetailedTurnover":
                    report = String.Format(Strings.ReportHeader_DetailedTurnover, View.FromYear, View.ToYear);
                    break;
            }
            var subheader = string.Empty;
            // The chart is captured at 1000 by 596 and passed with an empty subheader and the
            // current company profile.
            return Session.GetService<ReportingService>().RenderChartReport(ReportingService.TemplateSource.GetReportDocument(string.Empty, "ChartReport"), Context.CompanyProfile, report, 
                                                                            subheader,
                                                                            View.GetChartAsMetafile(1000, 596));
        }
    }
}
