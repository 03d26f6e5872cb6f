/*
 * Shows a grid of turnover documents with a status dropdown, date range and search box above it,
 * plus a toolbar of print, delete, export and send actions. The control is the view half of a pair
 * with TurnoverJournalController: filter edits and tool clicks go to the controller, and the
 * controller pushes SQL back through SetQueryString into the documents data source. When the data
 * source reloads, column visibility is recomputed from the loaded objects. Each selection change
 * re-evaluates which toolbar buttons are enabled inside a session transaction and then raises
 * SelectedItemsChanged. The constructor localizes every caption and installs a custom summary
 * calculator, so it must follow InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Data;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Alrato.WinForms;
using Alrato.WinForms.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Alrato.Ff.App.Logic;
using Utils = Alrato.Data.Utils;

namespace Alrato.Ff.App.UI.Journal {
    public partial class TurnoverJournalControl : ControlBase, ITurnoverJournalView {
        /// <summary>
        /// Backing delegate for SelectedItemsChanged. It is invoked only from
        /// Grid_OnAfterSelectChange, after the toolbar has been refreshed.
        /// </summary>
        private EventHandler selectedItemsChanged;

        #region Loading

        /// <summary>
        /// InitializeComponent must run first, because every grid, tool and label touched below is
        /// created there.
        /// </summary>
        public TurnoverJournalControl() {
            InitializeComponent();

            //Workaround because the Activated event only fires the first time:
            grid.AfterRowActivate += Grid_OnAfterSelectChange;


            // i must equal the number of summaries added to band 0 in the designer (net, VAT,
            // gross and rounding). Each one is switched from a plain Sum to a Custom summary that
            // shares one calculator built over the documents source.
            const int i = 4;
            SummarySettingsCollection summaries = grid.DisplayLayout.Bands[0].Summaries;
            GridSumCalculator c = new GridSumCalculator(documents);
            for (int j = 0; j < i; j++) {
                summaries[j].CustomSummaryCalculator = c;
                summaries[j].SummaryType = SummaryType.Custom;
            }

            // Clears the designer's initial "Draft" value, so that no status is preselected and
            // the dropdown shows its NoneSelectedText.
            statusDropDown.Value = null;

            //Init choices
            ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;

            // Maps each DocumentStatus value to its alias, so the Status column displays localized
            // names instead of raw enum names.
            Infragistics.Win.ValueList statusList = grid.DisplayLayout.ValueLists.Add("DocumentStatus");
            foreach (DocumentStatus status in (DocumentStatus[]) Enum.GetValues(typeof (DocumentStatus)))
                statusList.ValueListItems.Add(status, Alrato.Data.Settings.GetEnumAlias(status));
            columns["Status"].ValueList = statusList;
            statusDropDown.NoneSelectedText = "(" + Dialogs.ShowAll + ")";

            //language
            statusLabel.Text = Dialogs.AccountStatus + ":";
            journalDateFilterControl1.fromLabel.Text = Dialogs.FromDate + ":";
            journalDateFilterControl1.toLabel.Text = Dialogs.ToDate + ":";
            searchLabel.Text = Dialogs.Search + ":";
            utm.Tools["Actions"].SharedProps.Caption = Dialogs.ToolbarActions;
            utm.Tools["PrintPreview"].SharedProps.Caption = Dialogs.ToolbarPrintPreview;
            utm.Tools["Print"].SharedProps.Caption = Dialogs.ToolbarPrint;
            utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
            utm.Tools["PrintPreviewJournal"].SharedProps.Caption = Dialogs.ToolbarPrintPreviewJournal;
            utm.Tools["PrintJournal"].SharedProps.Caption = Dialogs.ToolbarPrintJournal;
            utm.Tools["ExportToExcel"].SharedProps.Caption = Dialogs.ToolbarExportToExcel;
            utm.Tools["MultiSend"].SharedProps.Caption = Dialogs.ToolbarMultiSend;
            utm.Tools["SalesAccountReport"].SharedProps.Caption = Dialogs.ToolbarSalesAccountReport;

            // The SalesAccountReport tool starts hidden in the designer. It becomes visible once
            // any VAT code reference of the company's country has a non-blank SalesAccount. The
            // inner break exits only the reference loop, so the Visible check below is what stops
            // the outer loop.
            foreach (VatCode vatCode in Controller.Context.CompanyProfile.Country.VatCodes) {
                foreach (VatCodeReference vatCodeReference in vatCode.References) {
                    if (!string.IsNullOrWhiteSpace(vatCodeReference.SalesAccount)) {
                        utm.Tools["SalesAccountReport"].SharedPropsInternal.Visible = true;
                        break;
                    }
                }
                if (utm.Tools["SalesAccountReport"].SharedPropsInternal.Visible) {
                    break;
                }
            }

            grid.DisplayLayout.Bands[0].SummaryFooterCaption = Dialogs.GridSum;
            columns["Customer.Name"].Header.Caption = Dialogs.GridCustomer;
            columns["Date"].Header.Caption = Dialogs.Date;
            columns["Status"].Header.Caption = Dialogs.DocumentStatus;
            columns["Name"].Header.Caption = Dialogs.GridDocumentName;
            columns["TurnoverNet"].Header.Caption = Dialogs.GridNetTotal;
            columns["TurnoverVat"].Header.Caption = GetTaxName();
            columns["TurnoverGross"].Header.Caption = Dialogs.GridGrossTotal;
            columns["SendProviderActionsNames"].Header.Caption = Dialogs.LastSendProvider;
            columns["SendProviderActionsImages"].Header.Caption = Dialogs.LastSendProvider;
            columns["TurnoverRoundingAmount"].Header.Caption = Dialogs.GridRoundingAmount;

            //apply customized date format
            SetDateFormat(journalDateFilterControl1.dtFrom);
            SetDateFormat(journalDateFilterControl1.dtTo);
        }

        #endregion

        #region IJournalView Members

        /// <summary>
        /// Called by the base class to create the controller. The typed Controller property below
        /// casts whatever this returns.
        /// </summary>
        protected override ControlControllerBase CreateController() {
            return new TurnoverJournalController(this);
        }

        /// <summary>
        /// Hides the base property with a typed one. The cast holds only because CreateController
        /// always returns a TurnoverJournalController.
        /// </summary>
        new public TurnoverJournalController Controller {
            get { return (TurnoverJournalController) base.Controller; }
        }

        /// <summary>
        /// Satisfies the journal view interface by returning the same typed controller.
        /// </summary>
        DocumentsJournalController IDocumentsJournalView.Controller {
            get { return Controller; }
        }


        /// <summary>
        /// Load a query for the grid
        /// </summary>
        public void SetQueryString(string query) {
            // Braces are doubled before the query is assigned; for example "a{b" becomes "a{{b".
            // After the query loads, the shared selection handler runs, which also raises
            // SelectedItemsChanged.
            try {
                //When only one '{' is present in the search result, an exception is thrown
                //Because the grid also uses '{}' as a parameterized value, escaping { and } are doubled ({{...}}) 
                //See http://stackoverflow.com/questions/14084485/why-is-exception-thrown-when-query-string-contains-an-open-curly-brace
                documents.SelectCommand = query.Replace("{", "{{").Replace("}","}}");
                //Update toolbar buttons
                Grid_OnAfterSelectChange(null, null);
            } catch (Exception x) {
                // The exception is matched by its type name as a string, so this file needs no
                // compile-time reference to the Firebird client. Only error code -901 becomes a
                // warning; every other exception is rethrown unchanged.
                if (x.GetType().FullName == "FirebirdSql.Data.FirebirdClient.FbException" && x.Message.Contains("SQL error code = -901")) { //search result limit exceeded
                    MessageBox.Show(Strings.SearchLimitExceeded, Dialogs.TabTurnover, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } else {
                    throw;
                }
            }
        }

        /// <summary>
        /// AfterSelectChange is hooked here rather than in the constructor. The buttons are set to
        /// match the initial, usually empty, selection before base loading runs.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            grid.AfterSelectChange += Grid_OnAfterSelectChange;
            UpdateToolbarButtons();
            base.OnLoad(e);
        }

        #endregion

        #region Toolbars

        ///<summary> Show or hide the toolbars ''' </summary>
        [DefaultValue(true)]
        public bool ShowToolbar {
            // The setter shows or hides the filter panel and the toolbar together, but the getter
            // reads only the toolbar.
            get { return utm.Toolbars["Vouchers"].Visible; }
            set { pnlFilter.Visible = utm.Toolbars["Vouchers"].Visible = value; }
        }

        /// <summary>
        /// Does nothing while the toolbar is hidden. Otherwise the update runs inside a session
        /// transaction, because it reads the selected objects and their properties.
        /// </summary>
        private void UpdateToolbarButtons() {
            if (ShowToolbar == false) {
                return;
            }
            Controller.Session.ExecTransactionally(TransactionMode.TransactionRequired, UpdateToolbarButtonsTransaction);
        }

        private void UpdateToolbarButtonsTransaction() { //When ShowToolbar = false, this value cannot be retrieved

            #region Document buttons

            // A single flag drives every button: it is true when at least one row is selected.
            QueryResult selected = grid.SelectedObjects;
            bool enabled = selected.Count > 0;
            utm.Tools["Actions"].SharedProps.Enabled = enabled;
            utm.Tools["Print"].SharedProps.Enabled = enabled;
            utm.Tools["PrintPreview"].SharedProps.Enabled = enabled;
            utm.Tools["PrintJournal"].SharedProps.Enabled = enabled;
            utm.Tools["PrintPreviewJournal"].SharedProps.Enabled = enabled;
            utm.Tools["ExportToExcel"].SharedProps.Enabled = enabled;

            // Delete additionally needs every selected voucher to allow deletion. For example,
            // with three rows selected and one of them disallowing delete, Print stays enabled
            // while Delete is disabled. Each selected object is cast to Voucher.
            foreach (Voucher v in selected) {
                enabled &= v.AllowDelete;
            }
            utm.Tools["Delete"].SharedProps.Enabled = enabled;
            #endregion

            //SendProvider buttons
            UpdateSendProviders();
            // UpdateSendProviders has just run, so the per-provider tools should exist. While the
            // status filter is Cancelled, every send button is disabled; otherwise the controller
            // decides for each provider. A tool missing under "SendProvider_" plus the provider
            // key raises ArgumentException, which is logged, and the loop continues with the next
            // provider.
            foreach (SendProvider sendProvider in GetNonReminders(Controller.Context.CompanyProfile.SendProviders)) {
                if (Controller.DocumentStatus == DocumentStatus.Cancelled) {
                    enabled = false;
                } else {
                    enabled = Controller.IsSendProviderEnabledInJournal(sendProvider, selected, null);
                }
                try {
                    utm.Tools["SendProvider_" + sendProvider.Key].SharedProps.Enabled = enabled;
                } catch (ArgumentException x) {
                    BootStrapper.LogError(x, true);
                }
            }
        }


        /// <summary>
        /// Off the UI thread, the call re-queues itself with BeginInvoke, which returns before any
        /// update happens. Without a company profile, nothing is done. The actual work is done by
        /// the two-argument overload, which receives the non-reminder providers and the tools
        /// collection.
        /// </summary>
        public void UpdateSendProviders() {
            if (this.InvokeRequired) {
                BeginInvoke(new UpdateSendProvidersCallback(this.UpdateSendProviders));
            }
            else {
                if (Controller.Context.CompanyProfile != null) {
                    this.UpdateSendProviders(this.GetNonReminders(Controller.Context.CompanyProfile.SendProviders), utm.Tools);
                }
            }
        }

        /// <summary>
        /// Filters lazily, leaving out providers whose DocumentTypes contain "ReminderWithHistory",
        /// compared case-insensitively.
        /// </summary>
        private IEnumerable<SendProvider> GetNonReminders(IEnumerable<SendProvider> sendProviders) {
            foreach (var sendProvider in sendProviders) {
                if (!sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase)) {
                    yield return sendProvider;
                }
            }
        }

        /// <summary>
        /// After the base method builds the tool, it is added to the parent collection and also
        /// placed on the first toolbar so that it is displayed.
        /// </summary>
        protected override ButtonTool AddTool(ToolsCollectionBase parent, string key, string caption, System.Drawing.Image image) {
            ButtonTool tool = base.AddTool(parent, key, caption, image);
            parent.Add(tool);
            utm.Toolbars[0].NonInheritedTools.AddRange(new ButtonTool[] {tool});

            return tool;
        }

        /// <summary>
        /// Shared handler for row activation, selection change and direct calls with null
        /// arguments. The buttons are updated before listeners are notified, so listeners see the
        /// current button state.
        /// </summary>
        private void Grid_OnAfterSelectChange(object sender, EventArgs e) {
            UpdateToolbarButtons();
            if (this.selectedItemsChanged != null) {
                this.selectedItemsChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ITurnoverJournalView Members

        /// <summary>
        /// Explicit accessors wrap the private field, so the field can be null-checked and invoked
        /// directly.
        /// </summary>
        public event EventHandler SelectedItemsChanged {
            add { selectedItemsChanged += value; }
            remove { selectedItemsChanged -= value; }
        }

        /// <summary>
        /// Customer mode hides the customer column. Only All mode shows text next to toolbar
        /// images, with spacing 20; every other mode shows images only, with no spacing.
        /// </summary>
        public void SetColumnsMode(JournalController.ColumnsMode mode) {
            ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
            bool b = mode == JournalController.ColumnsMode.Customer;
            columns["Customer.Name"].Hidden = b;

            utm.ToolbarSettings.ToolDisplayStyle = mode == JournalController.ColumnsMode.All ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.ImageOnlyOnToolbars;
            utm.ToolbarSettings.ToolSpacing = mode == JournalController.ColumnsMode.All ? 20 : 0;
        }

        /// <summary>
        /// Passes the grid's selected object, cast to Voucher, to the controller.
        /// </summary>
        private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e) {
            Controller.OnDoubleClick((Voucher) grid.SelectedObject);
        }

        /// <summary>
        /// Builds a new list on each call, so changing it does not change the grid selection.
        /// </summary>
        public List<Voucher> SelectedItems {
            get { return new List<Voucher>(Utils.CastEnumerable<Voucher>(grid.SelectedObjects)); }
        }

        public List<Voucher> AllItems {
            get { return grid.GetAllObjects<Voucher>(); }
        }

        public void SelectItems(IList<Voucher> items) {
            SelectItems(this.grid, items);
        }

        /// <summary>
        /// Clears the current selection, then resolves each row's ID through the session and
        /// selects the rows whose voucher is in items. The first match is also activated, which
        /// fires AfterRowActivate and so refreshes the toolbar. Rows whose ID resolves to null are
        /// skipped.
        /// </summary>
        internal static void SelectItems(DataGrid grid, IList<Voucher> items) {
            grid.Selected.Rows.Clear();
            bool first = true;
            foreach (UltraGridRow r in grid.Rows) {
                long id = (long) r.Cells["ID"].Value;
                Voucher v = (Voucher) WinfraUserControl.Session[id];
                if (v != null && items.Contains(v)) {
                    if (first) {
                        r.Activate();
                        first = false;
                    }
                    r.Selected = true;
                }
            }
        }

        #endregion
        /// <summary>
        /// The controller's DocumentStatus is assigned only when the dropdown value differs from
        /// it.
        /// </summary>
        private void TurnovertatusDropDown1_ValueChanged(object sender, EventArgs e) {
            if (Controller.DocumentStatus == statusDropDown.Value) {
                return;
            }

            Controller.DocumentStatus = statusDropDown.Value;
        }


        /// <summary>
        /// Every tool click is forwarded by key; the controller decides what each key does.
        /// </summary>
        private void utm_ToolClick(object sender, ToolClickEventArgs e) {
            Controller.OnToolClick(e.Tool.Key);
        }

        /// <summary>
        /// Date changes raised before the controller is initialized are ignored; the others push
        /// the current From value to the controller.
        /// </summary>
        private void dtFrom_ValueChanged(object sender, EventArgs e) {
            if (IsControllerInitialized) {
                Controller.From = From;
            }
        }

        private void dtTo_ValueChanged(object sender, EventArgs e) {
            if (IsControllerInitialized) {
                Controller.To = To;
            }
        }

        #region Grid

        /// <summary>
        /// Returns null when the editor has no value, and otherwise the editor's DateTime.
        /// Assigning null clears the editor.
        /// </summary>
        public DateTime? From {
            get {
                return this.journalDateFilterControl1.dtFrom.Value != null
                    ? (DateTime?) this.journalDateFilterControl1.dtFrom.DateTime
                    : null;
            }
            set {
                journalDateFilterControl1.dtFrom.Value = value;
            }
        }

        public DateTime? To {
            get {
                return this.journalDateFilterControl1.dtTo.Value != null
                    ? (DateTime?) this.journalDateFilterControl1.dtTo.DateTime
                    : null;
            }
            set {
                journalDateFilterControl1.dtTo.Value = value;
            }
        }

        /// <summary>
        /// With at least one document having send-provider actions, exactly one action column is
        /// shown: images when every provider has an icon (or there is no company profile), names
        /// otherwise. When no document has actions, both columns are hidden.
        /// </summary>
        private void documents_AfterReload(object sender, EventArgs e) {
            var existsAtLeastOneDocumentWithSendProviderActions = Controller.ExistsAtLeastOneDocumentWithSendProviderActions(this.documents.DataObjects);
            var allSendProvidersHaveIcon = Controller.Context.CompanyProfile == null || Controller.Context.CompanyProfile.SendProviders.All(
                sendProvider => sendProvider.Icon != null);

            var columns = this.grid.DisplayLayout.Bands[0].Columns;
            columns["SendProviderActionsNames"].Hidden =
                existsAtLeastOneDocumentWithSendProviderActions && allSendProvidersHaveIcon || !existsAtLeastOneDocumentWithSendProviderActions;
            columns["SendProviderActionsImages"].Hidden =
                existsAtLeastOneDocumentWithSendProviderActions && allSendProvidersHaveIcon == false || !existsAtLeastOneDocumentWithSendProviderActions;

            // The flag is reused here and means any loaded sales document has a non-zero rounding
            // amount. The rounding column and the per-row blanking handler are enabled or removed
            // together.
            existsAtLeastOneDocumentWithSendProviderActions = this.documents.DataObjects.OfType<SalesDocument>().Any(doc => doc.RoundingAmount != 0);
            columns["TurnoverRoundingAmount"].Hidden = !existsAtLeastOneDocumentWithSendProviderActions;
            if (existsAtLeastOneDocumentWithSendProviderActions) {
                this.grid.InitializeRow += this.grid_InitializeRow;
            } else {
                this.grid.InitializeRow -= this.grid_InitializeRow;
            }
        }

        private void grid_InitializeRow(object sender, InitializeRowEventArgs e) {
            // The row's list index gives its position in DataObjects, whatever the grid sorting. Rows that are
            // not sales documents, or that have zero rounding, show a blank cell instead of 0.
            var salesDocument = this.documents.DataObjects[e.Row.ListIndex] as SalesDocument;
            if (salesDocument == null || salesDocument.RoundingAmount == 0) {
                e.Row.Cells["TurnoverRoundingAmount"].Hidden = true;
            }
        }

        #endregion

        /// <summary>
        /// Forwards the search text to the controller on every value change.
        /// </summary>
        private void txtSearch_ValueChanged(object sender, EventArgs e) {
            this.Controller.OnSearchChanged(this.txtSearch.Text, true);
        }

        /// <summary>
        /// Matches UpdateSendProviders so that it can be marshalled through BeginInvoke.
        /// </summary>
        delegate void UpdateSendProvidersCallback();
    }
}
