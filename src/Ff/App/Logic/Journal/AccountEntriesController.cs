/*
 * Drives the account journal view. It builds the object query that lists account entries for the
 * current company profile, narrowed by customer, entry type, status, a text search and the date
 * range. It also runs the actions started from the toolbar. Setting EntryStatusFilter or
 * AccountEntryType reloads the list at once through LoadItems. Filter stores matching IDs in
 * filteredIDs, and GetQueryString folds them into the query before RunQuery runs it. ExportToExcel
 * calls GetQueryString again, so the sheet is built from the same query as the filtered list.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DataObjects.NET;

using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Reporting;
using System.Collections.Generic;
using Alrato.Ff.Core;
using Alrato.Ff.Localization;
using Alrato.Data;
using Infragistics.Documents.Excel;
using PerpetuumSoft.Reporting.DOM;
using Utils = Alrato.Data.Utils;

namespace Alrato.Ff.App.Logic.Journal
{
    /// <summary>
    ///     Steuert die Kontobuch-Ansicht
    /// </summary>
    public class AccountEntriesController : JournalController
    {
        /// <summary>
        /// Null means no status restriction; the constructor starts it at Open.
        /// </summary>
        private AccountEntryStatus? entryStatusFilter;
        /// <summary>
        /// Null means all kinds are queried through the IAccountEntry interface; a value swaps the
        /// queried type for the enum's name.
        /// </summary>
        private AccountEntryType? accountEntryType;

        public AccountEntriesController(IAccountEntriesView view)
            : base(view)
        {
            // The default range starts on 1 January of the year before the current one, so in year
            // Y it starts on 1 January of Y-1. The value goes to both the view and the inherited
            // from field.
            View.From = (this.from = new DateTime(DateTime.Today.AddYears(-1).Year, 1, 1));
            // A new controller lists only open entries until the user picks another status.
            this.entryStatusFilter = AccountEntryStatus.Open;
        }

        /// <summary>
        /// Hides the base View behind the typed interface; the cast relies on base.View being the
        /// IAccountEntriesView passed to the constructor.
        /// </summary>
        public new IAccountEntriesView View
        {
            get { return (IAccountEntriesView)base.View; }
        }

        public AccountEntryStatus? EntryStatusFilter
        {
            get { return this.entryStatusFilter; }
            // The setter reloads immediately, so assigning both filters one after the other runs
            // two loads.
            set { this.entryStatusFilter = value; this.LoadItems(); }
        }

        public AccountEntryType? AccountEntryType
        {
            get { return this.accountEntryType; }
            set { this.accountEntryType = value; this.LoadItems(); }
        }

        protected override string GetQueryString()
        {
            // Without a company profile the literal -1 is inserted, so the clause stays complete.
            // The customer clause is added only when a customer is set.
            string queryString = "Select IAccountEntry Where {CompanyProfile} = " + (this.Context.CompanyProfile != null ? this.Context.CompanyProfile.ID.ToString() : "-1") + (this.customer == null ? "" : " And {Customer} = " + this.customer.ID);
            if (this.accountEntryType.HasValue)
                queryString = queryString.Replace("Select IAccountEntry", "Select " + this.accountEntryType.Value);
            if (this.entryStatusFilter.HasValue)
            {

                switch (this.entryStatusFilter.Value)
                {
                    case AccountEntryStatus.Overdue:
                        queryString += " and ({AccountStatus} = " + (int)AccountEntryStatus.Open + " or {AccountStatus} = " + (int)AccountEntryStatus.Open + ")";
                        break;
                    case AccountEntryStatus.Closed:
                        queryString += " and {AccountStatus} = " + (int)AccountEntryStatus.Closed;
                        break;
                    default:
                        // Any other status, including Open, compares the stored AccountStatus with
                        // the enum's integer value.
                        queryString += " and {AccountStatus} = " + (int)this.entryStatusFilter.Value;
                        break;
                }
            }
            // filteredIDs is set by Filter. Null means no text search, while an empty array still
            // restricts the result.
            if (this.filteredIDs != null)
            {
                var s = string.Join(",", this.filteredIDs.Select(l => l.ToString()).ToArray());
                // An empty ID list would produce "ID in ()", so 0 is used instead, which keeps the
                // clause well formed when the search found nothing.
                if (string.IsNullOrEmpty(s))
                    s = "0";
                queryString += " AND ID in (" + s + ")";
            }
            // The date clause from the base class is appended last, after all other conditions.
            return queryString + this.GetDateFilter();
        }

        /// <summary>
        /// Empty text clears the search. Otherwise one query runs inside a transaction for each
        /// entry kind allowed by AccountEntryType, the IDs are united into filteredIDs, and the
        /// list query is run again.
        /// </summary>
        protected internal override void Filter(string text)
        {


            TrackerbirdHelper.FeatureTrack("AccountEntries", "Filter");
            if (string.IsNullOrEmpty(text))
                this.filteredIDs = null;
            else
            {
                // Lower-cases the text to match the Lower() calls in the queries, and doubles
                // single quotes so the text stays inside its quoted literal.
                text = text.ToLower().Replace("'", "''");

                DataObjects.NET.Session.TransactionalOperation action = null;
                    action =
                      () =>
                      {
                          IEnumerable<long> l = null;
                          // Doubled braces come out of string.Format as single braces for the
                          // query's field syntax, while {0} becomes the quoted pattern, e.g. text
                          // abc gives '%abc%'. Invoices match on any item description, the three
                          // messages, the customer name or the customer reference.
                          string queryString = "Select Invoice Where " +
                              " Exists{{Items[Lower({{Description}}) like {0}]}}" +
                              " OR Lower({{Message1}}) like {0} or Lower({{Message2}}) like {0} or Lower({{Message3}}) like {0} OR Lower({{Customer.Name}}) like {0}" +
                              " or Lower({{CustomerReference}}) like {0}";
                          queryString = string.Format(queryString, "'%" + text + "%'");
                          if (!this.accountEntryType.HasValue || this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.Invoice)
                          {
                              QueryResult result = this.Session.CreateQuery(queryString).Execute();
                              l = (result).GetIDs().AsEnumerable();
                          }

                          if (!this.accountEntryType.HasValue || this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.CreditNote)
                          {
                              // Credit notes reuse the invoice condition by renaming the queried
                              // type; Union drops IDs found by both queries.
                              queryString = queryString.Replace("Select Invoice", "Select CreditNote");
                              QueryResult result = this.Session.CreateQuery(queryString).Execute();
                              if (l == null)
                                  l = (result).GetIDs().AsEnumerable();
                              else
                                  l = l.Union((result).GetIDs());
                          }

                          if (!this.accountEntryType.HasValue || this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.Reminder)
                          {
                              // Reminders get the same condition as invoices, minus the item
                              // description test.
                              queryString = "Select Reminder Where " + 
                                  " Lower({{Message1}}) like {0} or Lower({{Message2}}) like {0} or Lower({{Message3}}) like {0} OR Lower({{Customer.Name}}) like {0}" +
                                  " or Lower({{CustomerReference}}) like {0}";
                              queryString = string.Format(queryString, "'%" + text + "%'");
                              QueryResult result = this.Session.CreateQuery(queryString).Execute();
                              if (l == null)
                                  l = result.GetIDs().AsEnumerable();
                              else
                                  l = l.Union(result.GetIDs());
                          }

                          if (!this.accountEntryType.HasValue || this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.Payment)
                          {
                              // Payments match on their note only. This query skips string.Format,
                              // so its field braces are written single.
                              queryString = "Select Payment Where Lower({Note}) like '%" + text + "%'";
                              QueryResult result = this.Session.CreateQuery(queryString).Execute();
                              if (l == null)
                                  l = result.GetIDs().AsEnumerable();
                              else
                                  l = l.Union(result.GetIDs());
                          }

                          // Payments, cash discounts and corrections are also searched by customer
                          // name, through SimpleAccountEntry or through the one chosen type when a
                          // type is set.
                          if (!this.accountEntryType.HasValue || this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.Payment ||
                              this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.CashDiscount ||
                              this.accountEntryType.Value == Alrato.Ff.Core.Entities.AccountEntryType.Correction)
                          {
                              queryString = "Select SimpleAccountEntry Where Lower({Customer.Name}) like '%" + text + "%'";
                              if (this.accountEntryType.HasValue)
                                  queryString = queryString.Replace("Select SimpleAccountEntry", "Select " + this.accountEntryType.Value);
                              QueryResult result = this.Session.CreateQuery(queryString).Execute();
                              if (l == null)
                                  l = result.GetIDs().AsEnumerable();
                              else
                                  l = l.Union(result.GetIDs());
                          }
                          // Only the first 1500 collected IDs are kept, which bounds the length of
                          // the ID list built in GetQueryString.
                          this.filteredIDs = l.Take(1500).ToArray();
                      };
                
                // The queries run through ExecTransactionally. The list reloads only afterwards,
                // once filteredIDs holds the new IDs.
                this.ExecTransactionally(action);
            }
            this.RunQuery();
        }


        /// <summary>
        /// The base class handles the key first. The keys below then start this controller's own
        /// actions, and other keys are left to the base.
        /// </summary>
        public override void OnToolClick(string key)
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", key);

            base.OnToolClick(key);

            switch (key)
            {
                case "CloseSelectedItems": this.CloseSelectedItems(); break;
                case "RegisterPayment": this.RegisterPayment(); break;
                case "CreateReminders": this.CreateReminders(); break;
                case "ReopenSelectedItem": this.ReopenSelectedEntry(); break;
            }
        }

        /// <summary>
        /// Only selected entries whose status is Closed go to AccountService; the others are
        /// skipped without notice.
        /// </summary>
        private void ReopenSelectedEntry()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "ReopenSelectedEntry");
            AccountService service = this.Session.GetService<AccountService>();
            foreach (IAccountEntry account in this.View.SelectedItems.Cast<IAccountEntry>())
            {
                if (account.AccountStatus == AccountEntryStatus.Closed)
                {
                    service.ReOpenAccountEntry(account);
                }
            }
        }

        /// <summary>
        /// Renders every item in the view, not just the selection. Orientation is Landscape only
        /// when the stored setting string equals Landscape's name; otherwise it is Portrait.
        /// </summary>
        protected override PerpetuumSoft.Reporting.DOM.Document RenderReport()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "RenderReport");
            var allItems = Utils.CastEnumerable<IAccountEntry>(this.View.AllItems);
            List<IAccountEntry> l = new List<IAccountEntry>(allItems);
            return this.Session.GetService<ReportingService>().RenderAccountReport(l, new ReportProperties() { Orientation = UserSettings.Default.AccountJournalOrientation == PageOrientation.Landscape.ToString() ? PageOrientation.Landscape : PageOrientation.Portrait });
        }

        /// <summary>
        /// Shows the reminder dialog modally for the selected entries. After it closes, the first
        /// created reminder is opened and a print preview is offered. Nothing more happens when no
        /// reminder was created.
        /// </summary>
        public void CreateReminders()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "CreateReminders");
            ICreateRemindersView view;
            var viewInWindow = this.ShellController.BootStrapper.CreateViewInWindow(out view);
            CreateRemindersController controller = view.Controller;
            controller.Prepare(Utils.CastEnumerable<IAccountEntry>(this.View.SelectedItems));
            viewInWindow.ShowDialog(this.View);
            List<Reminder> reminders = controller.CreatedReminders;
            if (reminders.Count >= 1)
            {
                this.ShellController.OpenVoucher(reminders[0]);
                ReportingService reporting = this.Session.GetService<ReportingService>();
                // The callback renders each created reminder for the target the preview passes in
                // and merges them into one document.
                this.ShellController.ShowPrintPreview(target => {
                    List<PerpetuumSoft.Reporting.DOM.Document> docs = new List<PerpetuumSoft.Reporting.DOM.Document>();
                    foreach (var reminder in reminders)
                    {
                        docs.Add(reporting.RenderDocument(reminder, target));
                    }
                    return ReportingUtils.MergeDocuments(docs);
                }, null);
            }
        }

        /// <summary>
        /// Opens the payment dialog prefilled with the customer of the first selected entry, or
        /// with the controller's customer when nothing is selected.
        /// </summary>
        public void RegisterPayment()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "RegisterPayment");
            var items = new List<IAccountEntry>(Utils.CastEnumerable<IAccountEntry>(this.View.SelectedItems));

            IRegisterPaymentView view;
            var viewInWindow = this.ShellController.BootStrapper.CreateViewInWindow(out view);
            Customer customer = items.Any() ? items[0].Customer : this.Customer;
            view.CustomerChooser.SetCustomer(customer);
            decimal amount = 0;
            // The proposed amount sums the outstanding amounts of that customer's entries only.
            // For example, two entries of 100 and 50 for it plus one of 30 for another customer
            // give 150.
            foreach (var item in items)
            {
                if (item.Customer == customer)
                    amount += item.OutstandingAmount;
            }
            view.Amount = amount;
            // The selection in the dialog's entry list is set in the Shown handler, after the
            // window appears. All selected items are passed, cast to Voucher, including those of
            // other customers.
            viewInWindow.Shown += (s, e) => { view.AccountEntries.View.SelectItems(items.ConvertAll(i => (Voucher)i)); };
            viewInWindow.ShowDialog(this.View);
        }

        /// <summary>
        /// Groups the selected entries by customer in cusomerTable and closes each group
        /// separately.
        /// </summary>
        public void CloseSelectedItems()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "CloseSelectedItems");
            var selectedItems = Utils.CastEnumerable<IAccountEntry>(this.View.SelectedItems);
            AccountService service = Session.GetService<AccountService>();
            var cusomerTable = new Dictionary<Customer, List<IAccountEntry>>(1);
            foreach (IAccountEntry entry in selectedItems)
            {
                if (!cusomerTable.ContainsKey(entry.Customer))
                    cusomerTable.Add(entry.Customer, new List<IAccountEntry>(1));
                cusomerTable[entry.Customer].Add(entry);
            }
            foreach (KeyValuePair<Customer, List<IAccountEntry>> customer in cusomerTable)
            {
                // A zero sum closes the group without a correction. Otherwise the dialog shows the
                // negated sum, e.g. 20 is shown as -20. Yes closes with a correction entry, No
                // closes partially, and Cancel leaves that customer's entries open while the loop
                // goes on to the next customer.
                decimal sum = service.SumOfAccountEntries(customer.Value, true);
                if (sum == 0)
                    service.CloseEntries(customer.Value, false);
                else
                {
                    DialogResult res = MessageBox.Show(this.View, string.Format(Strings.CreateCorrectionEntryOnClosingItems, -sum), Strings.CorrectionEntryQuestion + " (" + customer.Key + ")", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                        service.CloseEntries(customer.Value, true);
                    else if (res == DialogResult.No)
                        service.ClosePartialEntries(customer.Value);
                }

            }

        }

        public override void ExportToExcel()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "ExportToExcel");
            // The callback fills the sheet; the account journal tab caption, with its '&' removed,
            // is passed along with it.
            base.ExportToExcel((sheet, sheetIndex) =>
            {
                int rowIndex = 0;
                int columnIndex = 0;
                // Widths are in 1/256 of a character as Excel counts them, so 3840 is 15
                // characters and 8960 is 35.
                sheet.DefaultColumnWidth = 3840;
                var r = sheet.Rows[rowIndex];
                r.Cells[columnIndex++].Value = Strings.ExportJournalDate;
                r.Cells[columnIndex++].Value = Strings.ExportJournalDocumenType;
                r.Cells[columnIndex++].Value = Strings.ExportJournalDocumentNumber;
                r.Cells[columnIndex++].Value = Strings.ExportJournalDateDue;
                r.Cells[columnIndex++].Value = Strings.ExportJournalStatus;
                r.Cells[columnIndex++].Value = Strings.ExportJournalCustomerNumber;
                // The width is set before columnIndex advances, so the wider size applies to the
                // customer-name column and, below, to the closing-entries column.
                sheet.Columns[columnIndex].Width = 8960;
                r.Cells[columnIndex++].Value = Strings.ExportJournalCustomerName;
                r.Cells[columnIndex++].Value = Strings.ExportJournalReminder;
                sheet.Columns[columnIndex].Width = 8960;
                r.Cells[columnIndex++].Value = Strings.ExportJournalClosingEntries;
                r.Cells[columnIndex++].Value = Strings.ExportJournalGrossTotal;
                r.Cells[columnIndex++].Value = Strings.ExportJournalOutstandingAmount;
                r.Cells[columnIndex++].Value = Strings.ExportJournalSentTo;
                sheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;

                // Runs the list's query again with cascading prefetch instead of reading the grid,
                // so the rows follow the current filters.
                var data = this.Session.CreateQuery(this.GetQueryString()).Execute(MatchingPrefetchPathsBehavior.Cascade);

                foreach (IAccountEntry entry in data)
                {
                    columnIndex = 0;
                    // The pre-increment puts the first entry in row 1, below the header in row 0.
                    WorksheetRow row = sheet.Rows[++rowIndex];
                    row.Cells[columnIndex++].Value = entry.Date;
                    row.Cells[columnIndex++].Value = entry.VoucherType;
                    row.Cells[columnIndex++].Value = entry.Number;
                    // Only invoices and reminders get a due date, read by reflection from their
                    // DateDue property; other entries leave the cell empty.
                    row.Cells[columnIndex++].Value = (entry is Invoice || entry is Reminder ? entry.GetType().GetProperty("DateDue").GetValue(entry, null) : null);
                    var document = entry as Alrato.Ff.Core.Entities.Document;
                    // Status and sent-to columns are filled only for entries that are Documents;
                    // other entries get empty cells.
                    row.Cells[columnIndex++].Value = document != null ? Alrato.Data.Settings.GetEnumAlias(document.Status) : null;
                    Customer customer = entry.Customer;
                    row.Cells[columnIndex++].Value = customer != null ? (object)customer.Number : null;
                    row.Cells[columnIndex++].Value = customer != null ? customer.Name : null;
                    Reminder reminder = entry.LastReminder;
                    row.Cells[columnIndex++].Value = reminder != null ? reminder.Name : null;
                    row.Cells[columnIndex++].Value = entry.ClosingEntriesNames;
                    // The currency format is set before columnIndex advances, so the format and
                    // the value land on the same cell.
                    row.Cells[columnIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                    row.Cells[columnIndex++].Value = PreventNegative0(entry.AccountAmount);
                    row.Cells[columnIndex].CellFormat.FormatString = Strings.ExcelCurrencyFormat;
                    row.Cells[columnIndex++].Value = PreventNegative0(entry.OutstandingAmount);
                    row.Cells[columnIndex++].Value = ((null != document) ? document.SendProviderActionsNames : null);
                }
            }, Dialogs.TabAccountJournal.Replace("&", string.Empty));
        }

        /// <summary>
        /// Clears the selection in the view only; no entries are changed.
        /// </summary>
        public void ClearSelectedItems()
        {
            TrackerbirdHelper.FeatureTrack("AccountEntries", "ClearSelectedItems");
          this.View.ClearSelectedItems();
        }

        public void OverrideDefaultCellAppearance()
        {
            this.View.OverrideDefaultCellAppearance();
        }

    }
}
