/*
 * Drives the documents journal. It builds the query text that selects the company's documents,
 * narrowed by type, status, customer, date and a free-text search, and it handles the journal's
 * tools. Setting DocumentStatus or DocumentType stores the value and reloads. Filter gathers
 * matching IDs, which GetQueryString then appends as an ID list. MultiSend splits the selected
 * vouchers by each customer's resolved send method and, once the progress dialog is confirmed,
 * passes them to a send provider, to e-mail or to the printer, marking them sent.
 * SalesAccountReport and ExportToExcel fill Excel worksheets from the loaded items or from a fresh
 * run of the journal query.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Data.Query;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.TOs;
using PerpetuumSoft.Reporting.DOM;
using Alrato.Ff.Localization;
using Alrato.Ff.Core;
using Document = Alrato.Ff.Core.Entities.Document;
using CommonService = Alrato.Common.CommonService;

namespace Alrato.Ff.App.Logic.Journal
{
    using Alrato.Data;

    using Infragistics.Documents.Excel;

    using DialogResult = System.Windows.Forms.DialogResult;

    /// <summary>
    /// Controller for the Journal views (windows that contain a grid with filter and journal tools)
    /// </summary>
    public class DocumentsJournalController : JournalController
    {
        #region Fields

        /// <summary>
        /// Status filter read by GetQueryString; null means every status is shown. Assign it
        /// through the DocumentStatus property so the journal reloads.
        /// </summary>
        private DocumentStatus? documentStatus;

        /// <summary>
        /// Type filter. GetQueryString and Filter put its enum name in place of the base entity
        /// "Document"; null selects all documents.
        /// </summary>
        private DocumentType? documentType;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentsJournalController"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        public DocumentsJournalController(IDocumentsJournalView view)
        : base(view)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the document status.
        /// </summary>
        /// <value>The document status.</value>
        public DocumentStatus? DocumentStatus
        {
            // Returns the stored filter value only; reading it never reloads.
            get
            {
                return this.documentStatus;
            }

            // Every assignment reloads, even one that repeats the current value. This includes
            // null, which clears the status filter.
            set
            {
                this.documentStatus = value;
                // LoadItems runs after the field is stored, so the reload sees the new status in
                // GetQueryString.
                this.LoadItems();
            }
        }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        /// <value>The document type.</value>
        public DocumentType? DocumentType
        {
            // Returns the stored type filter as it is.
            get
            {
                return this.documentType;
            }

            // Like DocumentStatus, any assignment triggers a reload, even with an unchanged value.
            set
            {
                this.documentType = value;
                // Called after the field is set, so the rebuilt query already selects the new
                // entity name.
                this.LoadItems();
            }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public new IDocumentsJournalView View
        {
            // Narrows the base view to the documents journal interface, which this controller's
            // constructor requires.
            get
            {
                // The cast succeeds as long as base.View still holds the IDocumentsJournalView
                // that was passed to the constructor.
                return (IDocumentsJournalView)base.View;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the query that selects the documents shown in the journal.
        /// </summary>
        /// <returns>
        /// The query string.
        /// </returns>
        protected override string GetQueryString()
        {
            // When no company profile is set, the query compares against -1, so the journal is not
            // left unrestricted by company.
            var companyProfile = this.Context.CompanyProfile;
            // Each optional part is added only when its filter is set. Example: profile 5,
            // customer 12, no status gives "Select Document Where {CompanyProfile} = 5 And
            // {Customer} = 12" followed by whatever GetDateFilter returns. The status is written
            // as the enum's integer value.
            var query = "Select Document Where {CompanyProfile} = "
                        + (companyProfile != null ? companyProfile.ID.ToString() : "-1")
                        + (this.customer == null ? string.Empty : " And {Customer} = " + this.customer.ID)
                        + (!this.documentStatus.HasValue ? string.Empty : " And {Status} = " + (int)this.documentStatus.Value)
                        + this.GetDateFilter();

            // The type filter swaps the selected entity instead of adding a condition. With type
            // Invoice, the text becomes "Select Invoice Where ...", and the rest of the query
            // stays unchanged.
            if (this.documentType.HasValue)
            {
                query = query.Replace("Select Document", "Select " + this.documentType.Value);
            }

            // A null filteredIDs means no text filter is active. A non-null but empty array means
            // the search found nothing.
            if (this.filteredIDs != null)
            {
                var ids = string.Join(",", this.filteredIDs.Select(id => id.ToString()).ToArray());
                if (string.IsNullOrEmpty(ids))
                {
                    // An empty join would produce "ID in ()", which is not valid syntax. The
                    // single 0 keeps the list well-formed for an empty search result.
                    ids = "0";
                }

                // The ID list is ANDed onto every other condition, so a search hit still has to
                // match the type, status, customer and date filters.
                query = query + " AND ID in (" + ids + ")";
            }

            return query;
        }

        /// <summary>
        /// Filters the current document list by the specified text.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        protected internal override void Filter(string text)
        {
            // Records the use of the filter before any work, including when the text is empty.
            TrackerbirdHelper.FeatureTrack("DocumentsJournal", "Filter");
            // Empty or null text clears the ID restriction; RunQuery below then shows the
            // unfiltered journal.
            if (string.IsNullOrEmpty(text))
            {
                this.filteredIDs = null;
            }
            else
            {
                // Lowercasing matches the Lower(...) applied to every searched column, which makes
                // the search case-insensitive.
                text = text.ToLower();
                // Doubles single quotes so the text cannot end the SQL-style literal. Example:
                // "o'neil" becomes "o''neil" inside '%o''neil%'.
                text = text.Replace("'", "''");

                // Both ID queries run in one transactional block on the controller's session.
                this.ExecTransactionally(
                    delegate
                        {
                            // First pass: documents that have at least one line item whose
                            // lowercased description contains the text. This query is not limited
                            // by the type filter.
                            var getDocumentsQuery =
                                "Select ItemsDocument where exists{Items[Lower("
                                + "{Description}) like '%" + text + "%']}";
                            var itemsQueryResult = this.Session.CreateQuery(getDocumentsQuery).Execute();

                            // GetIDs collects only identifiers; the entities themselves are not
                            // used here.
                            var result = itemsQueryResult.GetIDs().AsEnumerable();

                            // The second pass selects the base Document entity, or the filtered
                            // type's name, in the same way GetQueryString does.
                            if (!this.documentType.HasValue)
                            {
                                getDocumentsQuery = "Select Document";
                            }
                            else
                            {
                                getDocumentsQuery = "Select " + this.documentType.Value;
                            }
                            
                            // The doubled braces survive string.Format as the single braces the
                            // query language expects, and each {0} receives the same pattern. This
                            // searches the three message fields, the customer name and the
                            // customer reference.
                            getDocumentsQuery += " Where Lower({{Message1}}) like {0} or Lower({{Message2}}) like {0} or Lower({{Message3}}) like {0} Or Lower({{Customer.Name}}) like {0} or Lower({{CustomerReference}}) like {0}";
                            // Example: text "abc" turns each condition into Lower({Message1}) like
                            // '%abc%', and the same for the other columns.
                            getDocumentsQuery = string.Format(getDocumentsQuery, "'%" + text + "%'");

                            itemsQueryResult = this.Session.CreateQuery(getDocumentsQuery).Execute();

                            // Union merges the line-item hits with the header hits and drops
                            // duplicate IDs, so a document found by both passes counts once toward
                            // the cap.
                            result = result.Union(itemsQueryResult.GetIDs());

                            // Max 1500 ids allowed in a between statement:
                            // between (id1, id2, id3, ..., id1499, id1500)
                            this.filteredIDs = result.Take(1500).ToArray();
                        });
            }

            // Runs in both branches, so clearing the text also refreshes the grid.
            this.RunQuery();
        }

        /// <summary>
        /// Calls the base handler for every key before handling the two document-specific tools.
        /// Other keys fall through to the empty default.
        /// </summary>
        public override void OnToolClick(string key)
        {
            // Each tool click is tracked by its key, including keys this class does not handle.
            TrackerbirdHelper.FeatureTrack("DocumentsJournalTool", key);
            base.OnToolClick(key);
            switch (key)
            {
                case "MultiSend":
                    // Only invoices and credit notes are checked, and only they are cast to
                    // IAccountEntry. The flag is true when at least one of them still has account
                    // status Draft.
                    var isFinalized = this.View.SelectedItems
                        .Where(x => x is Invoice || x is CreditNote)
                        .Select(element => (IAccountEntry)element)
                        .Any(entry => entry.AccountStatus == AccountEntryStatus.Draft);
                    
                    // Passes Draft when a draft invoice or credit note is among the selection,
                    // otherwise Sent. Sending goes ahead only if the warning call returns true.
                    if (this.ShellController.ShowFinalisedWarningMessage(isFinalized ? Core.Entities.DocumentStatus.Draft : Core.Entities.DocumentStatus.Sent, true))
                    {
                        this.MultiSend();
                    }

                    break;

                case "SalesAccountReport":
                    this.SalesAccountReport();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a four-sheet workbook. Sheet 0 lists each loaded voucher's per-sales-account
        /// lines. Sheets 1 to 3 summarise by sales account, VAT group and VAT rate. The three
        /// dictionaries are filled only while sheet 0 is written, so the filler must run for index
        /// 0 before the other indexes.
        /// </summary>
        private void SalesAccountReport()
        {
            // Running totals per sales account name, shown on sheet 1.
            var salesAccountTotals = new Dictionary<string, VatSpecifiedAmount>();
            // Running totals per VAT group, shown on sheet 2 in order of group name.
            var vatGroupTotals = new Dictionary<VatGroup, VatSpecifiedAmount>();
            // Running totals per VAT rate, shown on sheet 3 in ascending order of rate.
            var vatRateTotals = new Dictionary<decimal, VatSpecifiedAmount>();

            // Receives one worksheet and its position in worksheetNames; each sheetIndex branch
            // writes a different layout.
            Action<Worksheet, int> worksheetFiller = delegate(Worksheet sheet, int sheetIndex)
                {
                    var currencyFormat = Strings.ExcelCurrencyFormat;

                    var rowIndex = 0;
                    var cellIndex = 0;
                    sheet.DefaultColumnWidth = 3840;

                    // Columns: invoice name, sales account, net, gross and VAT. Row 0 holds the
                    // headers and detail rows start at row 1.
                    if (sheetIndex == 0)
                    {
                        // Top headers.
                        var row = sheet.Rows[rowIndex];

                        row.Cells[cellIndex++].Value = Strings.Invoice;
                        row.Cells[cellIndex++].Value = Dialogs.SalesAccount;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalNetTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalGrossTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalVatTotal;

                        row.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        row.CellFormat.Alignment = HorizontalCellAlignment.Center;

                        // Every item in AllItems is cast to SalesDocument below, so the loop
                        // requires each loaded voucher to be one.
                        foreach (var voucher in this.View.AllItems.OrderBy(voucher => voucher.Number))
                        {
                            // Credit notes are negated so they reduce the totals. Example: a
                            // credit note with net 100 is written and accumulated as -100.
                            var creditSign = voucher is CreditNote ? -1 : 1;

                            foreach (var totals in ((SalesDocument)voucher).VatSpecificationPerSalesAccount)
                            {
                                // The signed amount is used both for the detail row and for the
                                // sales account total, so the sheet and the summary agree.
                                var entryTotal = totals.Value * creditSign;
                                cellIndex = 0;
                                // Pre-increment moves to the next row before writing, which keeps
                                // the header row intact.
                                row = sheet.Rows[++rowIndex];

                                row.Cells[cellIndex++].Value = voucher.Name;
                                row.Cells[cellIndex++].Value = totals.Key;
                                row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                                row.Cells[cellIndex++].Value = entryTotal.Net;
                                row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                                row.Cells[cellIndex++].Value = entryTotal.Gross;
                                row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                                row.Cells[cellIndex++].Value = entryTotal.Vat;

                                // The first amount for a key seeds the entry, and later amounts
                                // are added with the amount type's + operator.
                                if (!salesAccountTotals.ContainsKey(totals.Key))
                                {
                                    salesAccountTotals.Add(totals.Key, entryTotal);
                                }
                                else
                                {
                                    salesAccountTotals[totals.Key] = salesAccountTotals[totals.Key] + entryTotal;
                                }
                            }

                            // VAT group totals are only accumulated here; sheet 0 writes no rows
                            // for them.
                            foreach (var totals in ((SalesDocument)voucher).VatSpecificationPerVatGroup)
                            {
                                var entryTotal = totals.Value * creditSign;

                                if (!vatGroupTotals.ContainsKey(totals.Key))
                                {
                                    vatGroupTotals.Add(totals.Key, entryTotal);
                                }
                                else
                                {
                                    vatGroupTotals[totals.Key] = vatGroupTotals[totals.Key] + entryTotal;
                                }
                            }

                            // Keyed by the VAT code's rate, so different codes with the same rate
                            // share one total.
                            foreach (var totals in ((SalesDocument)voucher).VatSpecification)
                            {
                                var entryTotal = totals * creditSign;

                                if (!vatRateTotals.ContainsKey(totals.VatCode.Rate))
                                {
                                    vatRateTotals.Add(totals.VatCode.Rate, entryTotal);
                                }
                                else
                                {
                                    vatRateTotals[totals.VatCode.Rate] = vatRateTotals[totals.VatCode.Rate] + entryTotal;
                                }
                            }
                        }

                        // Skips one blank row after the last detail row. Example: detail rows at
                        // indexes 1 to 4 put the total at index 6, which is Excel row 7.
                        row = sheet.Rows[rowIndex + 2];
                        row.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        row.Cells[0].Value = Dialogs.GridTotal;
                        // R1C1 notation: sums column 3 (net) from row 2, the first detail row,
                        // down to the row just above the total. In the example that is rows 2 to
                        // 6, including the blank row. Columns 4 and 5 hold gross and VAT.
                        Formula.Parse("=Sum(R2C3:R[-1]C3)").ApplyTo(row.Cells[2]);
                        Formula.Parse("=Sum(R2C4:R[-1]C4)").ApplyTo(row.Cells[3]);
                        Formula.Parse("=Sum(R2C5:R[-1]C5)").ApplyTo(row.Cells[4]);

                        row.Cells[2].CellFormat.FormatString = currencyFormat;
                        row.Cells[3].CellFormat.FormatString = currencyFormat;
                        row.Cells[4].CellFormat.FormatString = currencyFormat;
                    }

                    // Sales account summary, ordered by account name. It has no invoice column, so
                    // the amounts start in column 2.
                    if (sheetIndex == 1)
                    {
                        // Top headers.
                        var row = sheet.Rows[rowIndex];

                        row.Cells[cellIndex++].Value = Dialogs.SalesAccount;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalNetTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalGrossTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalVatTotal;

                        row.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        row.CellFormat.Alignment = HorizontalCellAlignment.Center;

                        foreach (var total in salesAccountTotals.OrderBy(t => t.Key))
                        {
                            var entryTotal = total.Value;
                            cellIndex = 0;
                            row = sheet.Rows[++rowIndex];

                            row.Cells[cellIndex++].Value = total.Key;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Net;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Gross;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Vat;
                        }
                    }

                    // VAT group summary, ordered by group name. The row label is the group's Name.
                    if (sheetIndex == 2)
                    {
                        // Top headers.
                        var row = sheet.Rows[rowIndex];

                        row.Cells[cellIndex++].Value = Dialogs.VatGroups;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalNetTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalGrossTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalVatTotal;

                        row.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        row.CellFormat.Alignment = HorizontalCellAlignment.Center;

                        foreach (var totalAmount in vatGroupTotals.OrderBy(t => t.Key.Name))
                        {
                            var entryTotal = totalAmount.Value;
                            cellIndex = 0;
                            row = sheet.Rows[++rowIndex];

                            row.Cells[cellIndex++].Value = totalAmount.Key.Name;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Net;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Gross;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Vat;
                        }
                    }

                    // VAT rate summary, ordered by rate ascending.
                    if (sheetIndex == 3)
                    {
                        // Top headers.
                        var row = sheet.Rows[rowIndex];

                        row.Cells[cellIndex++].Value = Dialogs.VatGroups;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalNetTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalGrossTotal;
                        row.Cells[cellIndex++].Value = Strings.ExportJournalVatTotal;

                        row.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        row.CellFormat.Alignment = HorizontalCellAlignment.Center;
                        
                        foreach (var vatRateTotal in vatRateTotals.OrderBy(t => t.Key))
                        {
                            var entryTotal = vatRateTotal.Value;
                            cellIndex = 0;
                            row = sheet.Rows[++rowIndex];

                            // The rate is treated as a fraction and scaled to a percentage.
                            // Example: 0.25 times 100 gives 25.00, because decimal scale carries
                            // over, and the label is "25.00%".
                            row.Cells[cellIndex++].Value = (vatRateTotal.Key * 100m) + "%";
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Net;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Gross;
                            row.Cells[cellIndex].CellFormat.FormatString = currencyFormat;
                            row.Cells[cellIndex++].Value = entryTotal.Vat;
                        }
                    }

                    // All three summary sheets share this total row. It sums columns 2 to 4
                    // because the amounts start one column earlier than on sheet 0.
                    if (sheetIndex > 0)
                    {
                        var row = sheet.Rows[rowIndex + 2];
                        row.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                        row.Cells[0].Value = Dialogs.GridTotal;
                        Formula.Parse("=Sum(R2C2:R[-1]C2)").ApplyTo(row.Cells[1]);
                        Formula.Parse("=Sum(R2C3:R[-1]C3)").ApplyTo(row.Cells[2]);
                        Formula.Parse("=Sum(R2C4:R[-1]C4)").ApplyTo(row.Cells[3]);

                        row.Cells[1].CellFormat.FormatString = currencyFormat;
                        row.Cells[2].CellFormat.FormatString = currencyFormat;
                        row.Cells[3].CellFormat.FormatString = currencyFormat;
                    }
                };

            // The order of the names sets sheetIndex, so it must match the branches above. The
            // ampersand is removed because it marks the access key in the toolbar caption.
            var worksheetNames = new[]
                {
                    Dialogs.ToolbarSalesAccountReport.Replace("&", string.Empty),
                    Strings.SummaryPerSalesAccount,
                    Strings.SummaryPerVatGroup,
                    Strings.SummaryPerVatRate
                };

            this.ExportToExcel(worksheetFiller, worksheetNames);
        }

        #endregion

        #region Methods

        private void MultiSend()
        {
            // Vouchers without a customer are left out, because the send method is read from the
            // customer's document options.
            var selectedVouchers = View.SelectedItems.Where(voucher => voucher.Customer != null).ToList();
            // Only the exact resolved values "[Email]" and "[Print]" select these lists. Any other
            // value that does not start with "SP:" is not sent by this method.
            var emailList = selectedVouchers.Where(accountEntry => accountEntry.Customer.DocumentOptions.PreferredSendMethodResolved == "[Email]").ToList();
            var printList = selectedVouchers.Where(accountEntry => accountEntry.Customer.DocumentOptions.PreferredSendMethodResolved == "[Print]").ToList();
            // Groups send-provider vouchers by their full method string and strips the "SP:"
            // prefix to get the provider key. Example: "SP:abc" yields key "abc".
            var spLists = selectedVouchers.Where(voucher => voucher.Customer.DocumentOptions.PreferredSendMethodResolved.StartsWith("SP:"))
                .GroupBy(v => v.Customer.DocumentOptions.PreferredSendMethodResolved, v => v, (sendMethod, vouchers) => new
                {
                    SendProvider = sendMethod.Substring(3),
                    Entries = vouchers.ToList()
                }).ToList();

            // Shows the counts in the dialog; the third argument is the number of distinct
            // providers, not the number of documents.
            IProgressView progressView = GetProgressView(emailList.Count, printList.Count, spLists.Count, spLists.Sum(anonType => anonType.Entries.Count));

            // The sending runs only when the dialog raises OnOK. Send providers go first, then
            // e-mail, then print. Each cancellation check returns from the whole handler, so the
            // remaining groups are skipped as well.
            progressView.OnOK += delegate
            {
                foreach (var pair in spLists)
                {
                    if (progressView.IsCancelled)
                    {
                        return;
                    }
                    SendDocsForSendProvider(pair.SendProvider, pair.Entries, progressView);
                }
                    
                foreach (IAccountEntry accountEntry in emailList)
                {
                    if (progressView.IsCancelled)
                    {
                        return;
                    }
                    Document document = accountEntry as Document;
                    if (document != null)
                    {
                        // A voucher past Draft status is sent as a copy. This relies on the
                        // numeric order of the AccountEntryStatus values.
                        bool isCopy = accountEntry.AccountStatus > AccountEntryStatus.Draft;
                        // showFinalize is false here, so any finalise warning is raised with that
                        // flag rather than the one passed from OnToolClick.
                        SendByEmail(document, isCopy, false);
                    }
                    // The progress bar advances even for entries that are not a Document and were
                    // skipped.
                    progressView.Increment(1);
                }

                if (printList.Count > 0)
                {
                    PrinterSettings settings;
                    // One print dialog covers the whole print list. If it is not created, nothing
                    // in the list is printed.
                    bool dialogCreated = this.ShellController.ShowPrintDialog(out settings);
                    if (dialogCreated)
                    {
                        foreach (IAccountEntry accountEntry in printList)
                        {
                            if (progressView.IsCancelled)
                            {
                                return;
                            }
                            Document document = accountEntry as Document;
                            if (document != null)
                            {
                                bool isCopy = accountEntry.AccountStatus > AccountEntryStatus.Draft;
                                Print(document, isCopy, settings);
                            }
                            progressView.Increment(1);
                        }
                    }
                }
            };

            // The second argument grows with the number of selected vouchers, including those that
            // are not sent.
            progressView.ShowDialog(1, 5 + selectedVouchers.Count);
        }

        /// <summary>
        /// Creates the progress window and fills its message. The first value is the total document
        /// count. Example: 2 e-mail, 1 print and 2 providers with 3 documents give 6, 2, 1, 2, 3.
        /// </summary>
        private IProgressView GetProgressView(int emailCount, int printCount, int spCount, int spDocsCount)
        {
            IProgressView iProgress;
            IControlFormView view = this.ShellController.BootStrapper.CreateViewInWindow<IProgressView>(out iProgress);
            iProgress.Body = string.Format(
                Dialogs.MultiSend_Message, 
                emailCount + printCount + spDocsCount,
                emailCount,
                printCount,
                spCount,
                spDocsCount);
            // Empties the dialog's checkbox text before it is shown.
            iProgress.CheckboxText = string.Empty;
            view.Text = Dialogs.MultiSend_Title;
            view.StartPosition = FormStartPosition.CenterScreen;
            return iProgress;
        }

        private void SendDocsForSendProvider(string sendProviderKey, List<Voucher> vouchers, IProgressView progressView)
        {
            // The provider is looked up by the key that follows "SP:". An unknown key skips these
            // vouchers without any message.
            var sendProvider = Context.CompanyProfile.GetSendProvider(sendProviderKey);

            if (sendProvider == null)
            {
                return;
            }

            // Runs in a new transaction of its own, so a rollback after a failed send discards
            // only this provider's status changes and log entries.
            Session.ExecTransactionally(
                TransactionMode.New,
                delegate
                    {
                        // The provider's document state, not the voucher's account status, decides
                        // whether documents are rendered as copies.
                        bool isCopy = sendProvider.DocumentState == CommonService.DocumentState.Copy;

                        // The provider type is chosen by the name "ReminderWithHistory" appearing
                        // in its document types, compared case-insensitively.
                        if (sendProvider.DocumentTypes.Contains(@"ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase))
                        {
                            List<Reminder> reminders = this.GetReminders(vouchers, isCopy);

                            // The returns inside this delegate end only this provider's work, and
                            // each comes before any status is changed.
                            if (reminders == null || !reminders.Any())
                            {
                                return;
                            }

                            if (!SendProviderHelper.ValidateOptions(sendProvider, reminders.ConvertAll(r => (Document)r)))
                            {
                                return;
                            }

                            var reminderInfoLists = SendProviderHelper.FillAndFlattenReminderInfoLists(reminders);
                            // The progress view is passed in so preparing the history infos can
                            // report progress and observe cancellation.
                            var reminderWithHistoryInfos = new List<ReminderWithHistoryInfo>(this.GetRemindersWithHistoryInfos(reminderInfoLists, progressView));

                            if (reminderWithHistoryInfos.Count <= 0 || progressView.IsCancelled)
                            {
                                return;
                            }

                            // Status is set to sent and the action logged before the batch is
                            // sent, all within the same transaction, which a failed send rolls
                            // back.
                            foreach (var list in reminderInfoLists.Values)
                            {
                                foreach (var item in list)
                                {
                                    // Non-document items are passed to SetStatusToSent as null,
                                    // but only Document items get a log entry.
                                    SetStatusToSent(item as Document);
                                    if (item is Document)
                                        SendProviderHelper.LogSendProviderAction(Create, (Document)item, sendProvider);
                                }
                            }

                            if (!this.SendBatchWithRetry(sendProvider, reminderWithHistoryInfos))
                                Session.Transaction.Rollback();
                        }
                        else
                        {
                            // Entries other than invoices, cancellation notes, credit notes and
                            // reminders are left out of the split below, and so are never
                            // validated or sent.
                            List<IAccountEntry> accountEntries = this.GetAccountEntries(vouchers, isCopy);

                            if (accountEntries == null || !accountEntries.Any())
                            {
                                return;
                            }

                            List<IAccountEntry> invoices = accountEntries.FindAll(i => i is Invoice);
                            List<IAccountEntry> cancellationNotes = accountEntries.FindAll(c => c is CancellationNote);
                            List<IAccountEntry> creditNotes = accountEntries.FindAll(c => c is CreditNote);
                            List<IAccountEntry> reminders = accountEntries.FindAll(c => c is Reminder);

                            // Validation receives the vouchers grouped by kind: invoices, then
                            // cancellation notes, credit notes and reminders.
                            List<Voucher> voucherInfos = new List<Voucher>();
                            voucherInfos.AddRange(invoices.ConvertAll(i => i as Voucher));
                            voucherInfos.AddRange(cancellationNotes.ConvertAll(c => c as Voucher));
                            voucherInfos.AddRange(creditNotes.ConvertAll(c => c as Voucher));
                            voucherInfos.AddRange(reminders.ConvertAll(c => c as Voucher));
                            
                            if (!SendProviderHelper.ValidateOptions(sendProvider, voucherInfos.ConvertAll(v => (Document)v)))
                            {
                                return;
                            }

                            List<InvoiceInfo> invoiceInfos = new List<InvoiceInfo>(invoices.Count);
                            List<CancellationNoteInfo> cancellationNoteInfos = new List<CancellationNoteInfo>(cancellationNotes.Count);
                            List<CreditNoteInfo> creditNoteInfos = new List<CreditNoteInfo>(creditNotes.Count);
                            List<ReminderInfo> reminderInfos = new List<ReminderInfo>(reminders.Count);

                            // Each kind gets its own DTO list. A cancellation stops the current
                            // loop, and the following loops stop at their first check.
                            foreach (var entry in invoices)
                            {
                                if (progressView.IsCancelled)
                                {
                                    break;
                                }

                                InvoiceInfo info = InvoiceTO.MapToDTO((Invoice)entry);

                                progressView.Increment(1);
                                // Invoices and cancellation notes carry the PDF plus offline and
                                // online attachments.
                                info.PrintedDocument = SendProviderHelper.GetPdf(this.Session, (Document)entry);
                                info.Attachments = SendProviderHelper.GetOfflineAttachments(this.Context, (Invoice)entry);
                                info.OnlineAttachments = SendProviderHelper.GetOnlineAttachments((Invoice)entry);

                                invoiceInfos.Add(info);
                            }

                            foreach (var entry in cancellationNotes)
                            {
                                if (progressView.IsCancelled)
                                {
                                    break;
                                }

                                CancellationNoteInfo info = CancellationNoteTo.MapToDTO((CancellationNote)entry);

                                progressView.Increment(1);
                                info.PrintedDocument = SendProviderHelper.GetPdf(this.Session, (Document)entry);
                                info.Attachments = SendProviderHelper.GetOfflineAttachments(this.Context, (CancellationNote)entry);
                                info.OnlineAttachments = SendProviderHelper.GetOnlineAttachments((CancellationNote)entry);

                                cancellationNoteInfos.Add(info);
                            }

                            foreach (var entry in creditNotes)
                            {
                                if (progressView.IsCancelled)
                                {
                                    break;
                                }

                                CreditNoteInfo info = CreditNoteTO.MapToDTO((CreditNote)entry);

                                progressView.Increment(1);
                                // Credit notes and reminders carry only the rendered PDF.
                                info.PrintedDocument = SendProviderHelper.GetPdf(this.Session, (CreditNote)entry);

                                creditNoteInfos.Add(info);
                            }

                            foreach (var entry in reminders)
                            {
                                if (progressView.IsCancelled)
                                {
                                    break;
                                }

                                ReminderInfo info = ReminderTO.MapToDTO((Reminder)entry);

                                progressView.Increment(1);
                                info.PrintedDocument = SendProviderHelper.GetPdf(this.Session, (Reminder)entry);

                                reminderInfos.Add(info);
                            }

                            // Statuses are changed and the batch sent only if the user never
                            // cancelled during preparation; a failed send rolls the changes back.
                            if (!progressView.IsCancelled)
                            {
                                foreach (var entry in invoices)
                                {
                                    SetStatusToSent(entry as Invoice);
                                    SendProviderHelper.LogSendProviderAction(Create, entry as Invoice, sendProvider);
                                }

                                foreach (var entry in cancellationNotes)
                                {
                                    SetStatusToSent(entry as CancellationNote);
                                    SendProviderHelper.LogSendProviderAction(Create, entry as CancellationNote, sendProvider);
                                }

                                foreach (var entry in creditNotes)
                                {
                                    SetStatusToSent(entry as CreditNote);
                                    SendProviderHelper.LogSendProviderAction(Create, entry as CreditNote, sendProvider);
                                }

                                foreach (var entry in reminders)
                                {
                                    SetStatusToSent(entry as Reminder);
                                    SendProviderHelper.LogSendProviderAction(Create, entry as Reminder, sendProvider);
                                }

                                if (!this.SendBatchWithRetry(sendProvider, creditNoteInfos, invoiceInfos, cancellationNoteInfos, reminderInfos))
                                    Session.Transaction.Rollback();
                            }
                        }
                    });
        }

        /// <summary>
        /// Opens the local mail client when the user setting asks for it, otherwise the server send
        /// dialog. Sending through the local client falls back to the server only after an
        /// unexpected error and the user's consent.
        /// </summary>
        private void SendByEmail(Document document, bool isCopy, bool showFinalize)
        {
            if (UserSettings.Default.UseMapiClientForEmails)
            {
                // The status is captured before any change so that every failure path can restore
                // it.
                var initialStatus = document.Status;
                try
                {
                    bool canContinue = true;
                    // Only invoices and credit notes show the finalise warning; other documents
                    // always continue.
                    if (document is Invoice || document is CreditNote)
                    {
                        canContinue = this.ShellController.ShowFinalisedWarningMessage(initialStatus, showFinalize);
                    }
                    
                    if (canContinue)
                    {
                        // The document is marked sent before the client opens. If
                        // ShowDefaultEmailClient returns false, the previous status is restored.
                        SetStatusToSent(document);
                        if (!SendEmailController.ShowDefaultEmailClient(
                            document,
                            this.Context,
                            isCopy,
                            false))
                        {
                            RevertStatus(document, initialStatus);
                        }
                    }
                }
                catch (CustomerIsNotSetException e)
                {
                    RevertStatus(document, initialStatus);
                    string message = Strings.CustomerIsNotSetException;
                    if (!string.IsNullOrEmpty(e.Message))
                    {
                        message = e.Message;
                    }
                    MessageBox.Show(
                        message,
                        Strings.CustomerIsNotSetExceptionTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                catch (FileNotFoundException e2)
                {
                    RevertStatus(document, initialStatus);
                    BootStrapper.LogError(e2, false);
                    MessageBox.Show(
                        e2.Message,
                        e2.Message,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                catch (Exception e3)
                {
                    // This general catch must stay after the specific ones. Every other error
                    // restores the status, is logged and offers to send through the server
                    // instead.
                    RevertStatus(document, initialStatus);
                    BootStrapper.LogError(e3, false);
                    if (MessageBox.Show(
                        Strings.MapiClientNotFoundMessage,
                        Strings.MapiClientNotFoundTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        this.SendEmailUsingGalsarixServer(document, isCopy, showFinalize);
                    }
                }
            }
            else
            {
                this.SendEmailUsingGalsarixServer(document, isCopy, showFinalize);
            }
        }

        private void SendEmailUsingGalsarixServer(Document document, bool isCopy, bool showFinalize)
        {
            ISendEmailView iView;
            // The send view is created and given the copy flag and the document ID before the
            // finalise warning. If the warning stops the send, the window is never shown.
            IControlFormView view = this.ShellController.BootStrapper.CreateViewInWindow<ISendEmailView>(out iView);
            iView.DocumentIsCopy = isCopy;
            iView.Controller.DocumentId = document.ID;
            var initialStatus = document.Status;
            bool canContinue = true;
            if (document is Invoice || document is CreditNote)
            {
                canContinue = this.ShellController.ShowFinalisedWarningMessage(initialStatus, showFinalize);
            }

            if (canContinue)
            {
                // Any result other than OK, including a plain close, counts as not sent.
                if (view.ShowDialog(this.View) == DialogResult.OK)
                {
                    MessageBox.Show(
                        this.View,
                        Strings.SendEmailSuccess,
                        this.ShellController.View.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    // Shows a warning that the user can dismiss by its key, then restores the
                    // status captured before the dialog opened.
                    this.ShellController.BootStrapper.ShowDismissableDialog(
                        DismissableMessageHelper.Keys.EmailNotSent,
                        string.Format(Errors.GenericEmailError, document.Name),
                        Strings.Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    RevertStatus(document, initialStatus);
                }
            }
        }

        /// <summary>
        /// Renders the document for the printer as an original or a copy and prints it with the
        /// given settings. It can also print the attachments. The status is set to sent only at the
        /// end, so an exception from rendering or printing leaves it unchanged.
        /// </summary>
        public void Print(Document document, bool isCopy, PrinterSettings settings)
        {
            PerpetuumSoft.Reporting.DOM.Document report = this.Session.GetService<ReportingService>()
                              .RenderDocument(document, new ReportProperties(RenderTarget.Printer, null, isCopy));
            ReportingUtils.PrintDocument(report, settings);

            if (UserSettings.Default.PrintAttachmentsWithDocument)
            {
                PrintAttachments(document);
            }

            // The status change runs in its own transactional block after all printing has
            // finished.
            this.ExecTransactionally(
                delegate
                    {
                        SetStatusToSent(document);
                    });
        }

        private void PrintAttachments(Document document)
        {
            // Every attachment is copied to a temporary file first. Attachments for which no file
            // name comes back are not printed.
            foreach (var attachment in document.Attachments)
            {
                string theFileName = Alrato.Ff.App.Logic.Documents.Helpers.DocumentAttachmentHelper.GetTempAttachmentFile(
                    Context,
                    attachment,
                    false);
                if (theFileName != null)
                {
                    ReportingUtils.PrintFile(theFileName);
                }
            }
        }

        /// <summary>
        /// Renders the report.
        /// </summary>
        /// <returns>
        /// The report.
        /// </returns>
        protected override PerpetuumSoft.Reporting.DOM.Document RenderReport()
        {
            // Every item in AllItems is treated as a Document, and the report is built from a list
            // copy of them.
            var items = Data.Utils.CastEnumerable<Document>(this.View.AllItems);
            List<Document> documents = new List<Document>(items);
            return this.Session.GetService<ReportingService>().RenderDocumentsReport(
                documents,
                new ReportProperties
                    {
                        Orientation =
                            UserSettings.Default.DocumentsJournalOrientation
                            == PageOrientation.Landscape.ToString()
                                    ? PageOrientation.Landscape
                                    : PageOrientation.Portrait
                    });
        }

        /// <summary>
        /// The export to excel.
        /// </summary>
        public override void ExportToExcel()
        {
            // Writes a single sheet and ignores sheetIndex. The rows come from a fresh run of
            // GetQueryString, not from the grid, so they follow the current type, status,
            // customer, date and text filters.
            Action<Worksheet, int> worksheetFiller = delegate(Worksheet sheet, int sheetIndex)
                {
                    var rowIndex = 0;
                    var cellIndex = 0;
                    sheet.DefaultColumnWidth = 3840;

                    // Top headers.
                    var row = sheet.Rows[rowIndex];
                    row.Cells[cellIndex++].Value = Strings.ExportJournalDate;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalDocumenType;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalDocumentNumber;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalStatus;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalCustomerNumber;
                    // The width is set before the increment, so it applies to the customer name
                    // column at index 5, the widest text field.
                    sheet.Columns[cellIndex].Width = 8960;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalCustomerName;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalNetTotal;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalVatTotal;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalGrossTotal;
                    row.Cells[cellIndex++].Value = Strings.ExportJournalSentTo;

                    sheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;

                    // Content.
                    foreach (Document document in this.Session.CreateQuery(this.GetQueryString()).Execute())
                    {
                        cellIndex = 0;
                        row = sheet.Rows[++rowIndex];
                        row.Cells[cellIndex++].Value = document.Date;
                        row.Cells[cellIndex++].Value = document.VoucherType;
                        row.Cells[cellIndex++].Value = document.Number;
                        // The status is written as its enum alias text instead of the raw value.
                        row.Cells[cellIndex++].Value = Alrato.Data.Settings.GetEnumAlias(document.Status);
                        Customer customer = document.Customer;
                        // Documents without a customer get empty number and name cells rather than
                        // failing.
                        row.Cells[cellIndex++].Value = customer != null ? customer.Number : null;
                        row.Cells[cellIndex++].Value = customer != null ? customer.Name : null;
                        var salesDocument = document as SalesDocument;
                        row.Cells[cellIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        // Only sales documents have totals. Other documents leave the three amount
                        // cells null, though the currency format is still applied.
                        row.Cells[cellIndex++].Value = salesDocument != null ? JournalController.PreventNegative0(salesDocument.NetTotal) : null;
                        row.Cells[cellIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        row.Cells[cellIndex++].Value = salesDocument != null ? JournalController.PreventNegative0(salesDocument.VatTotal) : null;
                        row.Cells[cellIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                        row.Cells[cellIndex++].Value = salesDocument != null ? JournalController.PreventNegative0(salesDocument.GrossTotal) : null;
                        // The last column lists the names of the send provider actions recorded
                        // for the document.
                        row.Cells[cellIndex++].Value = document.SendProviderActionsNames;
                    }
                };
            // Removes the access-key ampersand from the tab caption and uses the result as the
            // single worksheet name.
            this.ExportToExcel(worksheetFiller, Dialogs.TabDocuments.Replace("&",string.Empty));
        }
        #endregion
    }
}
