/*
 * Shows a journal of documents in an Infragistics grid and acts as the view for
 * DocumentsJournalController. The controller supplies the query through SetQueryString, and this
 * control loads the rows through the documents data source. The status, date, type and search
 * filters, and every toolbar click, are passed back to the controller. Whenever the active row or
 * the selection changes, the toolbar enabled states are recomputed and SelectedItemsChanged is
 * raised. After each reload, one of the two send-provider columns is shown.
 */
namespace Alrato.Ff.App.UI.Journal
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using Alrato.Ff.App.Logic;
	using Alrato.Ff.App.Logic.Journal;
	using Alrato.Ff.App.UI.General;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Localization;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinDataSource;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinToolTip;
	using Alrato.Ff.App.UI;
	using Settings = Alrato.Data.Settings;
	using Utils = Alrato.Data.Utils;
	using MessageBox = System.Windows.Forms.MessageBox;
	using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
	using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
	using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
	using DataObjects.NET;

	public class DocumentsJournalControl : ControlBase, IDocumentsJournalView
	{
		private System.ComponentModel.IContainer components;
		private DataGrid grid;
		/// <summary>
		/// Bound to the grid. SetQueryString replaces its SelectCommand, and its AfterReload event
		/// drives documents_AfterReload.
		/// </summary>
		private Alrato.WinForms.Data.WinfraDataSource documents;
		private UltraToolbarsManager utm;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.FlowLayoutPanel pnlFilter;
		private UltraLabel statusLabel;
		private DocumentStatusDropDown statusDropDown;
		private JournalDateFilterControl journalDateFilterControl1;
		private UltraToolTipManager ultraToolTipManager1;
		private UltraLabel lblDocType;
		private DocumentTypeDropDown ddlDocTypes;
		private TableLayoutPanel tlpTypeFilter;
		private TableLayoutPanel tlpSearchFilter;
		private UltraLabel searchLabel;
		private UltraTextEditor txtSearch;

		public DocumentsJournalControl()
		{
			InitializeComponent();

			// Row activation and selection changes both go to the same handler. The selection hook
			// is added later, in OnLoad.
			grid.AfterRowActivate += Grid_OnAfterSelectChange;

			// InitializeComponent gives the status drop-down the text "Draft". Clearing its value
			// here means no status is preselected.
			statusDropDown.Value = null;

			ColumnsCollection columns = grid.DisplayLayout.Bands [0].Columns;
			// Maps each DocumentStatus value to its alias, so the Status column shows aliases
			// rather than raw enum names.
			ValueList valueList = grid.DisplayLayout.ValueLists.Add("DocumentStatus");
			foreach (DocumentStatus status in Enum.GetValues(typeof (DocumentStatus)))
				valueList.ValueListItems.Add(status, Settings.GetEnumAlias(status));
			columns ["Status"].ValueList = valueList;

			statusDropDown.NoneSelectedText = "(" + Dialogs.ShowAll + ")";

			statusLabel.Text = Dialogs.AccountStatus + ":";

			journalDateFilterControl1.fromLabel.Text = Dialogs.FromDate + ":";
			journalDateFilterControl1.toLabel.Text = Dialogs.ToDate + ":";

			ddlDocTypes.NoneSelectedText = "(" + Dialogs.ShowAll + ")";
			// The CancellationNote type can be chosen in the type filter only when the user
			// setting allows it.
			if (!UserSettings.Default.EnableCancellationNotes)
				ddlDocTypes.Items.Remove(DocumentType.CancellationNote);

			lblDocType.Text = Dialogs.DocumentType + ":";
			searchLabel.Text = Dialogs.Search + ":";

			// Translate toolbar texts
			utm.Tools["Actions"].SharedProps.Caption = Dialogs.ToolbarActions;
			utm.Tools["PrintPreview"].SharedProps.Caption = Dialogs.ToolbarPrintPreview;
			utm.Tools["Print"].SharedProps.Caption = Dialogs.ToolbarPrint;
			utm.Tools["Delete"].SharedProps.Caption = Dialogs.ToolbarDelete;
			utm.Tools["PrintPreviewJournal"].SharedProps.Caption = Dialogs.ToolbarPrintPreviewJournal;
			utm.Tools["PrintJournal"].SharedProps.Caption = Dialogs.ToolbarPrintJournal;
			utm.Tools["ExportToExcel"].SharedProps.Caption = Dialogs.ToolbarExportToExcel;
			utm.Tools["MultiSend"].SharedProps.Caption = Dialogs.ToolbarMultiSend;

			// Translate grid texts
			grid.DisplayLayout.Bands [0].SummaryFooterCaption = Dialogs.GridSum;
			columns["Customer.Name"].Header.Caption = Dialogs.GridCustomer;
			columns["Date"].Header.Caption = Dialogs.Date;
			columns["Status"].Header.Caption = Dialogs.DocumentStatus;
			columns["Name"].Header.Caption = Dialogs.GridDocumentName;
			columns["NetTotal"].Header.Caption = Dialogs.GridNetTotal;
			// The VAT header comes from GetTaxName, not from a fixed dialog string.
			columns["VatTotal"].Header.Caption = GetTaxName();
			columns["GrossTotal"].Header.Caption = Dialogs.GridGrossTotal;
			columns["SendProviderActionsNames"].Header.Caption = Dialogs.LastSendProvider;
			columns["SendProviderActionsImages"].Header.Caption = Dialogs.LastSendProvider;

			ultraToolTipManager1.GetUltraToolTip(txtSearch).ToolTipText = Dialogs.JournalDocumentsSearchTooltip;
			ultraToolTipManager1.GetUltraToolTip(searchLabel).ToolTipText = Dialogs.JournalDocumentsSearchTooltip;

			SetDateFormat(journalDateFilterControl1.dtFrom);
			SetDateFormat(journalDateFilterControl1.dtTo);
		}

		protected override ControlControllerBase CreateController()
		{
			return new DocumentsJournalController(this);
		}

		public DocumentsJournalController Controller
		{
			// Casts the controller that CreateController built in the base class.
			get { return (DocumentsJournalController) base.Controller; }
		}

		public void SetQueryString(String query)
		{
			try
			{
				// Doubles every brace, the escape used by String.Format, so "{x}" becomes "{{x}}".
				// The handler is then called with nulls so that the toolbar and listeners react to
				// the new rows.
				documents.SelectCommand = query.Replace("{", "{{").Replace("}", "}}");
				Grid_OnAfterSelectChange(null, null);
			}
			catch (Exception ex)
			{
				// The Firebird exception is matched by its full type name and its message text.
				// Only the -901 error becomes a warning; any other exception is rethrown
				// unchanged.
				if (ex.GetType().FullName == "FirebirdSql.Data.FirebirdClient.FbException"
				 && ex.Message.Contains("SQL error code = -901"))
				{
					MessageBox.Show(Strings.SearchLimitExceeded, Dialogs.TabDocumentJournal, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					throw;
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// The handler is attached before UpdateToolbarButtons runs, and both happen before
			// base.OnLoad.
			grid.AfterSelectChange += Grid_OnAfterSelectChange;

			UpdateToolbarButtons();

			base.OnLoad(e);
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool ShowToolbar
		{
			get
			{
				return utm.Toolbars ["Vouchers"].Visible;
			}
			// Hiding the toolbar also hides the filter panel. The getter reads only the toolbar's
			// visibility.
			set { pnlFilter.Visible = utm.Toolbars ["Vouchers"].Visible = value; }
		}

		/// <summary>
		/// Does nothing while the toolbar is hidden or when the grid returns no selection result.
		/// Delete is enabled only if at least one row is selected and every selected voucher allows
		/// deletion. For example, with three rows selected and one with AllowDelete false, every
		/// tool except Delete is enabled. MultiSend is not changed here.
		/// </summary>
		private void UpdateToolbarButtons()
		{
			if (!ShowToolbar)
				return;

			QueryResult allItems = grid.SelectedObjects;
			if (allItems == null)
				return;

			bool enabled = allItems.Count > 0;
			utm.Tools ["Actions"].SharedProps.Enabled = enabled;
			utm.Tools ["Print"].SharedProps.Enabled = enabled;
			utm.Tools ["PrintPreview"].SharedProps.Enabled = enabled;
			utm.Tools ["PrintJournal"].SharedProps.Enabled = enabled;
			utm.Tools ["PrintPreviewJournal"].SharedProps.Enabled = enabled;
			utm.Tools ["ExportToExcel"].SharedProps.Enabled = enabled;

			foreach (Voucher voucher in allItems)
				enabled &= voucher.AllowDelete;

			utm.Tools ["Delete"].SharedProps.Enabled = enabled;
		}

		private void Grid_OnAfterSelectChange(object sender, EventArgs e)
		{
			UpdateToolbarButtons();

			if (SelectedItemsChanged != null)
				SelectedItemsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised by Grid_OnAfterSelectChange after the toolbar has been refreshed.
		/// </summary>
		public event EventHandler SelectedItemsChanged;

		public void SetColumnsMode(JournalController.ColumnsMode mode)
		{
			ColumnsCollection columns = grid.DisplayLayout.Bands [0].Columns;
			// Customer mode hides the customer column. Only All mode shows tool text and uses 20
			// spacing; every other mode shows images only with 0 spacing.
			bool hidden = mode == JournalController.ColumnsMode.Customer;
			columns ["Customer.Name"].Hidden = hidden;
			utm.ToolbarSettings.ToolDisplayStyle = mode == JournalController.ColumnsMode.All ? ToolDisplayStyle.ImageAndText : ToolDisplayStyle.ImageOnlyOnToolbars;
			utm.ToolbarSettings.ToolSpacing = mode == JournalController.ColumnsMode.All ? 20 : 0;
		}

		private void grid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			Controller.OnDoubleClick((Voucher) grid.SelectedObject);
		}

		public List<Voucher> SelectedItems
		{
			// Builds a new list on each call, so changing it does not affect the grid.
			get { return new List<Voucher>(Utils.CastEnumerable<Voucher>(grid.SelectedObjects)); }
		}

		public List<Voucher> AllItems
		{
			get
			{
				return grid.GetAllObjects<Voucher> ();
			}
		}

		public void SelectItems(IList<Voucher> items)
		{
			SelectItems(grid, items);
		}

		/// <summary>
		/// Clears the current selection, then checks each row by looking up its voucher in the
		/// session by the hidden ID column. A row is selected when items contains that voucher,
		/// which is tested with Contains. The cost grows with rows times items.
		/// </summary>
		internal static void SelectItems(DataGrid grid, IList<Voucher> items)
		{
			grid.Selected.Rows.Clear();

			bool first = true;

			foreach (UltraGridRow row in grid.Rows)
			{
				long id = (long)row.Cells["ID"].Value;
				Voucher voucher = (Voucher)WinForms.WinfraUserControl.Session[id];
				if (voucher != null && items.Contains(voucher))
				{
					if (first)
					{
						row.Activate();	// bara den första raden aktiveras (och fokuseras)
						first = false;
					}
					row.Selected = true;
				}
			}
		}

		void documentStatusDropDown1_ValueChanged(object sender, EventArgs e)
		{
			Controller.DocumentStatus = statusDropDown.Value;
		}

		private void utm_ToolClick(object sender, ToolClickEventArgs e)
		{
			Controller.OnToolClick(e.Tool.Key);
		}

		private void dtFrom_ValueChanged(object sender, EventArgs e)
		{
			// Date changes are forwarded only once the controller is initialized. Earlier changes
			// are not passed on.
			if (IsControllerInitialized)
				Controller.From = From;
		}

		private void dtTo_ValueChanged(object sender, EventArgs e)
		{
			if (IsControllerInitialized)
				Controller.To = To;
		}

		public void ClearSendProvidersMenus()
		{
			// Matching tools are collected first and removed afterwards, so utm.Tools is not
			// changed while it is being enumerated.
			List<ToolBase> toRemove = new List<ToolBase>();
			foreach (ToolBase tb in utm.Tools)
				if (tb.Key.StartsWith("SendProvider_"))
					toRemove.Add(tb);
			foreach (ToolBase tb in toRemove)
				utm.Tools.Remove(tb);
		}

		public void UpdateSendProviders()
		{
			// When called from another thread, the call is re-posted with BeginInvoke and returns
			// before the update happens. Nothing is done when there is no company profile.
			if (InvokeRequired)
			{
				UpdateSendProvidersCallback d = UpdateSendProviders;
				BeginInvoke(d);
			}
			else
			{
				if(Controller.Context.CompanyProfile != null)
					UpdateSendProviders(Controller.Context.CompanyProfile.SendProviders, utm.Tools);
			}
		}

		delegate void UpdateSendProvidersCallback();

		/// <summary>
		/// The new tool is added to the parent collection and also to the first toolbar, which is
		/// where it appears.
		/// </summary>
		protected override ButtonTool AddTool(ToolsCollectionBase parent, String key, String caption, Image image)
		{
			ButtonTool tb = base.AddTool(parent, key, caption, image);
			parent.Add(tb);
			utm.Toolbars[0].NonInheritedTools.AddRange(new ButtonTool[] { tb });
			return tb;
		}

		#region IDocumentsJournalView Members

		/// <summary>
		/// Returns null when the editor is empty, and otherwise the editor's DateTime. Setting null
		/// clears the editor.
		/// </summary>
		public DateTime? From
		{
			get {
				if (journalDateFilterControl1.dtFrom.Value != null)
					return journalDateFilterControl1.dtFrom.DateTime;
				return null; 
			}
			set { journalDateFilterControl1.dtFrom.Value = value; }
		}

		public DateTime? To
		{
			get {
				if (journalDateFilterControl1.dtTo.Value != null)
					return journalDateFilterControl1.dtTo.DateTime;
				return null; 
			}
			set { journalDateFilterControl1.dtTo.Value = value; }
		}

		#endregion

		/// <summary>
		/// Explicitly implements the interface by forwarding to the control's own Enabled.
		/// </summary>
		bool IControlView.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		#region IView Members

		/// <summary>
		/// Forwards to the control's own Visible and UseWaitCursor.
		/// </summary>
		bool IView.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		bool IView.UseWaitCursor
		{
			get { return UseWaitCursor; }
			set { UseWaitCursor = value; }
		}

		#endregion

		/// <summary>
		/// At most one send-provider column is shown, and only when some document has send-provider
		/// actions. The images column is used when every provider has an icon, or when there is no
		/// company profile. Otherwise the names column is used. For example, if one provider lacks
		/// an icon, names are shown and images are hidden.
		/// </summary>
		private void documents_AfterReload(object sender, EventArgs e)
		{
			bool existsAtLeastOneDocumentWithSendProviderActions = Controller.ExistsAtLeastOneDocumentWithSendProviderActions(documents.DataObjects);
			bool allSendProviderHasIcons = Controller.Context.CompanyProfile == null || Controller.Context.CompanyProfile.SendProviders.All(sp => sp.Icon != null);
			grid.DisplayLayout.Bands [0].Columns ["SendProviderActionsNames"].Hidden = !existsAtLeastOneDocumentWithSendProviderActions || allSendProviderHasIcons;
			grid.DisplayLayout.Bands [0].Columns ["SendProviderActionsImages"].Hidden = !existsAtLeastOneDocumentWithSendProviderActions || !allSendProviderHasIcons;
		}

		private void txtSearch_ValueChanged(object sender, EventArgs e)
		{
			Controller.OnSearchChanged(txtSearch.Text, true);
		}

		private void ddlDocTypes_ValueChanged(object sender, EventArgs e)
		{
			// Passes the chosen type to the controller. The value may be none, which shows the
			// "(Show all)" text.
			Controller.DocumentType = ddlDocTypes.Value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The grid band "Document" and the data band use the same column keys. Each data column's
		/// Tag matches a field name, and the decimal fields are prefixed "System.Decimal:". Rows
		/// are sorted by Date in ascending order, and the ID column is hidden but read by
		/// SelectItems. Each tool is defined once in utm.Tools and placed again as an instance on
		/// the "Vouchers" toolbar.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			UltraGridBand ultraGridBand1 = new UltraGridBand("Document", -1);
			UltraGridColumn ultraGridColumn1 = new UltraGridColumn("ID");
			UltraGridColumn ultraGridColumn2 = new UltraGridColumn("Customer.Name");
			UltraGridColumn ultraGridColumn3 = new UltraGridColumn("Date", -1, null, 0, SortIndicator.Ascending, false);
			UltraGridColumn ultraGridColumn4 = new UltraGridColumn("NetTotal");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			UltraGridColumn ultraGridColumn5 = new UltraGridColumn("VatTotal");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			UltraGridColumn ultraGridColumn6 = new UltraGridColumn("GrossTotal");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			UltraGridColumn ultraGridColumn7 = new UltraGridColumn("Name");
			UltraGridColumn ultraGridColumn8 = new UltraGridColumn("Status");
			UltraGridColumn ultraGridColumn9 = new UltraGridColumn("SendProviderActionsNames");
			UltraGridColumn ultraGridColumn10 = new UltraGridColumn("SendProviderActionsImages");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			UltraDataColumn ultraDataColumn1 = new UltraDataColumn("ID");
			UltraDataColumn ultraDataColumn2 = new UltraDataColumn("Customer.Name");
			UltraDataColumn ultraDataColumn3 = new UltraDataColumn("Date");
			UltraDataColumn ultraDataColumn4 = new UltraDataColumn("NetTotal");
			UltraDataColumn ultraDataColumn5 = new UltraDataColumn("VatTotal");
			UltraDataColumn ultraDataColumn6 = new UltraDataColumn("GrossTotal");
			UltraDataColumn ultraDataColumn7 = new UltraDataColumn("Name");
			UltraDataColumn ultraDataColumn8 = new UltraDataColumn("Status");
			UltraDataColumn ultraDataColumn9 = new UltraDataColumn("SendProviderActionsNames");
			UltraDataColumn ultraDataColumn10 = new UltraDataColumn("SendProviderActionsImages");
			UltraToolbar ultraToolbar1 = new UltraToolbar("Vouchers");
			PopupMenuTool popupMenuTool1 = new PopupMenuTool("Actions");
			ButtonTool buttonTool1 = new ButtonTool("PrintPreview");
			ButtonTool buttonTool2 = new ButtonTool("Print");
			ButtonTool buttonTool3 = new ButtonTool("Delete");
			ButtonTool buttonTool4 = new ButtonTool("PrintPreviewJournal");
			ButtonTool buttonTool5 = new ButtonTool("PrintJournal");
			ButtonTool buttonTool6 = new ButtonTool("ExportToExcel");
			ButtonTool buttonTool7 = new ButtonTool("PrintPreview");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool8 = new ButtonTool("Print");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool9 = new ButtonTool("Delete");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool10 = new ButtonTool("PrintPreviewJournal");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool11 = new ButtonTool("PrintJournal");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool12 = new ButtonTool("ExportToExcel");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			PopupMenuTool popupMenuTool2 = new PopupMenuTool("Actions");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			ButtonTool buttonTool13 = new ButtonTool("MultiSend");
			ButtonTool buttonTool14 = new ButtonTool("MultiSend");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			UltraToolTipInfo ultraToolTipInfo1 = new UltraToolTipInfo("Case Sensitive", ToolTipImage.Default, null, DefaultableBoolean.Default);
			this.grid = new DataGrid();
			this.documents = new Alrato.WinForms.Data.WinfraDataSource();
			this.utm = new UltraToolbarsManager(this.components);
			this._ControlBase_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
			this._ControlBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
			this.pnlFilter = new System.Windows.Forms.FlowLayoutPanel();
			this.statusLabel = new UltraLabel();
			this.statusDropDown = new DocumentStatusDropDown();
			this.journalDateFilterControl1 = new JournalDateFilterControl();
			this.tlpTypeFilter = new TableLayoutPanel();
			this.lblDocType = new UltraLabel();
			this.ddlDocTypes = new DocumentTypeDropDown();
			this.tlpSearchFilter = new TableLayoutPanel();
			this.searchLabel = new UltraLabel();
			this.txtSearch = new UltraTextEditor();
			this.ultraToolTipManager1 = new UltraToolTipManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.documents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utm)).BeginInit();
			this.pnlFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusDropDown)).BeginInit();
			this.tlpTypeFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ddlDocTypes)).BeginInit();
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
			this.grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.Width = 30;
			ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn2.Header.Caption = "Customer";
			ultraGridColumn2.Header.VisiblePosition = 4;
			ultraGridColumn2.Width = 147;
			ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn3.Header.VisiblePosition = 1;
			ultraGridColumn3.Width = 90;
			ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			appearance1.TextHAlignAsString = "Right";
			ultraGridColumn4.CellAppearance = appearance1;
			ultraGridColumn4.Format = "n";
			appearance2.TextHAlignAsString = "Right";
			ultraGridColumn4.Header.Appearance = appearance2;
			ultraGridColumn4.Header.Caption = "Net total";
			ultraGridColumn4.Header.VisiblePosition = 5;
			ultraGridColumn4.Width = 83;
			ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			appearance3.TextHAlignAsString = "Right";
			ultraGridColumn5.CellAppearance = appearance3;
			ultraGridColumn5.Format = "n";
			appearance4.TextHAlignAsString = "Right";
			ultraGridColumn5.Header.Appearance = appearance4;
			ultraGridColumn5.Header.Caption = "VAT";
			ultraGridColumn5.Header.VisiblePosition = 6;
			ultraGridColumn5.Width = 83;
			ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			appearance5.TextHAlignAsString = "Right";
			ultraGridColumn6.CellAppearance = appearance5;
			ultraGridColumn6.Format = "n";
			appearance6.TextHAlignAsString = "Right";
			ultraGridColumn6.Header.Appearance = appearance6;
			ultraGridColumn6.Header.Caption = "Gross total";
			ultraGridColumn6.Header.VisiblePosition = 7;
			ultraGridColumn6.Width = 71;
			ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn7.Header.Caption = "Document";
			ultraGridColumn7.Header.VisiblePosition = 2;
			ultraGridColumn7.Width = 181;
			ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn8.Header.VisiblePosition = 3;
			ultraGridColumn8.Width = 72;
			ultraGridColumn9.Header.VisiblePosition = 8;
			ultraGridColumn9.Width = 117;
			appearance7.ImageHAlign = HAlign.Center;
			appearance7.ImageVAlign = VAlign.Middle;
			ultraGridColumn10.CellAppearance = appearance7;
			ultraGridColumn10.Header.VisiblePosition = 9;
			ultraGridColumn10.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
			ultraGridColumn10.Width = 124;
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
				ultraGridColumn10});
			ultraGridBand1.SummaryFooterCaption = "Totalt";
			this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.grid.DisplayLayout.GroupByBox.Hidden = true;
			this.grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			this.grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
			this.grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.grid.DisplayLayout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
			appearance8.TextHAlignAsString = "Left";
			this.grid.DisplayLayout.Override.HeaderAppearance = appearance8;
			this.grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
			this.grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			this.grid.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.InGroupByRows;
			this.grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
			this.grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EnableDirtyDetection = false;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.Location = new System.Drawing.Point(0, 62);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(970, 361);
			this.grid.TabIndex = 6;
			this.grid.UpdateMode = UpdateMode.OnUpdate;
			this.grid.DoubleClickRow += new DoubleClickRowEventHandler(this.grid_DoubleClickRow);
			// 
			// documents
			// 
			this.documents.AllowAdd = false;
			this.documents.AllowDelete = false;
			ultraDataColumn1.DataType = typeof(long);
			ultraDataColumn1.ReadOnly = DefaultableBoolean.True;
			ultraDataColumn1.Tag = "ID";
			ultraDataColumn2.Tag = "Customer.Name";
			ultraDataColumn3.DataType = typeof(System.DateTime);
			ultraDataColumn3.Tag = "Date";
			ultraDataColumn4.DataType = typeof(decimal);
			ultraDataColumn4.Tag = "System.Decimal:NetTotal";
			ultraDataColumn5.DataType = typeof(decimal);
			ultraDataColumn5.Tag = "System.Decimal:VatTotal";
			ultraDataColumn6.DataType = typeof(decimal);
			ultraDataColumn6.Tag = "System.Decimal:GrossTotal";
			ultraDataColumn7.ReadOnly = DefaultableBoolean.True;
			ultraDataColumn7.Tag = "Name";
			ultraDataColumn8.DataType = typeof(DocumentStatus);
			ultraDataColumn8.ReadOnly = DefaultableBoolean.True;
			ultraDataColumn8.Tag = "Status";
			ultraDataColumn9.ReadOnly = DefaultableBoolean.True;
			ultraDataColumn9.Tag = "SendProviderActionsNames";
			ultraDataColumn10.DataType = typeof(System.Drawing.Image);
			ultraDataColumn10.ReadOnly = DefaultableBoolean.True;
			ultraDataColumn10.Tag = "SendProviderActionsImages";
			this.documents.Band.Columns.AddRange(new object[] {
				ultraDataColumn1,
				ultraDataColumn2,
				ultraDataColumn3,
				ultraDataColumn4,
				ultraDataColumn5,
				ultraDataColumn6,
				ultraDataColumn7,
				ultraDataColumn8,
				ultraDataColumn9,
				ultraDataColumn10});
			this.documents.Band.Key = "Document";
			this.documents.Grid = this.grid;
			this.documents.ReadOnly = true;
			this.documents.SelectCommand = null;
			this.documents.WinfraBand.DataSource = this.documents;
			this.documents.WinfraBand.Fields.Add("ID");
			this.documents.WinfraBand.Fields.Add("Date");
			this.documents.WinfraBand.Fields.Add("Customer.Name");
			this.documents.WinfraBand.Fields.Add("Name");
			this.documents.WinfraBand.Fields.Add("Status");
			this.documents.WinfraBand.Fields.Add("System.Decimal:NetTotal");
			this.documents.WinfraBand.Fields.Add("System.Decimal:VatTotal");
			this.documents.WinfraBand.Fields.Add("System.Decimal:GrossTotal");
			this.documents.WinfraBand.Fields.Add("SendProviderActionsNames");
			this.documents.WinfraBand.Fields.Add("SendProviderActionsImages");
			this.documents.WinfraBand.ObjectType = typeof(Document);
			this.documents.WinfraBand.ParentField = null;
			this.documents.WinfraBand.UltraDataBand = this.documents.Band;
			this.documents.AfterReload += new System.EventHandler(this.documents_AfterReload);
			// 
			// utm
			// 
			this.utm.DesignerFlags = 1;
			this.utm.DockWithinContainer = this;
			this.utm.ImageSizeSmall = new System.Drawing.Size(24, 24);
			this.utm.LockToolbars = true;
			this.utm.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
			this.utm.ShowFullMenusDelay = 500;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			buttonTool1.InstanceProps.IsFirstInGroup = true;
			buttonTool4.InstanceProps.IsFirstInGroup = true;
			buttonTool6.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[] {
				popupMenuTool1,
				buttonTool1,
				buttonTool2,
				buttonTool3,
				buttonTool4,
				buttonTool5,
				buttonTool6});
			ultraToolbar1.Text = "Vouchers";
			this.utm.Toolbars.AddRange(new UltraToolbar[] {
				ultraToolbar1});
			this.utm.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
			this.utm.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
			this.utm.ToolbarSettings.FillEntireRow = DefaultableBoolean.True;
			this.utm.ToolbarSettings.ToolDisplayStyle = ToolDisplayStyle.ImageAndText;
			this.utm.ToolbarSettings.ToolSpacing = 5;
			appearance9.Image = global::Alrato.Ff.App.Properties.Resources.invoice_zoom_24;
			buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
			buttonTool7.SharedPropsInternal.Caption = "Print Previe&w";
			appearance10.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
			buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
			buttonTool8.SharedPropsInternal.Caption = "&Print";
			appearance11.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_24;
			buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
			buttonTool9.SharedPropsInternal.Caption = "&Delete";
			appearance12.Image = global::Alrato.Ff.App.Properties.Resources.file_zoom_24;
			buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
			buttonTool10.SharedPropsInternal.Caption = "Print Preview Journal";
			appearance13.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
			buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
			buttonTool11.SharedPropsInternal.Caption = "Print Journal";
			appearance14.Image = global::Alrato.Ff.App.Properties.Resources.Excel_32;
			buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
			buttonTool12.SharedPropsInternal.Caption = "Export to Excel";
			appearance15.Image = global::Alrato.Ff.App.Properties.Resources.collection_accounting_24;
			popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
			popupMenuTool2.SharedPropsInternal.Caption = "&Actions";
			popupMenuTool2.SharedPropsInternal.CustomizerCaption = "Actions";
			popupMenuTool2.Tools.AddRange(new ToolBase[] {
				buttonTool13});
			appearance16.Image = global::Alrato.Ff.App.Properties.Resources.invoice_ok_24;
			buttonTool14.SharedPropsInternal.AppearancesLarge.Appearance = appearance16;
			appearance17.Image = global::Alrato.Ff.App.Properties.Resources.invoice_ok_24;
			buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
			buttonTool14.SharedPropsInternal.Caption = "Multi Send";
			this.utm.Tools.AddRange(new ToolBase[] {
				buttonTool7,
				buttonTool8,
				buttonTool9,
				buttonTool10,
				buttonTool11,
				buttonTool12,
				popupMenuTool2,
				buttonTool14});
			this.utm.ToolClick += new ToolClickEventHandler(this.utm_ToolClick);
			// 
			// _ControlBase_Toolbars_Dock_Area_Left
			// 
			this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
			this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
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
			this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
			this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(970, 35);
			this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
			this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 388);
			this._ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Top
			// 
			this._ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Top, null);
			this._ControlBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
			this._ControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
			this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(970, 35);
			this._ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.utm;
			// 
			// _ControlBase_Toolbars_Dock_Area_Bottom
			// 
			this._ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Bottom, null);
			this._ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
			this._ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 423);
			this._ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
			this._ControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(970, 0);
			this._ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utm;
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
			this.pnlFilter.Size = new System.Drawing.Size(970, 27);
			this.pnlFilter.TabIndex = 18;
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
			// statusDropDown
			// 
			this.bm.SetBindingExpression(this.statusDropDown, null);
			this.statusDropDown.DataEnabled = true;
			this.statusDropDown.DropDownStyle = DropDownStyle.DropDownList;
			this.statusDropDown.Location = new System.Drawing.Point(48, 3);
			this.statusDropDown.Name = "statusDropDown";
			this.statusDropDown.NoneSelectedText = "(Show all)";
			this.statusDropDown.Size = new System.Drawing.Size(144, 21);
			this.statusDropDown.TabIndex = 2;
			this.statusDropDown.Text = "Draft";
			this.statusDropDown.ValueChanged += new System.EventHandler(this.documentStatusDropDown1_ValueChanged);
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
			// tlpTypeFilter
			// 
			this.tlpTypeFilter.AutoSize = true;
			this.bm.SetBindingExpression(this.tlpTypeFilter, null);
			this.tlpTypeFilter.ColumnCount = 2;
			this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpTypeFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpTypeFilter.Controls.Add(this.lblDocType, 0, 0);
			this.tlpTypeFilter.Controls.Add(this.ddlDocTypes, 1, 0);
			this.tlpTypeFilter.Location = new System.Drawing.Point(509, 0);
			this.tlpTypeFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tlpTypeFilter.Name = "tlpTypeFilter";
			this.tlpTypeFilter.RowCount = 1;
			this.tlpTypeFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpTypeFilter.Size = new System.Drawing.Size(189, 27);
			this.tlpTypeFilter.TabIndex = 5;
			// 
			// lblDocType
			// 
			this.lblDocType.AutoSize = true;
			this.bm.SetBindingExpression(this.lblDocType, null);
			this.lblDocType.Location = new System.Drawing.Point(3, 3);
			this.lblDocType.Name = "lblDocType";
			this.lblDocType.Size = new System.Drawing.Size(33, 14);
			this.lblDocType.TabIndex = 3;
			this.lblDocType.Text = "Type:";
			// 
			// ddlDocTypes
			// 
			this.bm.SetBindingExpression(this.ddlDocTypes, null);
			this.ddlDocTypes.DataEnabled = true;
			this.ddlDocTypes.DropDownStyle = DropDownStyle.DropDownList;
			this.ddlDocTypes.Location = new System.Drawing.Point(42, 3);
			this.ddlDocTypes.Name = "ddlDocTypes";
			this.ddlDocTypes.NoneSelectedText = null;
			this.ddlDocTypes.Size = new System.Drawing.Size(144, 21);
			this.ddlDocTypes.TabIndex = 24;
			this.ddlDocTypes.ValueChanged += new System.EventHandler(this.ddlDocTypes_ValueChanged);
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
			this.tlpSearchFilter.Location = new System.Drawing.Point(704, 0);
			this.tlpSearchFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tlpSearchFilter.Name = "tlpSearchFilter";
			this.tlpSearchFilter.RowCount = 1;
			this.tlpSearchFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSearchFilter.Size = new System.Drawing.Size(164, 27);
			this.tlpSearchFilter.TabIndex = 7;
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
			ultraToolTipInfo1.ToolTipText = "Case Sensitive";
			this.ultraToolTipManager1.SetUltraToolTip(this.txtSearch, ultraToolTipInfo1);
			this.txtSearch.ValueChanged += new System.EventHandler(this.txtSearch_ValueChanged);
			// 
			// ultraToolTipManager1
			// 
			this.ultraToolTipManager1.ContainingControl = this;
			// 
			// DocumentsJournalControl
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
			this.Name = "DocumentsJournalControl";
			this.Size = new System.Drawing.Size(970, 423);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utm)).EndInit();
			this.pnlFilter.ResumeLayout(false);
			this.pnlFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusDropDown)).EndInit();
			this.tlpTypeFilter.ResumeLayout(false);
			this.tlpTypeFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ddlDocTypes)).EndInit();
			this.tlpSearchFilter.ResumeLayout(false);
			this.tlpSearchFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
