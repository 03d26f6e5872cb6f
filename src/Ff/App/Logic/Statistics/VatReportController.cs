/*
 * Sums the VAT figures of turnover entries for the current company profile within the view's date
 * range. ReloadReport groups them per VAT rate and per VAT group and hands both to the view, while
 * a tool click exports the same figures to Excel through a callback that writes a detail sheet and
 * two summary sheets. Both paths read entries through GetTurnoverEntries and negate credit notes
 * before adding. The export fills its group and rate totals only while writing sheet 0, so the
 * summary sheets depend on sheet 0 being written before them.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using System.Linq;
using System.Runtime.CompilerServices;
using Infragistics.Documents.Excel;
using Alrato.Ff.Core;

namespace Alrato.Ff.App.Logic.Statistics
{
    using Localization = Alrato.Ff.Localization.Strings;

    public class VatReportController : ControlControllerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VatReportController(IVatReportView view) : base(view)
        {
        }

        /// <summary>
        /// Casts base.View on each read; the cast throws if the base view is not an IVatReportView.
        /// </summary>
        public IVatReportView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return (IVatReportView) base.View; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolClick(string key)
        {
            // Only the ExportToExcel key does anything; any other key falls through the switch and
            // is ignored.
            switch (key)
            {
                case "ExportToExcel":
                    ExportToExcel();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportToExcel()
        {
            // Captured by the lambda so they outlive a single sheet call: the sheet 0 branch fills
            // them, and the sheet 1 and 2 branches only read them.
            var vatGroupTotals = new Dictionary<VatGroup, VatSpecifiedAmount>();
            var vatRateTotals = new Dictionary<decimal, VatSpecifiedAmount>();

            // The base ExportToExcel receives this callback plus three sheet titles, with
            // ampersands stripped from the first; the callback gets a sheet and its index and
            // branches on that index.
            ExportToExcel((sheet, sheetIndex) =>
            {
                // Localized currency format string, applied to every amount cell and every total.
                var halfCellFormat = Localization.ExcelCurrencyFormat;
                // Row index 0 is the header on every sheet, so data starts at index 1, which is R2
                // in the R1C1 sum formulas below.
                int rowIndex = 0, cellIndex = 0;

                // Applied to every sheet before any index-specific branch runs.
                sheet.DefaultColumnWidth = 3840;

                if (sheetIndex == 0)
                {
                    var row = sheet.Rows[rowIndex];
                    row.Cells[cellIndex++].Value = Localization.Invoice;
                    row.Cells[cellIndex++].Value = Alrato.Ff.Localization.Dialogs.Rate;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalNetTotal;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalGrossTotal;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalVatTotal;
                    // The status column appears only when open documents are included, which keeps
                    // the header aligned with the Open marker written in data rows.
                    if (!View.ExcludeOpenDocs)
                        row.Cells[cellIndex++].Value = Alrato.Ff.Localization.Dialogs.AccountStatus;

                    // Bold and centering go on the row format, so they cover the whole header row.
                    row.CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                    row.CellFormat.Alignment = HorizontalCellAlignment.Center;

                    foreach (var entry in GetTurnoverEntries())
                    {
                        // Sign factor: a credit note with net 100 appears as -100 in its rows and
                        // subtracts 100 from every total.
                        var ndd = 1;
                        if (entry is CreditNote)
                            ndd = -1;
                        // One row per VAT specification line, so an entry with two rates produces
                        // two rows carrying the same entry name.
                        foreach (var vsa in entry.VatSpecification)
                        {
                            var vsaConsiderCredit = vsa * ndd;
                            cellIndex = 0;

                            // Pre-increment steps past the header before the first data row is
                            // written.
                            row = sheet.Rows[++rowIndex];
                            row.Cells[cellIndex++].Value = entry.Name;
                            row.Cells[cellIndex++].Value = vsa.Name;
                            row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                            row.Cells[cellIndex++].Value = vsaConsiderCredit.Net;
                            row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                            row.Cells[cellIndex++].Value = vsaConsiderCredit.Gross;
                            row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                            row.Cells[cellIndex++].Value = vsaConsiderCredit.Vat;
                            // Open means no closing entry; when open documents are excluded,
                            // GetTurnoverEntries has already dropped them, so no marker is needed.
                            if (!View.ExcludeOpenDocs && entry.ClosingEntry == null)
                                row.Cells[cellIndex++].Value = "Open";

                            // Rate totals are keyed by VatCode.Rate and use the signed amount; the
                            // first occurrence seeds the total and later ones are added with the
                            // type's + operator.
                            if (!vatRateTotals.ContainsKey(vsa.VatCode.Rate))
                                vatRateTotals.Add(vsa.VatCode.Rate, vsaConsiderCredit);
                            else
                                vatRateTotals[vsa.VatCode.Rate] += vsaConsiderCredit;
                        }

                        // Group totals come from the entry's per-group breakdown rather than from
                        // the rows written above, and get the same sign factor.
                        foreach (var kvp in entry.VatSpecificationPerVatGroup)
                        {
                            var vsaConsiderCredit = kvp.Value * ndd;
                            if (!vatGroupTotals.ContainsKey(kvp.Key))
                                vatGroupTotals.Add(kvp.Key, vsaConsiderCredit);
                            else
                                vatGroupTotals[kvp.Key] += vsaConsiderCredit;
                        }
                    }

                    // The totals row sits two rows below the last data row, leaving one blank row.
                    // With 3 data rows (indices 1 to 3) it lands at index 5, which is R6, and
                    // R[-1] is R5, so the sums run from R2 to R5: the data plus the blank row.
                    // With no entries it lands at R3 and sums only the empty R2.
                    row = sheet.Rows[rowIndex + 2];
                    row.CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                    row.Cells[0].Value = Alrato.Ff.Localization.Dialogs.GridTotal;
                    // Columns C3, C4 and C5 are cells 2, 3 and 4, holding net, gross and VAT;
                    // column C2 (rate) is not summed.
                    Formula.Parse("=Sum(R2C3:R[-1]C3)", CellReferenceMode.R1C1).ApplyTo(row.Cells[2]);
                    Formula.Parse("=Sum(R2C4:R[-1]C4)", CellReferenceMode.R1C1).ApplyTo(row.Cells[3]);
                    Formula.Parse("=Sum(R2C5:R[-1]C5)", CellReferenceMode.R1C1).ApplyTo(row.Cells[4]);
                    row.Cells[2].CellFormat.FormatString = halfCellFormat;
                    row.Cells[3].CellFormat.FormatString = halfCellFormat;
                    row.Cells[4].CellFormat.FormatString = halfCellFormat;
                }

                if (sheetIndex == 1)
                {
                    var row = sheet.Rows[rowIndex];
                    row.Cells[cellIndex++].Value = Alrato.Ff.Localization.Dialogs.VatGroups;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalNetTotal;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalGrossTotal;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalVatTotal;

                    row.CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                    row.CellFormat.Alignment = HorizontalCellAlignment.Center;

                    // Groups are listed by name; these rows drop the entry and rate columns, so
                    // amounts sit in cells 1 to 3.
                    foreach (var group in vatGroupTotals.OrderBy(t => t.Key.Name))
                    {
                        var vsa = group.Value;
                        cellIndex = 0;

                        row = sheet.Rows[++rowIndex];
                        row.Cells[cellIndex++].Value = group.Key.Name;
                        row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                        row.Cells[cellIndex++].Value = vsa.Net;
                        row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                        row.Cells[cellIndex++].Value = vsa.Gross;
                        row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                        row.Cells[cellIndex++].Value = vsa.Vat;
                    }
                }

                if (sheetIndex == 2)
                {
                    var row = sheet.Rows[rowIndex];
                    row.Cells[cellIndex++].Value = Alrato.Ff.Localization.Dialogs.VatGroups;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalNetTotal;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalGrossTotal;
                    row.Cells[cellIndex++].Value = Localization.ExportJournalVatTotal;

                    row.CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                    row.CellFormat.Alignment = HorizontalCellAlignment.Center;

                    // Rates are listed in ascending order, with the same column layout as the
                    // group sheet.
                    foreach (var kvp in vatRateTotals.OrderBy(t => t.Key))
                    {
                        var vsa = kvp.Value;
                        cellIndex = 0;

                        row = sheet.Rows[++rowIndex];
                        // The label is built by multiplying the key by 100; a key of 0.19 gives
                        // 19.00 followed by %, because decimal multiplication keeps the two
                        // decimal places, and the separator follows the current culture.
                        row.Cells[cellIndex++].Value = (kvp.Key * 100) + "%";
                        row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                        row.Cells[cellIndex++].Value = vsa.Net;
                        row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                        row.Cells[cellIndex++].Value = vsa.Gross;
                        row.Cells[cellIndex].CellFormat.FormatString = halfCellFormat;
                        row.Cells[cellIndex++].Value = vsa.Vat;
                    }
                }

                // One totals row serves both summary sheets. It is placed the same way as on sheet
                // 0, but is one column further left, summing C2 to C4 (cells 1 to 3).
                if (sheetIndex > 0)
                {
                    var row = sheet.Rows[rowIndex + 2];
                    row.CellFormat.Font.Bold = Infragistics.Documents.Excel.ExcelDefaultableBoolean.True;
                    row.Cells[0].Value = Alrato.Ff.Localization.Dialogs.GridTotal;
                    Formula.Parse("=Sum(R2C2:R[-1]C2)", CellReferenceMode.R1C1).ApplyTo(row.Cells[1]);
                    Formula.Parse("=Sum(R2C3:R[-1]C3)", CellReferenceMode.R1C1).ApplyTo(row.Cells[2]);
                    Formula.Parse("=Sum(R2C4:R[-1]C4)", CellReferenceMode.R1C1).ApplyTo(row.Cells[3]);
                    row.Cells[1].CellFormat.FormatString = halfCellFormat;
                    row.Cells[2].CellFormat.FormatString = halfCellFormat;
                    row.Cells[3].CellFormat.FormatString = halfCellFormat;
                }
            }, Alrato.Ff.Localization.Dialogs.TabVatReport.Replace("&", string.Empty), Localization.SummaryPerVatGroup, Localization.SummaryPerVatRate);

        }

        /// <summary>
        /// Computes the same signed per-rate and per-group sums as the export, but keys rates by
        /// RatePercent instead of Rate. The view gets the rate totals as a sequence ordered by each
        /// total's VatCode.Rate, and the group totals as an unordered dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReloadReport()
        {
            var vatRatesPerRate = new Dictionary<decimal, VatSpecifiedAmount>();
            var vatRatesPerVatGroup = new Dictionary<VatGroup, VatSpecifiedAmount>();

            foreach (var entry in GetTurnoverEntries())
            {
                // Credit notes count negatively here too, so the view's totals match the exported
                // ones.
                var ndd = 1;
                if (entry is CreditNote)
                    ndd = -1;
                foreach (var vsa in entry.VatSpecification)
                {
                    var vsaConsiderCredit = vsa * ndd;
                    // The first amount for a percentage seeds the total; later ones are added with
                    // the + operator.
                    if (!vatRatesPerRate.ContainsKey(vsa.VatCode.RatePercent))
                        vatRatesPerRate.Add(vsa.VatCode.RatePercent, vsaConsiderCredit);
                    else
                        vatRatesPerRate[vsa.VatCode.RatePercent] += vsaConsiderCredit;
                }

                foreach (var kvp in entry.VatSpecificationPerVatGroup)
                {
                    var vsaConsiderCredit = kvp.Value * ndd;
                    if (!vatRatesPerVatGroup.ContainsKey(kvp.Key))
                        vatRatesPerVatGroup.Add(kvp.Key, vsaConsiderCredit);
                    else
                        vatRatesPerVatGroup[kvp.Key] += vsaConsiderCredit;
                }
            }

            // OrderBy is deferred, so the ordering runs each time the view enumerates VatRates;
            // the local dictionary is not changed after this point.
            View.VatRates = vatRatesPerRate.Values.OrderBy(vsa => vsa.VatCode.Rate);
            View.VatGroups = vatRatesPerVatGroup;

        }

        /// <summary>
        /// Returns entries with Status at least 1 for the current company profile, dated from
        /// FromDate inclusive up to ToDate exclusive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<ITurnoverEntry> GetTurnoverEntries()
        {
            // The profile ID is written into the query text, with -1 used in its place when there
            // is no company profile; the dates go in as Date-typed parameters.
            var q = Session.CreateQuery("Select ITurnoverEntry" +
                                        " Where {CompanyProfile} = " + ((Context.CompanyProfile != null)
                                            ? Context.CompanyProfile.ID.ToString()
                                            : "-1") +
                                        " And {Status} >= 1" +
                                        " And {Date} >= @fromDate And {Date} < @toDate");
            q.Parameters.Add("@fromDate", System.Data.DbType.Date).Value = View.FromDate;
            q.Parameters.Add("@toDate", System.Data.DbType.Date).Value = View.ToDate;
            var turnoverEntries = Alrato.Data.Utils.CastEnumerable<ITurnoverEntry>(q.Execute());
            // Open entries are filtered in memory after the query rather than in it, and the Where
            // runs lazily when the caller enumerates the result.
            if (View.ExcludeOpenDocs)
                turnoverEntries = turnoverEntries.Where(te => te.ClosingEntry != null);
            return turnoverEntries;
        }
    }
}
