/*
 * Shows account entries in a read-only grid whose rows come from the accountEntries data source,
 * with a filter panel for status, date range, document type and search text above it and a toolbar
 * of actions. Filter changes are passed to AccountEntriesController as property values or calls,
 * and the controller's query text reaches the data source through SetQueryString. Any selection
 * change, row activation or new query re-evaluates the toolbar's enabled buttons inside a session
 * transaction and then raises SelectedItemsChanged. After each reload, the entry data decides
 * which of the two send-provider columns is shown. The constructor localizes every caption and
 * installs custom footer sums and a status value list before the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DataObjects.NET;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using Alrato.Data;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic;
using Infragistics.Win.UltraWinGrid;
using Alrato.WinForms.Data;
using Infragistics.Win.UltraWinToolTip;
using Utils = Alrato.Data.Utils;

namespace Alrato.Ff.App.UI.Journal {
    public class AccountEntriesControl : ControlBase, IAccountEntriesView {
        /// <summary>
        /// Raised after the toolbar state is refreshed, on row activation, on selection change and
        /// after each SetQueryString.
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// The cast always succeeds because CreateController returns an AccountEntriesController.
        /// </summary>
        public new AccountEntriesController Controller { get { return (AccountEntriesController)base.Controller; } }

        protected override ControlControllerBase CreateController() {
            return new AccountEntriesController(this);
        }

        public AccountEntriesControl() {
            InitializeComponent();

            // Index 0 is the AccountAmount sum and index 1 is the OutstandingAmount sum, following
            // the order they are added in InitializeComponent. Both share one calculator over
            // accountEntries, and setting SummaryType to Custom makes the grid use it instead of
            // its built-in Sum.
            SummarySettingsCollection gridSummarySettings = grid.DisplayLayout.Bands[0].Summaries;
            GridSumCalculator calc = new GridSumCalculator(accountEntries);
            gridSummarySettings[0].CustomSummaryCalculator = calc;
            gridSummarySettings[1].CustomSummaryCalculator = calc;

            gridSummarySettings[0].SummaryType = SummaryType.Custom;
            gridSummarySettings[1].SummaryType = SummaryType.Custom;

            // AfterSelectChange is hooked only in OnLoad, while row activation refreshes the
            // toolbar from construction onward.
            grid.AfterRowActivate += this.Grid_OnAfterSelectChange;
            grid.FilterRow += grid_FilterRow;

            ColumnsCollection cc = grid.DisplayLayout.Bands[0].Columns;

            // Maps each AccountEntryStatus value to its alias, so the AccountStatus column shows
            // the alias text instead of the enum name.
            ValueList valuesAccountEntryStatus = grid.DisplayLayout.ValueLists.Add("AccountEntryStatus");
            //Fill the ValueList with all available AccountEntryStatus values using the Enum.GetValues method.
            AccountEntryStatus entryStatus;

            foreach (AccountEntryStatus enumValue in Enum.GetValues(typeof(AccountEntryStatus))) {
                entryStatus = enumValue;
                // Add will update the displayed text and data value
                valuesAccountEntryStatus.ValueListItems.Add(entryStatus, entryStatus.GetEnumAlias());
            }

            cc["AccountStatus"].ValueList = valuesAccountEntryStatus;

            statusDropDown.NoneSelectedText = "(" + Dialogs.ShowAll + ")";
            statusLabel.Text = Dialogs.AccountStatus + ":";
            
            journalDateFilterControl1.fromLabel.Text = Dialogs.FromDate + ":";
            journalDateFilterControl1.toLabel.Text = Dialogs.ToDate + ":";

            ddlAccountEntryType.NoneSelectedText = "(" + Dialogs.ShowAll + ")";
            lblAccountEntryType.Text = Dialogs.DocumentType + ":";

            searchLabel.Text = Dialogs.Search + ":";

            // Removes credit notes as an option if the 'Enable cancellation notes' is not enabled.
            if (!UserSettings.Default.EnableCancellationNotes) {
                // The drop-down items are keyed by the enum's integer value, so the removal key
                // must be cast to int.
                ddlAccountEntryType.Items.Remove((int)AccountEntryType.CancellationNote);
            }

            utm.Tools["Actions"].SharedProps.Caption = Dialogs.ToolbarActions;
            utm.Tools["PrintPreview"].SharedProps.Caption = Dialogs.ToolbarPrintPreview;
            utm.Tools["Print"].SharedProps.Caption = Dialogs.ToolbarPrint;
            utm.Tools["RegisterPayment"].SharedProps.Caption = Dialogs.ToolbarRegisterPayment;
            utm.Tools["CreateReminders"].SharedProps.Caption = Dialogs.ToolbarCreateReminder;
            utm.Tools["CloseSelectedItems"].SharedProps.Caption = Dialogs.ToolbarCloseSelectedItems;
            utm.Tools["ReopenSelectedItem"].SharedProps.Caption = Dialogs.ToolbarReopenSelectedItem;
            utm.Tools["PrintPreviewJournal"].SharedProps.Caption = Dialogs.ToolbarPrintPreviewJournal;
            utm.Tools["PrintJournal"].SharedProps.Caption = Dialogs.ToolbarPrintJournal;
            utm.Tools["ExportToExcel"].SharedProps.Caption = Dialogs.ToolbarExportToExcel;
            utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;

            grid.DisplayLayout.Bands[0].SummaryFooterCaption = Dialogs.GridSum;
            // These runtime captions replace the English captions set in InitializeComponent.
            cc["Customer.Name"].Header.Caption = Dialogs.GridCustomer;
            cc["Date"].Header.Caption = Dialogs.Date;
            cc["AccountAmount"].Header.Caption = Dialogs.Amount;
            cc["AccountStatus"].Header.Caption = Dialogs.AccountStatus;
            cc["Name"].Header.Caption = Dialogs.GridDocumentName;
            cc["LastReminder.Name"].Header.Caption = Dialogs.GridReminder;
            cc["DateDue"].Header.Caption = Dialogs.GridDateDue;
            cc["ClosingEntriesNames"].Header.Caption = Dialogs.GridBalancedBy;
            cc["OutstandingAmount"].Header.Caption = Dialogs.GridRestAmount;
            cc["SendProviderActionsNames"].Header.Caption = Dialogs.LastSendProvider;
            cc["SendProviderActionsImages"].Header.Caption = Dialogs.LastSendProvider;

            ultraToolTipManager1.GetUltraToolTip(txtSearch).ToolTipText = Dialogs.JournalAccountEntriesSearchTooltip;
            ultraToolTipManager1.GetUltraToolTip(searchLabel).ToolTipText = Dialogs.JournalAccountEntriesSearchTooltip;

            SetDateFormat(journalDateFilterControl1.dtFrom);
            SetDateFormat(journalDateFilterControl1.dtTo);
        }

        /// <summary>
        /// Braces are doubled before the text is stored, so "a{b}" becomes "a{{b}}". A manual call
        /// to the selection handler then refreshes the toolbar and notifies listeners, because the
        /// rows and the selection may have changed.
        /// </summary>
        public void SetQueryString(string query) {
            try {
                accountEntries.SelectCommand = query.Replace("{", "{{").Replace("}", "}}");
                Grid_OnAfterSelectChange(null, null);
            } catch (Exception ex) {
                // The exception type is matched by its full name rather than by a catch clause.
                // Only a Firebird error whose message has SQL error code -901 becomes a warning
                // box; every other exception is rethrown unchanged.
                if (ex.GetType().FullName == "FirebirdSql.Data.FirebirdClient.FbException" && ex.Message.Contains("SQL error code = -901")) {
                    MessageBox.Show(Strings.SearchLimitExceeded, Dialogs.TabAccountJournal, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else
                    throw;
            }
        }

        /// <summary>
        /// Only acts while the status filter is Overdue. A row stays only if it is an Invoice or
        /// Reminder whose DateDue is not later than now; every other entry type is filtered out.
        /// For example, an invoice due tomorrow is hidden and a reminder due yesterday is kept.
        /// </summary>
        private void grid_FilterRow(object sender, FilterRowEventArgs e) {
            if (statusDropDown.Value != AccountEntryStatus.Overdue || statusDropDown.Value == null)
                return;
            // status filter OverDue removed items that are not invoices with overdue
            DataObjects.NET.DataObject entry = accountEntries.DataObjects[e.Row.ListIndex];
            if (entry is Invoice) {
                var invoice = entry as Invoice;
                if (invoice.DateDue > DateTime.Now)
                    e.RowFilteredOut = true;
            } else if (entry is Reminder) {
                var reminder = entry as Reminder;
                if (reminder.DateDue > DateTime.Now)
                    e.RowFilteredOut = true;
            } else
                e.RowFilteredOut = true;
        }
        
        /// <summary>
        /// Customer mode hides the customer column. Every mode except All shows icons only with no
        /// spacing, while All shows icon and text with spacing 20.
        /// </summary>
        public void SetColumnsMode(JournalController.ColumnsMode mode) {
            ColumnsCollection cc = grid.DisplayLayout.Bands[0].Columns;
            bool isCustomer = mode == JournalController.ColumnsMode.Customer;
            cc["Customer.Name"].Hidden = isCustomer;

            utm.ToolbarSettings.ToolDisplayStyle = mode != JournalController.ColumnsMode.All ? 
                ToolDisplayStyle.ImageOnlyAlways : 
                ToolDisplayStyle.ImageAndTextOnRight;
            
            utm.ToolbarSettings.ToolSpacing = mode != JournalController.ColumnsMode.All ? 0 : 20;
        }

        protected override void OnLoad(EventArgs e) {
            UpdateToolbarButtons();
            grid.AfterSelectChange += this.Grid_OnAfterSelectChange;

            // The status is set before the handler is attached, so this initial Open value is not
            // pushed to the controller through statusDropDown_ValueChanged.
            this.statusDropDown.Value = AccountEntryStatus.Open;
            this.statusDropDown.ValueChanged += statusDropDown_ValueChanged;

            base.OnLoad(e);
        }


        /// <summary>
        /// The setter shows or hides the filter panel together with the toolbar, but the getter
        /// reads only the toolbar.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowToolbar {
            get { return utm.Toolbars["Journal"].Visible; }
            set {
                pnlFilter.Visible = utm.Toolbars["Journal"].Visible = value;
            }
        }
        /// <summary>
        /// Does nothing while the toolbar is hidden. Otherwise it runs the checks inside a session
        /// transaction, because they read entity properties such as AllowDelete.
        /// </summary>
        private void UpdateToolbarButtons() {
            if (!ShowToolbar)
                return;

            Controller.Session.ExecTransactionally(
                TransactionMode.TransactionRequired,
                TransactionalOperation);
        }

        /// <summary>
        /// Six tools are enabled only when at least one row is selected. Delete also needs
        /// AllowDelete on every selected voucher: with three rows selected and one that disallows
        /// deletion, Delete is disabled.
        /// </summary>
        private void TransactionalOperation() {
            QueryResult selectedItems = grid.SelectedObjects;
            bool isValid = selectedItems.Count > 0;

            utm.Tools["CreateReminders"].SharedProps.Enabled = isValid;
            utm.Tools["CloseSelectedItems"].SharedProps.Enabled = isValid;
            utm.Tools["ReopenSelectedItem"].SharedProps.Enabled = isValid;
            utm.Tools["PrintJournal"].SharedProps.Enabled = isValid;
            utm.Tools["PrintPreviewJournal"].SharedProps.Enabled = isValid;
            utm.Tools["ExportToExcel"].SharedProps.Enabled = isValid;

            foreach (Voucher entry in selectedItems)
                isValid = isValid & entry.AllowDelete;

            utm.Tools["Delete"].SharedProps.Enabled = isValid;

            // The send-provider tools are refreshed before the loop below looks them up by key.
            // isValid is reused here and overwritten for each provider.
            this.UpdateSendProviders();

            foreach (SendProvider sp in Controller.Context.CompanyProfile.SendProviders) {
                isValid = Controller.IsSendProviderEnabledInJournal(sp, selectedItems, Controller.EntryStatusFilter);

                try {
                    utm.Tools["SendProvider_" + sp.Key].SharedProps.Enabled = isValid;
                } catch (ArgumentException ex) { BootStrapper.LogError(ex, true); }
            }
        }

        /// <summary>
        /// Besides creating the tool, adds it to the parent collection and to the first toolbar, so
        /// it is both registered and shown.
        /// </summary>
        protected override Infragistics.Win.UltraWinToolbars.ButtonTool AddTool(ToolsCollectionBase parent, string key, string caption, System.Drawing.Image image) {
            ButtonTool t = base.AddTool(parent, key, caption, image);
            parent.Add(t);
            utm.Toolbars[0].NonInheritedTools.AddRange(new ButtonTool[] { t });
            return t;
        }

        private void Grid_OnAfterSelectChange(object sender, EventArgs e) {
            this.UpdateToolbarButtons();
            if (SelectedItemsChanged != null)
                SelectedItemsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns a new list on each call, so changing it does not affect the grid selection.
        /// </summary>
        public List<Voucher> SelectedItems { get { return new List<Voucher>(Utils.CastEnumerable<Voucher>(grid.SelectedObjects)); } }
        public List<Voucher> AllItems { get { return grid.GetAllObjects<Voucher>(); } }

        public void SelectItems(IList<Voucher> items) {
            DocumentsJournalControl.SelectItems(grid, items);
        }

        private void grid_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e) {
            Controller.OnDoubleClick((Voucher)grid.SelectedObject);
        }

        private void utm_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e) {
            Controller.OnToolClick(e.Tool.Key);
        }

        private void statusDropDown_ValueChanged(object sender, EventArgs e) {
            Controller.EntryStatusFilter = statusDropDown.Value;
        }

        /// <summary>
        /// When called off the UI thread, it re-invokes itself there with BeginInvoke and returns
        /// before the update runs. It skips the update when there is no company profile.
        /// </summary>
        public void UpdateSendProviders() {
            if (this.InvokeRequired) {
                 UpdateSendProvidersCallback callback = this.UpdateSendProviders;
                 BeginInvoke(callback);
            } else {
                if (Controller.Context.CompanyProfile != null)
                    this.UpdateSendProviders(Controller.Context.CompanyProfile.SendProviders, utm.Tools);
            }
        }

        delegate void UpdateSendProvidersCallback();

        /// <summary>
        /// Returns null while the picker has no value. Otherwise it returns the picker's DateTime.
        /// </summary>
        public DateTime? From {
            get { return journalDateFilterControl1.dtFrom.Value != null ? (DateTime?)journalDateFilterControl1.dtFrom.DateTime : null; }
            set { journalDateFilterControl1.dtFrom.Value = value; }
        }

        public DateTime? To {
            get { return journalDateFilterControl1.dtTo.Value != null ? (DateTime?)journalDateFilterControl1.dtTo.DateTime : null; }
            set { journalDateFilterControl1.dtTo.Value = value; }
        }

        private void dtFrom_ValueChanged(object sender, EventArgs e) {
            // Date change events can fire before the controller exists, so forwarding waits until
            // IsControllerInitialized is true.
            if (IsControllerInitialized)
                Controller.From = From;
        }

        private void dtTo_ValueChanged(object sender, EventArgs e) {
            if (IsControllerInitialized)
                Controller.To = To;
        }

        /// <summary>
        /// At most one send-provider column is visible, and both are hidden when no loaded entry
        /// has send-provider actions. The image column is used when every provider has an icon, or
        /// when there is no profile; All is also true for an empty provider list. With actions
        /// present and one of two providers lacking an icon, only the names column shows.
        /// </summary>
        private void accountEntries_AfterReload(object sender, EventArgs e) {
            bool existsAtLeastOneWithActions = Controller.ExistsAtLeastOneDocumentWithSendProviderActions(accountEntries.DataObjects);
            bool areAllSendProvidersWithIcon = Controller.Context.CompanyProfile == null || Controller.Context.CompanyProfile.SendProviders.All((sp) => sp.Icon != null);

            grid.DisplayLayout.Bands[0].Columns["SendProviderActionsNames"].Hidden = (!existsAtLeastOneWithActions) || areAllSendProvidersWithIcon;
            grid.DisplayLayout.Bands[0].Columns["SendProviderActionsImages"].Hidden = (!existsAtLeastOneWithActions) || !areAllSendProvidersWithIcon;
        }

        private void txtSearch_ValueChanged(object sender, EventArgs e) {
            Controller.OnSearchChanged(txtSearch.Text, true);
        }

        private void ddlAccountEntryType_ValueChanged(object sender, EventArgs e) {
            Controller.AccountEntryType = ddlAccountEntryType.Value;
        }

        /// <summary>
        /// Clears the active row and cell as well as the selection, so no row stays highlighted.
        /// </summary>
        public void ClearSelectedItems() {
            if (grid.ActiveRow != null)
                grid.ActiveRow = null;
            if (grid.ActiveCell != null)
                grid.ActiveCell = null;
            grid.Selected.Rows.Clear();
            grid.Selected.Cells.Clear();
        }

        /// <summary>
        /// Resets the active-row and active-cell appearances before clearing the selection.
        /// </summary>
        public void OverrideDefaultCellAppearance() {
            grid.DisplayLayout.Override.ActiveCellAppearance.Reset();
            grid.DisplayLayout.Override.ActiveRowAppearance.Reset();
            ClearSelectedItems();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Column Tags and WinfraBand field names are entity property paths, and DateDue carries a
        /// type prefix in both places. The grid's band key and the data band key are both
        /// "IAccountEntry", which ties the grid columns to the data columns.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("IAccountEntry", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Customer.Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountAmount");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountStatus");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastReminder.Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DateDue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ClosingEntriesNames");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OutstandingAmount");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SendProviderActionsNames");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SendProviderActionsImages");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "AccountAmount", 3, true, "IAccountEntry", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "OutstandingAmount", 9, true, "IAccountEntry", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Customer.Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Date");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AccountAmount");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AccountStatus");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("LastReminder.Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DateDue");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ClosingEntriesNames");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("OutstandingAmount");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SendProviderActionsNames");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SendProviderActionsImages");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Journal");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Actions");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewJournal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintJournal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CloseSelectedItems");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RegisterPayment");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateReminders");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewJournal");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintJournal");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Actions");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RegisterPayment");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CreateReminders");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CloseSelectedItems");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReopenSelectedItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReopenSelectedItem");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            this.grid = new DataGrid();
            this.accountEntries = new Alrato.WinForms.Data.WinfraDataSource();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._JournalItemsControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JournalItemsControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JournalItemsControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.statusDropDown = new AccountEntryStatusDropDown();
            this.pnlFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.statusLabel = new Infragistics.Win.Misc.UltraLabel();
            this.journalDateFilterControl1 = new JournalDateFilterControl();
            this.tlpTypeFilter = new TableLayoutPanel();
            this.ddlAccountEntryType = new AccountEntryTypeDropDown();
            this.lblAccountEntryType = new Infragistics.Win.Misc.UltraLabel();
            this.tlpSearchFilter = new TableLayoutPanel();
            this.searchLabel = new Infragistics.Win.Misc.UltraLabel();
            this.txtSearch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDropDown)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.tlpTypeFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAccountEntryType)).BeginInit();
            this.tlpSearchFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.bm.SetBindingExpression(this.grid, null);
            this.grid.DataSource = this.accountEntries;
            this.grid.DefaultCell = null;
            this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 30;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = "Customer";
            ultraGridColumn2.Header.VisiblePosition = 5;
            ultraGridColumn2.Width = 87;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 1;
            ultraGridColumn3.Width = 65;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance1.TextHAlignAsString = "Right";
            ultraGridColumn4.CellAppearance = appearance1;
            ultraGridColumn4.Format = "n";
            appearance2.TextHAlignAsString = "Right";
            ultraGridColumn4.Header.Appearance = appearance2;
            ultraGridColumn4.Header.Caption = "Amount";
            ultraGridColumn4.Header.VisiblePosition = 8;
            ultraGridColumn4.Width = 49;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.Caption = "Status";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 46;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.Caption = "Document";
            ultraGridColumn6.Header.VisiblePosition = 2;
            ultraGridColumn6.Width = 153;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.Caption = "Reminder";
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Width = 53;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn8.Header.Caption = "Due";
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Width = 44;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn9.Header.Caption = "Balanced by";
            ultraGridColumn9.Header.VisiblePosition = 7;
            ultraGridColumn9.Width = 52;
            appearance3.TextHAlignAsString = "Right";
            ultraGridColumn10.CellAppearance = appearance3;
            ultraGridColumn10.Format = "n";
            appearance4.TextHAlignAsString = "Right";
            ultraGridColumn10.Header.Appearance = appearance4;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.Width = 45;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.Width = 102;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn12.CellAppearance = appearance5;
            ultraGridColumn12.Header.VisiblePosition = 11;
            ultraGridColumn12.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
            ultraGridColumn12.Width = 122;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            appearance6.TextHAlignAsString = "Right";
            summarySettings1.Appearance = appearance6;
            summarySettings1.DisplayFormat = "{0:n}";
            summarySettings1.GroupBySummaryValueAppearance = appearance7;
            appearance8.TextHAlignAsString = "Right";
            summarySettings2.Appearance = appearance8;
            summarySettings2.DisplayFormat = "{0:n}";
            summarySettings2.GroupBySummaryValueAppearance = appearance9;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1,
            summarySettings2});
            ultraGridBand1.SummaryFooterCaption = "Sum";
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.GroupByBox.Hidden = true;
            this.grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            appearance10.TextHAlignAsString = "Left";
            this.grid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EnableDirtyDetection = false;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new System.Drawing.Point(0, 89);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(820, 424);
            this.grid.TabIndex = 6;
            this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnUpdate;
            this.grid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grid_DoubleClickRow);
            // 
            // accountEntries
            // 
            this.accountEntries.AllowAdd = false;
            this.accountEntries.AllowDelete = false;
            ultraDataColumn1.DataType = typeof(long);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn1.Tag = "ID";
            ultraDataColumn2.Tag = "Customer.Name";
            ultraDataColumn3.DataType = typeof(System.DateTime);
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn3.Tag = "Date";
            ultraDataColumn4.DataType = typeof(decimal);
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.Tag = "AccountAmount";
            ultraDataColumn5.DataType = typeof(Alrato.Ff.Core.Entities.AccountEntryStatus);
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn5.Tag = "AccountStatus";
            ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn6.Tag = "Name";
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn7.Tag = "LastReminder.Name";
            ultraDataColumn8.DataType = typeof(System.DateTime);
            ultraDataColumn8.Tag = "System.DateTime:DateDue";
            ultraDataColumn9.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn9.Tag = "ClosingEntriesNames";
            ultraDataColumn10.DataType = typeof(decimal);
            ultraDataColumn10.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn10.Tag = "OutstandingAmount";
            ultraDataColumn11.DataType = typeof(object);
            ultraDataColumn11.Tag = "SendProviderActionsNames";
            ultraDataColumn12.DataType = typeof(object);
            ultraDataColumn12.Tag = "SendProviderActionsImages";
            this.accountEntries.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10,
            ultraDataColumn11,
            ultraDataColumn12});
            this.accountEntries.Band.Key = "IAccountEntry";
            this.accountEntries.Grid = this.grid;
            this.accountEntries.ReadOnly = true;
            this.accountEntries.SelectCommand = null;
            this.accountEntries.WinfraBand.DataSource = this.accountEntries;
            this.accountEntries.WinfraBand.Fields.Add("ID");
            this.accountEntries.WinfraBand.Fields.Add("Date");
            this.accountEntries.WinfraBand.Fields.Add("System.DateTime:DateDue");
            this.accountEntries.WinfraBand.Fields.Add("Customer.Name");
            this.accountEntries.WinfraBand.Fields.Add("Name");
            this.accountEntries.WinfraBand.Fields.Add("LastReminder.Name");
            this.accountEntries.WinfraBand.Fields.Add("ClosingEntriesNames");
            this.accountEntries.WinfraBand.Fields.Add("AccountStatus");
            this.accountEntries.WinfraBand.Fields.Add("AccountAmount");
            this.accountEntries.WinfraBand.Fields.Add("OutstandingAmount");
            this.accountEntries.WinfraBand.Fields.Add("SendProviderActionsNames");
            this.accountEntries.WinfraBand.Fields.Add("SendProviderActionsImages");
            this.accountEntries.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.IAccountEntry);
            this.accountEntries.WinfraBand.ParentField = null;
            this.accountEntries.WinfraBand.UltraDataBand = this.accountEntries.Band;
            this.accountEntries.AfterReload += new System.EventHandler(this.accountEntries_AfterReload);
            // 
            // utm
            // 
            this.utm.DesignerFlags = 1;
            this.utm.DockWithinContainer = this;
            this.utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.utm.LockToolbars = true;
            this.utm.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utm.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            ultraToolbar1.Text = "Journal";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndTextOnRight;
            this.utm.ToolbarSettings.ToolSpacing = 5;
            appearance11.Image = global::Alrato.Ff.App.Properties.Resources.collection_accounting_ok_24;
            buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            buttonTool7.SharedPropsInternal.Caption = "Close selected items";
            appearance12.Image = global::Alrato.Ff.App.Properties.Resources.payment_add_24;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            buttonTool8.SharedPropsInternal.Caption = "Register Payment";
            appearance13.Image = global::Alrato.Ff.App.Properties.Resources.collection_accounting_add_24;
            buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            buttonTool9.SharedPropsInternal.Caption = "Create Reminders";
            appearance14.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_24;
            buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            buttonTool10.SharedPropsInternal.Caption = "Delete";
            appearance15.Image = global::Alrato.Ff.App.Properties.Resources.file_zoom_24;
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            buttonTool11.SharedPropsInternal.Caption = "Print Preview Journal";
            appearance16.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            buttonTool12.SharedPropsInternal.Caption = "Print Journal";
            appearance17.Image = global::Alrato.Ff.App.Properties.Resources.collection_accounting_24;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            popupMenuTool2.SharedPropsInternal.Caption = "&Actions";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16});
            appearance18.Image = global::Alrato.Ff.App.Properties.Resources.collection_accounting_delete_24;
            buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool17.SharedPropsInternal.Caption = "Reopen selected item";
            appearance19.Image = global::Alrato.Ff.App.Properties.Resources.Excel_32;
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            buttonTool18.SharedPropsInternal.Caption = "Export to Excel";
            appearance20.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            buttonTool19.SharedPropsInternal.Caption = "Print";
            appearance21.Image = global::Alrato.Ff.App.Properties.Resources.invoice_zoom_24;
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            buttonTool20.SharedPropsInternal.Caption = "Print Preview";
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            popupMenuTool2,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _JournalItemsControl_Toolbars_Dock_Area_Left
            // 
            this._JournalItemsControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JournalItemsControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._JournalItemsControl_Toolbars_Dock_Area_Left, null);
            this._JournalItemsControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._JournalItemsControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JournalItemsControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 35);
            this._JournalItemsControl_Toolbars_Dock_Area_Left.Name = "_JournalItemsControl_Toolbars_Dock_Area_Left";
            this._JournalItemsControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 478);
            this._JournalItemsControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _JournalItemsControl_Toolbars_Dock_Area_Right
            // 
            this._JournalItemsControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JournalItemsControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._JournalItemsControl_Toolbars_Dock_Area_Right, null);
            this._JournalItemsControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._JournalItemsControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JournalItemsControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(820, 35);
            this._JournalItemsControl_Toolbars_Dock_Area_Right.Name = "_JournalItemsControl_Toolbars_Dock_Area_Right";
            this._JournalItemsControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 478);
            this._JournalItemsControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
            // 
            // _JournalItemsControl_Toolbars_Dock_Area_Top
            // 
            this._JournalItemsControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JournalItemsControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._JournalItemsControl_Toolbars_Dock_Area_Top, null);
            this._JournalItemsControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._JournalItemsControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JournalItemsControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._JournalItemsControl_Toolbars_Dock_Area_Top.Name = "_JournalItemsControl_Toolbars_Dock_Area_Top";
            this._JournalItemsControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(820, 35);
            this._JournalItemsControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
            // 
            // _JournalItemsControl_Toolbars_Dock_Area_Bottom
            // 
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._JournalItemsControl_Toolbars_Dock_Area_Bottom, null);
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 513);
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.Name = "_JournalItemsControl_Toolbars_Dock_Area_Bottom";
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(820, 0);
            this._JournalItemsControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
            // 
            // statusDropDown
            // 
            this.bm.SetBindingExpression(this.statusDropDown, null);
            this.statusDropDown.DataEnabled = true;
            this.statusDropDown.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.statusDropDown.Location = new System.Drawing.Point(48, 3);
            this.statusDropDown.Name = "statusDropDown";
            this.statusDropDown.NoneSelectedText = "(Show all)";
            this.statusDropDown.Size = new System.Drawing.Size(144, 21);
            this.statusDropDown.TabIndex = 0;
            this.statusDropDown.Text = "Open";
            // 
            // pnlFilter
            // 
            this.pnlFilter.AutoSize = true;
            this.bm.SetBindingExpression(this.pnlFilter, null);
            this.pnlFilter.Controls.Add(this.statusLabel);
            this.pnlFilter.Controls.Add(this.statusDropDown);
            this.pnlFilter.Controls.Add(this.journalDateFilterControl1);
            this.pnlFilter.Controls.Add(this.tlpTypeFilter);
            this.pnlFilter.Controls.Add(this.tlpSearchFilter);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Location = new System.Drawing.Point(0, 35);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(820, 54);
            this.pnlFilter.TabIndex = 19;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.statusLabel, null);
            this.statusLabel.Location = new System.Drawing.Point(3, 3);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(39, 14);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "Status:";
            // 
            // journalDateFilterControl1
            // 
            this.journalDateFilterControl1.AutoSize = true;
            this.bm.SetBindingExpression(this.journalDateFilterControl1, null);
            this.journalDateFilterControl1.Location = new System.Drawing.Point(198, 3);
            this.journalDateFilterControl1.Name = "journalDateFilterControl1";
            this.journalDateFilterControl1.Size = new System.Drawing.Size(305, 21);
            this.journalDateFilterControl1.TabIndex = 7;
            this.journalDateFilterControl1.FromDateChanged += new System.EventHandler(this.dtFrom_ValueChanged);
            this.journalDateFilterControl1.ToDateChanged += new System.EventHandler(this.dtTo_ValueChanged);
            // 
            // tlpTypeFilter
            // 
            this.tlpTypeFilter.AutoSize = true;
            this.bm.SetBindingExpression(this.tlpTypeFilter, null);
            this.tlpTypeFilter.ColumnCount = 2;
            this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTypeFilter.Controls.Add(this.ddlAccountEntryType, 1, 0);
            this.tlpTypeFilter.Controls.Add(this.lblAccountEntryType, 0, 0);
            this.tlpTypeFilter.Location = new System.Drawing.Point(509, 0);
            this.tlpTypeFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpTypeFilter.Name = "tlpTypeFilter";
            this.tlpTypeFilter.RowCount = 1;
            this.tlpTypeFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTypeFilter.Size = new System.Drawing.Size(189, 27);
            this.tlpTypeFilter.TabIndex = 9;
            // 
            // ddlAccountEntryType
            // 
            this.bm.SetBindingExpression(this.ddlAccountEntryType, null);
            this.ddlAccountEntryType.DataEnabled = true;
            this.ddlAccountEntryType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ddlAccountEntryType.Location = new System.Drawing.Point(42, 3);
            this.ddlAccountEntryType.Name = "ddlAccountEntryType";
            this.ddlAccountEntryType.NoneSelectedText = null;
            this.ddlAccountEntryType.Size = new System.Drawing.Size(144, 21);
            this.ddlAccountEntryType.TabIndex = 11;
            this.ddlAccountEntryType.ValueChanged += new System.EventHandler(this.ddlAccountEntryType_ValueChanged);
            // 
            // lblAccountEntryType
            // 
            this.lblAccountEntryType.AutoSize = true;
            this.bm.SetBindingExpression(this.lblAccountEntryType, null);
            this.lblAccountEntryType.Location = new System.Drawing.Point(3, 3);
            this.lblAccountEntryType.Name = "lblAccountEntryType";
            this.lblAccountEntryType.Size = new System.Drawing.Size(33, 14);
            this.lblAccountEntryType.TabIndex = 3;
            this.lblAccountEntryType.Text = "Type:";
            // 
            // tlpSearchFilter
            // 
            this.tlpSearchFilter.AutoSize = true;
            this.bm.SetBindingExpression(this.tlpSearchFilter, null);
            this.tlpSearchFilter.ColumnCount = 2;
            this.tlpSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearchFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearchFilter.Controls.Add(this.searchLabel, 0, 0);
            this.tlpSearchFilter.Controls.Add(this.txtSearch, 1, 0);
            this.tlpSearchFilter.Location = new System.Drawing.Point(3, 27);
            this.tlpSearchFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpSearchFilter.Name = "tlpSearchFilter";
            this.tlpSearchFilter.RowCount = 1;
            this.tlpSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearchFilter.Size = new System.Drawing.Size(164, 27);
            this.tlpSearchFilter.TabIndex = 8;
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.bm.SetBindingExpression(this.searchLabel, null);
            this.searchLabel.Location = new System.Drawing.Point(3, 3);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(43, 14);
            this.searchLabel.TabIndex = 5;
            this.searchLabel.Text = "Search:";
            // 
            // txtSearch
            // 
            this.bm.SetBindingExpression(this.txtSearch, null);
            this.txtSearch.Location = new System.Drawing.Point(52, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(109, 21);
            this.txtSearch.TabIndex = 4;
            this.txtSearch.ValueChanged += new System.EventHandler(this.txtSearch_ValueChanged);
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // AccountEntriesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.bm.SetBindingExpression(this, null);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this._JournalItemsControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._JournalItemsControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._JournalItemsControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._JournalItemsControl_Toolbars_Dock_Area_Top);
            this.Name = "AccountEntriesControl";
            this.Size = new System.Drawing.Size(820, 513);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusDropDown)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.tlpTypeFilter.ResumeLayout(false);
            this.tlpTypeFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlAccountEntryType)).EndInit();
            this.tlpSearchFilter.ResumeLayout(false);
            this.tlpSearchFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DataGrid grid;
        /// <summary>
        /// Read-only source that loads IAccountEntry objects. It is fed by SetQueryString and backs
        /// the grid, the footer sums and the overdue filter.
        /// </summary>
        private Alrato.WinForms.Data.WinfraDataSource accountEntries;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _JournalItemsControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _JournalItemsControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _JournalItemsControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _JournalItemsControl_Toolbars_Dock_Area_Bottom;
        private AccountEntryStatusDropDown statusDropDown;
        private System.Windows.Forms.FlowLayoutPanel pnlFilter;
        private Infragistics.Win.Misc.UltraLabel statusLabel;
        private JournalDateFilterControl journalDateFilterControl1;
        private TableLayoutPanel tlpSearchFilter;
        private Infragistics.Win.Misc.UltraLabel searchLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSearch;
        private TableLayoutPanel tlpTypeFilter;
        private AccountEntryTypeDropDown ddlAccountEntryType;
        private Infragistics.Win.Misc.UltraLabel lblAccountEntryType;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
    }
}
