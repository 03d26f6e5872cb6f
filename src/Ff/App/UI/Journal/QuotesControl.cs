/*
 * Shows quotes in an Infragistics grid fed by a data source whose select command is whatever
 * SetQueryString receives, with status, date-range and search filters and a toolbar above it.
 * Filter edits, toolbar clicks and row double-clicks are forwarded to the QuotesController built
 * in CreateController. Every selection change, and every new query, runs one handler that
 * re-enables the toolbar buttons and then raises SelectedItemsChanged. The constructor relies on
 * InitializeComponent having already created the three footer summaries and the keyed columns it
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DataObjects.NET;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Core.Entities;
using Alrato.Data;

using Alrato.WinForms;
using Alrato.WinForms.Data;

namespace Alrato.Ff.App.UI.Journal
{
   public class QuotesControl : ControlBase, IQuotesView
   {
      private System.ComponentModel.IContainer components;
      private DataGrid grid;
      private WinfraDataSource documents;
      private QuotesStatusDropDown statusDropDown;
      private UltraLabel statusLabel;
      private UltraToolbarsManager utm;
      private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
      private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
      private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
      private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
      private FlowLayoutPanel pnlFilter;
      private JournalDateFilterControl journalDateFilterControl1;
      private TableLayoutPanel tlpSearchFilter;
      private UltraLabel searchLabel;
      private UltraTextEditor txtSearch;

      public QuotesControl()
      {
         InitializeComponent();

         // Row activation is hooked here and selection change in OnLoad, and both go to the same
         // handler, so either one refreshes the buttons and notifies listeners.
         grid.AfterRowActivate += new EventHandler(Grid_OnAfterSelectChange);

         // grid summaries
         SummarySettingsCollection summaries = grid.DisplayLayout.Bands[0].Summaries;
         // One calculator serves all three summaries, which are NetTotal, VatTotal and GrossTotal
         // in InitializeComponent order. Switching them to Custom replaces the designer's plain
         // Sum with this calculator.
         GridSumCalculator calculator = new GridSumCalculator(documents);
         summaries[0].CustomSummaryCalculator = calculator;
         summaries[1].CustomSummaryCalculator = calculator;
         summaries[2].CustomSummaryCalculator = calculator;
         summaries[0].SummaryType = SummaryType.Custom;
         summaries[1].SummaryType = SummaryType.Custom;
         summaries[2].SummaryType = SummaryType.Custom;

         // quote status
         statusDropDown.Value = null;
         ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
         // Each QuotesStatus value is paired with its alias, so the Status column shows the alias
         // text and not the raw enum name.
         ValueList list = grid.DisplayLayout.ValueLists.Add("QuotesStatus");
         foreach (QuotesStatus status in Enum.GetValues(typeof(QuotesStatus)))
            list.ValueListItems.Add(status, status.GetEnumAlias());
         columns["Status"].ValueList = list;

         statusDropDown.NoneSelectedText = "(" + Alrato.Ff.Localization.Dialogs.ShowAll + ")";

         statusLabel.Text = Alrato.Ff.Localization.Dialogs.AccountStatus + ":";
         journalDateFilterControl1.fromLabel.Text = Alrato.Ff.Localization.Dialogs.FromDate + ":";
         journalDateFilterControl1.toLabel.Text = Alrato.Ff.Localization.Dialogs.ToDate + ":";
         searchLabel.Text = Alrato.Ff.Localization.Dialogs.Search + ":";

         utm.Tools["PrintPreview"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarPrintPreview;
         utm.Tools["Print"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarPrint;
         utm.Tools["Delete"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarDelete;
         utm.Tools["PrintPreviewJournal"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarPrintPreviewJournal;
         utm.Tools["PrintJournal"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarPrintJournal;
         utm.Tools["ExportToExcel"].SharedProps.Caption = Alrato.Ff.Localization.Dialogs.ToolbarExportToExcel;

         grid.DisplayLayout.Bands[0].SummaryFooterCaption = Alrato.Ff.Localization.Dialogs.GridSum;
         columns["Customer.Name"].Header.Caption = Alrato.Ff.Localization.Dialogs.GridCustomer;
         columns["Date"].Header.Caption = Alrato.Ff.Localization.Dialogs.Date;
         columns["Status"].Header.Caption = Alrato.Ff.Localization.Dialogs.DocumentStatus;
         columns["Name"].Header.Caption = Alrato.Ff.Localization.Dialogs.GridDocumentName;
         columns["NetTotal"].Header.Caption = Alrato.Ff.Localization.Dialogs.GridNetTotal;
         // The tax column caption comes from GetTaxName and not from the fixed localized strings
         // used by the other headers.
         columns["VatTotal"].Header.Caption = GetTaxName();
         columns["GrossTotal"].Header.Caption = Alrato.Ff.Localization.Dialogs.GridGrossTotal;

         SetDateFormat(journalDateFilterControl1.dtFrom);
         SetDateFormat(journalDateFilterControl1.dtTo);
      }

      protected override ControlControllerBase CreateController()
      {
         return new QuotesController(this);
      }

      public new QuotesController Controller
      {
         get { return (QuotesController)base.Controller; }
      }

      QuotesController IQuotesView.Controller
      {
         get { return Controller; }
      }

      public void SetQueryString(string query)
      {
         try
         {
            // Every brace is doubled before the command is stored, so "{a}" becomes "{{a}}". The
            // handler call that follows refreshes buttons and listeners for the new result set.
            documents.SelectCommand = query.Replace("{", "{{").Replace("}", "}}");
            Grid_OnAfterSelectChange(null, null);
         }
         catch (Exception e)
         {
            // The Firebird exception is recognized by its type name string. Only the -901 error
            // code becomes a search-limit warning; any other failure is rethrown with its stack
            // intact.
            if (e.GetType().FullName.Equals("FirebirdSql.Data.FirebirdClient.FbException")
                && e.Message.Contains("SQL error code = -901"))
            {
               MessageBox.Show(Alrato.Ff.Localization.Strings.SearchLimitExceeded, Alrato.Ff.Localization.Dialogs.TabQuotes,
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
               throw;
            }
         }
      }

      #region View members
      protected override void OnLoad(EventArgs e)
      {
         grid.AfterSelectChange += new AfterSelectChangeEventHandler(Grid_OnAfterSelectChange);

         UpdateToolbarButtons();

         base.OnLoad(e);
      }

      [DefaultValue(true)]
      public bool ShowToolbar
      {
         // The setter shows or hides the filter panel together with the toolbar, so both always
         // share one visibility.
         get { return utm.Toolbars["Vouchers"].Visible; }
         set { pnlFilter.Visible = utm.Toolbars["Vouchers"].Visible = value; }
      }

      private void UpdateToolbarButtons()
      {
         // When the toolbar is hidden, or there is no selection result, the buttons keep their
         // current state.
         if (!ShowToolbar)
            return;

         QueryResult items = grid.SelectedObjects;
         if (items == null)
            return;

         // With no rows selected every button is disabled, because the loop does not run and state
         // stays false. With three rows selected where one has AllowDelete false, the print and
         // export buttons are enabled and Delete is disabled.
         bool state = items.Count > 0;
         utm.Tools["Print"].SharedProps.Enabled = state;
         utm.Tools["PrintPreview"].SharedProps.Enabled = state;
         utm.Tools["PrintJournal"].SharedProps.Enabled = state;
         utm.Tools["PrintPreviewJournal"].SharedProps.Enabled = state;
         utm.Tools["ExportToExcel"].SharedProps.Enabled = state;
         foreach (Voucher v in items)
            state &= v.AllowDelete;
         utm.Tools["Delete"].SharedProps.Enabled = state;
      }

      private void Grid_OnAfterSelectChange(object sender, EventArgs e)
      {
         UpdateToolbarButtons();

         if (SelectedItemsChanged != null)
         {
            SelectedItemsChanged(this, EventArgs.Empty);
         }
      }

      public event EventHandler SelectedItemsChanged;

      public void SetColumnsMode(JournalController.ColumnsMode mode)
      {
         ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
         // Only Customer mode hides the customer column. Only All mode shows captions beside icons
         // with spacing 20; any other mode shows icons only with spacing 0.
         bool customerHidden = mode == JournalController.ColumnsMode.Customer;
         columns["Customer.Name"].Hidden = customerHidden;

         utm.ToolbarSettings.ToolDisplayStyle = mode == JournalController.ColumnsMode.All 
            ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.ImageOnlyOnToolbars;

         utm.ToolbarSettings.ToolSpacing = mode == JournalController.ColumnsMode.All ? 20 : 0;
      }

      private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
      {
         Controller.OnDoubleClick((Voucher)grid.SelectedObject);
      }

      #endregion

      public List<Voucher> SelectedItems
      {
         // Each call builds a new list, so changing it does not change the grid selection.
         get { return new List<Voucher>(grid.SelectedObjects.CastEnumerable<Voucher>()); }
      }

      public List<Voucher> AllItems
      {
         get
         {
            return grid.GetAllObjects<Voucher>();
         }
      }

      public void SelectItems(IList<Voucher> items)
      {
         SelectItems(grid, items);
      }

      /// <summary>
      /// The old selection is cleared and then every grid row is mapped through its ID cell to a
      /// session object. Rows whose object is in items get selected, and the first match also
      /// becomes the active row. Items with no matching row are ignored.
      /// </summary>
      internal static void SelectItems(DataGrid grid, IList<Voucher> items)
      {
         grid.Selected.Rows.Clear();

         bool activated = true;
         foreach (UltraGridRow row in grid.Rows)
         {
            long id = (long)row.Cells["ID"].Value;
            Voucher item = (Voucher)WinfraUserControl.Session[id];
            if (item != null && items.Contains(item))
            {
               if (activated)
               {
                  row.Activate();
                  activated = false;
               }
               row.Selected = true;
            }
         }
      }

      private void StatusDropDown1_ValueChanged(object sender, EventArgs e)
      {
         Controller.EntryStatusFilter = statusDropDown.Value;
      }

      private void utm_ToolClick(object sender, ToolClickEventArgs e)
      {
         Controller.OnToolClick(e.Tool.Key);
      }

      private void dtFrom_ValueChanged(object sender, EventArgs e)
      {
         // The guard keeps date events raised before the controller exists, for example by the
         // From or To setters, from reaching it.
         if (IsControllerInitialized)
            Controller.From = From;
      }

      /// <summary>
      /// This mirrors the From handler for the end date.
      /// </summary>
      private void dtTo_ValueChanged(object sender, EventArgs e)
      {
         if (IsControllerInitialized)
            Controller.To = To;
      }

      private delegate void UpdateSendProvidersCallback();
      /// <summary>
      /// If called from another thread, the work is re-posted to the UI thread with BeginInvoke and
      /// the method returns before the toolbar is updated. Nothing happens when there is no company
      /// profile.
      /// </summary>
      public void UpdateSendProviders()
      {
         if (InvokeRequired)
         {
            UpdateSendProvidersCallback d = UpdateSendProviders;
            BeginInvoke(d);
         }
         else
         {
            if (Controller.Context.CompanyProfile != null)
               UpdateSendProviders(Controller.Context.CompanyProfile.SendProviders, utm.Tools);
         }
      }

      /// <summary>
      /// The base method creates the tool. It is then also added to the given collection and to the
      /// first toolbar, so it shows on the Vouchers toolbar.
      /// </summary>
      protected override ButtonTool AddTool(ToolsCollectionBase parent,
         string key, string caption, Image image)
      {
         ButtonTool tool = base.AddTool(parent, key, caption, image);
         parent.Add(tool);
         utm.Toolbars[0].NonInheritedTools.AddRange(new ToolBase[] { tool });
         return tool;
      }

      public DateTime? From
      {
         get
         {
            // An empty editor yields null; otherwise its DateTime is returned.
            return journalDateFilterControl1.dtFrom.Value != null ? (DateTime?) journalDateFilterControl1.dtFrom.DateTime : null;
         }
         set
         {
            journalDateFilterControl1.dtFrom.Value = value;
         }
      }

      public DateTime? To
      {
         get
         {
            return journalDateFilterControl1.dtTo.Value != null ? (DateTime?)journalDateFilterControl1.dtTo.DateTime : null;
         }
         set
         {
            journalDateFilterControl1.dtTo.Value = value;
         }
      }

      private void txtSearch_ValueChanged(object sender, EventArgs e)
      {
         // Every edit of the search text is forwarded to the controller at once.
         Controller.OnSearchChanged(txtSearch.Text, true);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The constructor looks up grid column keys and summary indexes created here. The status
      /// data column reads the QuoteStatus field but is bound under the grid key Status.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Quote", -1);
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Customer.Name");
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NetTotal");
         Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VatTotal");
         Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("GrossTotal");
         Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
         Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status");
         Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "NetTotal", 3, true, "Quote", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
         Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "VatTotal", 4, true, "Quote", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
         Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinGrid.SummarySettings summarySettings3 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "GrossTotal", 5, true, "Quote", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
         Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Customer.Name");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Date");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("NetTotal");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("VatTotal");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("GrossTotal");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
         Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Status");
         Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Vouchers");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewJournal");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintJournal");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
         Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
         Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
         Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintJournal");
         Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewJournal");
         Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
         Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
         Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
         this.grid = new DataGrid();
         this.documents = new Alrato.WinForms.Data.WinfraDataSource();
         this.statusDropDown = new QuotesStatusDropDown();
         this.statusLabel = new Infragistics.Win.Misc.UltraLabel();
         this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
         this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
         this.pnlFilter = new System.Windows.Forms.FlowLayoutPanel();
         this.journalDateFilterControl1 = new JournalDateFilterControl();
         this.tlpSearchFilter = new TableLayoutPanel();
         this.searchLabel = new Infragistics.Win.Misc.UltraLabel();
         this.txtSearch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
         ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.documents)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.statusDropDown)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
         this.pnlFilter.SuspendLayout();
         this.tlpSearchFilter.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();
         // 
         // grid
         // 
         this.bm.SetBindingExpression(this.grid, null);
         this.grid.DataSource = this.documents;
         this.grid.DefaultCell = null;
         this.grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
         ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         ultraGridColumn1.Header.VisiblePosition = 0;
         ultraGridColumn1.Hidden = true;
         ultraGridColumn1.Width = 30;
         ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         ultraGridColumn2.Header.Caption = "Customer";
         ultraGridColumn2.Header.VisiblePosition = 4;
         ultraGridColumn2.Width = 175;
         ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         ultraGridColumn3.Header.VisiblePosition = 1;
         ultraGridColumn3.Width = 98;
         ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         appearance1.TextHAlignAsString = "Right";
         ultraGridColumn4.CellAppearance = appearance1;
         ultraGridColumn4.Format = "n";
         appearance2.TextHAlignAsString = "Right";
         ultraGridColumn4.Header.Appearance = appearance2;
         ultraGridColumn4.Header.Caption = "Net total";
         ultraGridColumn4.Header.VisiblePosition = 5;
         ultraGridColumn4.Width = 98;
         ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         appearance3.TextHAlignAsString = "Right";
         ultraGridColumn5.CellAppearance = appearance3;
         ultraGridColumn5.Format = "n";
         appearance4.TextHAlignAsString = "Right";
         ultraGridColumn5.Header.Appearance = appearance4;
         ultraGridColumn5.Header.Caption = "VAT";
         ultraGridColumn5.Header.VisiblePosition = 6;
         ultraGridColumn5.Width = 110;
         ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         appearance5.TextHAlignAsString = "Right";
         ultraGridColumn6.CellAppearance = appearance5;
         ultraGridColumn6.Format = "n";
         appearance6.TextHAlignAsString = "Right";
         ultraGridColumn6.Header.Appearance = appearance6;
         ultraGridColumn6.Header.Caption = "Gross total";
         ultraGridColumn6.Header.VisiblePosition = 7;
         ultraGridColumn6.Width = 98;
         ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         ultraGridColumn7.Header.Caption = "Document";
         ultraGridColumn7.Header.VisiblePosition = 2;
         ultraGridColumn7.Width = 150;
         ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
         ultraGridColumn8.Header.VisiblePosition = 3;
         ultraGridColumn8.Width = 96;
         ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
         appearance7.TextHAlignAsString = "Right";
         summarySettings1.Appearance = appearance7;
         summarySettings1.DisplayFormat = "{0:n}";
         summarySettings1.GroupBySummaryValueAppearance = appearance8;
         appearance9.TextHAlignAsString = "Right";
         summarySettings2.Appearance = appearance9;
         summarySettings2.DisplayFormat = "{0:n}";
         summarySettings2.GroupBySummaryValueAppearance = appearance10;
         appearance11.TextHAlignAsString = "Right";
         summarySettings3.Appearance = appearance11;
         summarySettings3.DisplayFormat = "{0:n}";
         summarySettings3.GroupBySummaryValueAppearance = appearance12;
         ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1,
            summarySettings2,
            summarySettings3});
         ultraGridBand1.SummaryFooterCaption = "Sum";
         this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
         this.grid.DisplayLayout.GroupByBox.Hidden = true;
         this.grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
         this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
         this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
         this.grid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
         appearance13.TextHAlignAsString = "Left";
         this.grid.DisplayLayout.Override.HeaderAppearance = appearance13;
         this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
         this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
         this.grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
         this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
         this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
         this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grid.EnableDirtyDetection = false;
         this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.grid.Location = new System.Drawing.Point(0, 62);
         this.grid.Name = "grid";
         this.grid.Size = new System.Drawing.Size(827, 361);
         this.grid.TabIndex = 6;
         this.grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnUpdate;
         this.grid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grid_DoubleClickRow);
         // 
         // documents
         // 
         this.documents.AllowAdd = false;
         this.documents.AllowDelete = false;
         ultraDataColumn1.DataType = typeof(long);
         ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn1.Tag = "ID";
         ultraDataColumn2.Tag = "Customer.Name";
         ultraDataColumn3.DataType = typeof(System.DateTime);
         ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn3.Tag = "Date";
         ultraDataColumn4.DataType = typeof(decimal);
         ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn4.Tag = "NetTotal";
         ultraDataColumn5.DataType = typeof(decimal);
         ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn5.Tag = "VatTotal";
         ultraDataColumn6.DataType = typeof(decimal);
         ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn6.Tag = "GrossTotal";
         ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn7.Tag = "Name";
         ultraDataColumn8.DataType = typeof(Alrato.Ff.Core.Entities.QuotesStatus);
         ultraDataColumn8.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
         ultraDataColumn8.Tag = "QuoteStatus";
         this.documents.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8});
         this.documents.Band.Key = "Quote";
         this.documents.Grid = this.grid;
         this.documents.ReadOnly = true;
         this.documents.SelectCommand = null;
         this.documents.WinfraBand.DataSource = this.documents;
         this.documents.WinfraBand.Fields.Add("ID");
         this.documents.WinfraBand.Fields.Add("Date");
         this.documents.WinfraBand.Fields.Add("Customer.Name");
         this.documents.WinfraBand.Fields.Add("Name");
         this.documents.WinfraBand.Fields.Add("QuoteStatus");
         this.documents.WinfraBand.Fields.Add("NetTotal");
         this.documents.WinfraBand.Fields.Add("VatTotal");
         this.documents.WinfraBand.Fields.Add("GrossTotal");
         this.documents.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.Quote);
         this.documents.WinfraBand.ParentField = null;
         this.documents.WinfraBand.UltraDataBand = this.documents.Band;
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
         this.statusDropDown.TabIndex = 2;
         this.statusDropDown.Text = "Draft";
         this.statusDropDown.ValueChanged += new System.EventHandler(this.StatusDropDown1_ValueChanged);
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
         buttonTool4.InstanceProps.IsFirstInGroup = true;
         buttonTool6.InstanceProps.IsFirstInGroup = true;
         ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
         ultraToolbar1.Text = "Vouchers";
         this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
         this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
         this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
         this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
         this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
         this.utm.ToolbarSettings.ToolSpacing = 5;
         appearance14.Image = global::Alrato.Ff.App.Properties.Resources.invoice_zoom_24;
         buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
         buttonTool7.SharedPropsInternal.Caption = "Print Previe&w";
         appearance15.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
         buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
         buttonTool8.SharedPropsInternal.Caption = "&Print";
         appearance16.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_24;
         buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
         buttonTool9.SharedPropsInternal.Caption = "&Delete";
         appearance17.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
         buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
         buttonTool10.SharedPropsInternal.Caption = "Print Journal";
         appearance18.Image = global::Alrato.Ff.App.Properties.Resources.file_zoom_24;
         buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
         buttonTool11.SharedPropsInternal.Caption = "Print Preview Journal";
         appearance19.Image = global::Alrato.Ff.App.Properties.Resources.Excel_32;
         buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
         buttonTool12.SharedPropsInternal.Caption = "Export to Excel";
         this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
         this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
         // 
         // _ControlBase_Toolbars_Dock_Area_Left
         // 
         this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
         this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
         this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
         this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
         this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 35);
         this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
         this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 388);
         this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
         // 
         // _ControlBase_Toolbars_Dock_Area_Right
         // 
         this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
         this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
         this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
         this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
         this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(827, 35);
         this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
         this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 388);
         this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
         // 
         // _ControlBase_Toolbars_Dock_Area_Top
         // 
         this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
         this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
         this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
         this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
         this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
         this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
         this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(827, 35);
         this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
         // 
         // _ControlBase_Toolbars_Dock_Area_Bottom
         // 
         this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
         this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
         this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
         this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
         this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
         this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 423);
         this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
         this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(827, 0);
         this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
         // 
         // pnlFilter
         // 
         this.pnlFilter.AutoSize = true;
         this.bm.SetBindingExpression(this.pnlFilter, null);
         this.pnlFilter.Controls.Add(this.statusLabel);
         this.pnlFilter.Controls.Add(this.statusDropDown);
         this.pnlFilter.Controls.Add(this.journalDateFilterControl1);
         this.pnlFilter.Controls.Add(this.tlpSearchFilter);
         this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlFilter.Location = new System.Drawing.Point(0, 35);
         this.pnlFilter.Name = "pnlFilter";
         this.pnlFilter.Size = new System.Drawing.Size(827, 27);
         this.pnlFilter.TabIndex = 17;
         // 
         // journalDateFilterControl1
         // 
         this.journalDateFilterControl1.AutoSize = true;
         this.bm.SetBindingExpression(this.journalDateFilterControl1, null);
         this.journalDateFilterControl1.Location = new System.Drawing.Point(198, 3);
         this.journalDateFilterControl1.Name = "journalDateFilterControl1";
         this.journalDateFilterControl1.Size = new System.Drawing.Size(305, 21);
         this.journalDateFilterControl1.TabIndex = 3;
         this.journalDateFilterControl1.FromDateChanged += new System.EventHandler(this.dtFrom_ValueChanged);
         this.journalDateFilterControl1.ToDateChanged += new System.EventHandler(this.dtTo_ValueChanged);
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
         this.tlpSearchFilter.Location = new System.Drawing.Point(509, 0);
         this.tlpSearchFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.tlpSearchFilter.Name = "tlpSearchFilter";
         this.tlpSearchFilter.RowCount = 1;
         this.tlpSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpSearchFilter.Size = new System.Drawing.Size(164, 27);
         this.tlpSearchFilter.TabIndex = 10;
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
         // QuotesControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.bm.SetBindingExpression(this, null);
         this.Controls.Add(this.grid);
         this.Controls.Add(this.pnlFilter);
         this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Left);
         this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Right);
         this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Bottom);
         this.Controls.Add(this._ControlBase_Toolbars_Dock_Area_Top);
         this.Name = "QuotesControl";
         this.Size = new System.Drawing.Size(827, 423);
         ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.documents)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.statusDropDown)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
         this.pnlFilter.ResumeLayout(false);
         this.pnlFilter.PerformLayout();
         this.tlpSearchFilter.ResumeLayout(false);
         this.tlpSearchFilter.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
