/*
 * Drives the quotes journal. GetQueryString builds the query from the company profile, the
 * optional customer, the status filter and any search-result IDs, then appends the base date
 * filter. Filter runs a free-text search inside a transaction, keeps the matching quote IDs and
 * reruns the journal query. The report renders every item in the view. The Excel export
 * re-executes the same query string, so it follows the same filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrato.Ff.Core.Entities;
using Infragistics.Documents.Excel;
using PerpetuumSoft.Reporting.DOM;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Alrato.Data;
using Alrato.Ff.Core.Reporting;
using DataObjects.NET;

namespace Alrato.Ff.App.Logic.Journal
{
    public class QuotesController : JournalController
    {
        private QuotesStatus? entryStatusFilter;

        public QuotesController(IQuotesView view)
            : base(view)
        {
            // Assigns the field rather than the property, so construction does not trigger
            // LoadItems; the journal opens showing open quotes.
            entryStatusFilter = QuotesStatus.Open;
        }

        public IQuotesView View { get { return (IQuotesView)base.View; } }

        public QuotesStatus? EntryStatusFilter
        {
            get { return entryStatusFilter; }
            // Any change reloads the list at once; null removes the status condition.
            set { entryStatusFilter = value; LoadItems(); }
        }

        protected override string GetQueryString()
        {
            CompanyProfile companyProfile = Context.CompanyProfile;
            // When no company profile is set, the literal -1 takes the place of its ID.
            string filter = "Select Quote Where {CompanyProfile} = " + (companyProfile == null ? "-1" : companyProfile.ID.ToString()) +
                (customer == null ? "" : " And {Customer} = " + customer.ID);
            // The status is compared by its integer value.
            if (EntryStatusFilter.HasValue)
                filter += " and {QuoteStatus} = " + (int)EntryStatusFilter.Value;

            // Null means no search is active. A search with no hits gives "0", which keeps the IN
            // list non-empty; IDs 5 and 9 give " AND ID in (5,9)".
            if (filteredIDs != null)
            {
                string ids = string.Join(",", filteredIDs.Select(l => l.ToString()).ToArray());
                if (String.IsNullOrEmpty(ids))
                    ids = "0";
                filter += " AND ID in (" + ids + ")";
            }

            return filter + GetDateFilter();
        }

        protected internal override void Filter(string text)
        {
            DataObjects.NET.Session.TransactionalOperation to = null;
            TrackerbirdHelper.FeatureTrack("QuotesJournal", "Filter");
            // Empty text clears the search, and the query below runs unrestricted.
            if (String.IsNullOrEmpty(text))
                filteredIDs = null;
            else
            {
                // The text is lowercased so that it can match the Lower(...) columns regardless of
                // case.
                text = text.ToLower();
                to = new DataObjects.NET.Session.TransactionalOperation(() =>
                {
                    // Braces are doubled because of string.Format: {{Description}} becomes
                    // {Description}, and {0} becomes the quoted LIKE pattern.
                    string query = "Select Top 1500 Quote Where  Exists{{Items[Lower({{Description}}) like {0}]}} "
                        + "OR Lower({{Message1}}) like {0} or Lower({{Message2}}) like {0} or Lower({{Message3}}) like {0} "
                        + " OR Lower({{Customer.Name}}) like {0}"
                        + " or Lower({{CustomerReference}}) like {0}";
                    // Single quotes are doubled to escape them inside the literal; "O'Neil"
                    // becomes '%o''neil%'.
                    query = string.Format(query, "'%" + text.Replace("'", "''") + "%'");

                    QueryResult result = Session.CreateQuery(query).Execute();
                    filteredIDs = result.GetIDs();
                });
                // The closure sets filteredIDs when the operation executes, before RunQuery reads
                // it.
                ExecTransactionally(to);
            }

            RunQuery();
        }

        protected override PerpetuumSoft.Reporting.DOM.Document RenderReport()
        {
            TrackerbirdHelper.FeatureTrack("QuotesJournal", "RenderReport");
            // Every item in the view is passed to the report, not only the selected ones.
            IEnumerable<Alrato.Ff.Core.Entities.Document> canvas = Alrato.Data.Utils.CastEnumerable<Alrato.Ff.Core.Entities.Document>(View.AllItems);
            List<Alrato.Ff.Core.Entities.Document> selected = new List<Alrato.Ff.Core.Entities.Document>(canvas);
            return Session.GetService<Alrato.Ff.Core.Services.ReportingService>().
                RenderQuotesReport(selected, new ReportProperties()
                {
                    Orientation = (UserSettings.Default.QuotesJournalOrientation == PageOrientation.Landscape.ToString()) ?
                    PageOrientation.Landscape : PageOrientation.Portrait
                });
        }

        public override void ExportToExcel()
        {
            TrackerbirdHelper.FeatureTrack("QuotesJournal", "ExportToExcel");
            ExportToExcel(
                delegate(Worksheet sheet, int sheetIndex)
                {
                    int rowIndex = 0;
                    int cellIndex = 0;
                    // Widths are in 1/256 of a character, so this is 15 characters.
                    sheet.DefaultColumnWidth = 256 * 15;
                    WorksheetRow row = sheet.Rows[rowIndex];
                    row.Cells[cellIndex++].Value = Strings.ExportJournalDate;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalDocumenType;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalDocumentNumber;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalValidUntil;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalStatus;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalCustomerNumber;
                    // cellIndex already points at the customer name column here, so that column is
                    // widened to 35 characters.
                    sheet.Columns[cellIndex].Width = 256 * 35;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalCustomerName;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalNetTotal;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalVatTotal;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalGrossTotal;
                    sheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                    // Loads on demand and walks the full query result, not the rows shown in the
                    // grid.
                    foreach (Quote quote in Session.CreateQuery(GetQueryString()).Execute(QueryOptions.LoadOnDemand))
                    {
                        cellIndex = 0;
                        // The pre-increment puts the first quote in row 1, below the header row.
                        row = sheet.Rows[++rowIndex];
                        row.Cells[cellIndex++].Value = quote.Date;
                        row.Cells[cellIndex++].Value = quote.VoucherType;
                        row.Cells[cellIndex++].Value = quote.Number;
                        row.Cells[cellIndex++].Value = quote.ValidUntil;
                        row.Cells[cellIndex++].Value = Alrato.Data.Settings.GetEnumAlias(quote.Status);
                        Customer customer = quote.Customer;
                        row.Cells[cellIndex++].Value = (customer != null) ? customer.Number : null;
                        row.Cells[cellIndex++].Value = (customer != null) ? customer.Name : null;

                        // The currency format is set on each total cell before its value is
                        // written.
                        row.Cells[cellIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        row.Cells[cellIndex++].Value = PreventNegative0(quote.NetTotal);
                        row.Cells[cellIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        row.Cells[cellIndex++].Value = PreventNegative0(quote.VatTotal);
                        row.Cells[cellIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        row.Cells[cellIndex++].Value = PreventNegative0(quote.GrossTotal);
                    }
                },
                Dialogs.TabQuotes.Replace("&", String.Empty)
            );
        }
    }
}
