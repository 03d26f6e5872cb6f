namespace Alrato.Ff.App.UI.Journal {
    partial class TurnoverJournalControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ITurnoverDocument", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Customer.Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Date", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TurnoverNet");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TurnoverVat");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TurnoverGross");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SendProviderActionsNames");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SendProviderActionsImages");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TurnoverRoundingAmount");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "TurnoverNet", 3, true, "ITurnoverDocument", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings2 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "TurnoverVat", 4, true, "ITurnoverDocument", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings3 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "TurnoverGross", 5, true, "ITurnoverDocument", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings4 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "TurnoverRoundingAmount", 10, true, "ITurnoverDocument", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Customer.Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Date");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TurnoverNet");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TurnoverVat");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TurnoverGross");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Status");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SendProviderActionsNames");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SendProviderActionsImages");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TurnoverRoundingAmount");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Vouchers");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Actions");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewJournal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintJournal");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SalesAccountReport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintJournal");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreviewJournal");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportToExcel");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Actions");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MultiSend");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MultiSend");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SalesAccountReport");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.grid = new DataGrid();
            this.documents = new Alrato.WinForms.Data.WinfraDataSource();
            this.statusDropDown = new Alrato.Ff.App.UI.General.DocumentStatusDropDown();
            this.statusLabel = new Infragistics.Win.Misc.UltraLabel();
            this.utm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.pnlFilter = new System.Windows.Forms.FlowLayoutPanel();
            this.journalDateFilterControl1 = new JournalDateFilterControl();
            this.tlpSearchFilter = new System.Windows.Forms.TableLayoutPanel();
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
            ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.IntegerNonNegative;
            ultraGridColumn1.Width = 30;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = "Customer";
            ultraGridColumn2.Header.VisiblePosition = 4;
            ultraGridColumn2.Width = 109;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 1;
            ultraGridColumn3.Width = 77;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance1.TextHAlignAsString = "Right";
            ultraGridColumn4.CellAppearance = appearance1;
            ultraGridColumn4.Format = "n";
            appearance2.TextHAlignAsString = "Right";
            ultraGridColumn4.Header.Appearance = appearance2;
            ultraGridColumn4.Header.Caption = "Net total";
            ultraGridColumn4.Header.VisiblePosition = 5;
            ultraGridColumn4.Width = 68;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance3.TextHAlignAsString = "Right";
            ultraGridColumn5.CellAppearance = appearance3;
            ultraGridColumn5.Format = "n";
            appearance4.TextHAlignAsString = "Right";
            ultraGridColumn5.Header.Appearance = appearance4;
            ultraGridColumn5.Header.Caption = "VAT";
            ultraGridColumn5.Header.VisiblePosition = 6;
            ultraGridColumn5.Width = 66;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance5.TextHAlignAsString = "Right";
            ultraGridColumn6.CellAppearance = appearance5;
            ultraGridColumn6.Format = "n";
            appearance6.TextHAlignAsString = "Right";
            ultraGridColumn6.Header.Appearance = appearance6;
            ultraGridColumn6.Header.Caption = "Gross total";
            ultraGridColumn6.Header.VisiblePosition = 7;
            ultraGridColumn6.Width = 63;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.Caption = "Document";
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn7.Width = 116;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Width = 57;
            ultraGridColumn9.Header.VisiblePosition = 9;
            ultraGridColumn9.Width = 103;
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn10.CellAppearance = appearance7;
            ultraGridColumn10.Header.VisiblePosition = 10;
            ultraGridColumn10.Width = 103;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance8.TextHAlignAsString = "Right";
            ultraGridColumn11.CellAppearance = appearance8;
            ultraGridColumn11.Format = "n";
            ultraGridColumn11.Header.VisiblePosition = 8;
            ultraGridColumn11.Width = 63;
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
            ultraGridColumn11});
            appearance9.TextHAlignAsString = "Right";
            summarySettings1.Appearance = appearance9;
            summarySettings1.DisplayFormat = "{0:n}";
            summarySettings1.GroupBySummaryValueAppearance = appearance10;
            appearance11.TextHAlignAsString = "Right";
            summarySettings2.Appearance = appearance11;
            summarySettings2.DisplayFormat = "{0:n}";
            summarySettings2.GroupBySummaryValueAppearance = appearance12;
            appearance13.TextHAlignAsString = "Right";
            summarySettings3.Appearance = appearance13;
            summarySettings3.DisplayFormat = "{0:n}";
            summarySettings3.GroupBySummaryValueAppearance = appearance14;
            appearance15.TextHAlignAsString = "Right";
            summarySettings4.Appearance = appearance15;
            summarySettings4.DisplayFormat = "{0:n}";
            summarySettings4.GroupBySummaryValueAppearance = appearance16;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1,
            summarySettings2,
            summarySettings3,
            summarySettings4});
            ultraGridBand1.SummaryFooterCaption = "Sum";
            this.grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grid.DisplayLayout.GroupByBox.Hidden = true;
            this.grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.EntireColumn;
            appearance17.TextHAlignAsString = "Left";
            this.grid.DisplayLayout.Override.HeaderAppearance = appearance17;
            this.grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.grid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EnableDirtyDetection = false;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.Location = new System.Drawing.Point(0, 121);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(827, 302);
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
            ultraDataColumn4.Tag = "TurnoverNet";
            ultraDataColumn5.DataType = typeof(decimal);
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn5.Tag = "TurnoverVat";
            ultraDataColumn6.DataType = typeof(decimal);
            ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn6.Tag = "TurnoverGross";
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn7.Tag = "Name";
            ultraDataColumn8.DataType = typeof(Alrato.Ff.Core.Entities.DocumentStatus);
            ultraDataColumn8.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn8.Tag = "Status";
            ultraDataColumn9.DataType = typeof(object);
            ultraDataColumn9.Tag = "SendProviderActionsNames";
            ultraDataColumn10.DataType = typeof(object);
            ultraDataColumn10.Tag = "SendProviderActionsImages";
            ultraDataColumn11.DataType = typeof(decimal);
            ultraDataColumn11.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn11.Tag = "TurnoverRoundingAmount";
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
            ultraDataColumn10,
            ultraDataColumn11});
            this.documents.Band.Key = "ITurnoverDocument";
            this.documents.Grid = this.grid;
            this.documents.ReadOnly = true;
            this.documents.SelectCommand = null;
            this.documents.WinfraBand.DataSource = this.documents;
            this.documents.WinfraBand.Fields.Add("ID");
            this.documents.WinfraBand.Fields.Add("Date");
            this.documents.WinfraBand.Fields.Add("Customer.Name");
            this.documents.WinfraBand.Fields.Add("Name");
            this.documents.WinfraBand.Fields.Add("Status");
            this.documents.WinfraBand.Fields.Add("TurnoverNet");
            this.documents.WinfraBand.Fields.Add("TurnoverVat");
            this.documents.WinfraBand.Fields.Add("TurnoverGross");
            this.documents.WinfraBand.Fields.Add("SendProviderActionsNames");
            this.documents.WinfraBand.Fields.Add("SendProviderActionsImages");
            this.documents.WinfraBand.Fields.Add("TurnoverRoundingAmount");
            this.documents.WinfraBand.ObjectType = typeof(Alrato.Ff.Core.Entities.ITurnoverDocument);
            this.documents.WinfraBand.ParentField = null;
            this.documents.WinfraBand.UltraDataBand = this.documents.Band;
            this.documents.AfterReload += new System.EventHandler(this.documents_AfterReload);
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
            this.statusDropDown.ValueChanged += new System.EventHandler(this.TurnovertatusDropDown1_ValueChanged);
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
            buttonTool6,
            buttonTool7});
            ultraToolbar1.Text = "Vouchers";
            this.utm.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.utm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.utm.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utm.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utm.ToolbarSettings.ToolSpacing = 5;
            appearance18.Image = global::Alrato.Ff.App.Properties.Resources.invoice_zoom_24;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool8.SharedPropsInternal.Caption = "Print Previe&w";
            appearance19.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
            buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            buttonTool9.SharedPropsInternal.Caption = "&Print";
            appearance20.Image = global::Alrato.Ff.App.Properties.Resources.document_remove_24;
            buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            buttonTool10.SharedPropsInternal.Caption = "&Delete";
            appearance21.Image = global::Alrato.Ff.App.Properties.Resources.printer_24;
            buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            buttonTool11.SharedPropsInternal.Caption = "Print Journal";
            appearance22.Image = global::Alrato.Ff.App.Properties.Resources.file_zoom_24;
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            buttonTool12.SharedPropsInternal.Caption = "Print Preview Journal";
            appearance23.Image = global::Alrato.Ff.App.Properties.Resources.Excel_32;
            buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            buttonTool13.SharedPropsInternal.Caption = "Export to Excel";
            appearance24.Image = global::Alrato.Ff.App.Properties.Resources.collection_accounting_24;
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            popupMenuTool2.SharedPropsInternal.Caption = "&Actions";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool14});
            appearance25.Image = global::Alrato.Ff.App.Properties.Resources.invoice_ok_24;
            buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            buttonTool15.SharedPropsInternal.Caption = "&Multi Send";
            appearance26.Image = global::Alrato.Ff.App.Properties.Resources.company__32;
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            buttonTool16.SharedPropsInternal.Caption = "Sales Account Report";
            buttonTool16.SharedPropsInternal.Visible = false;
            this.utm.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            popupMenuTool2,
            buttonTool15,
            buttonTool16});
            this.utm.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utm_ToolClick);
            // 
            // _ControlBase_Toolbars_Dock_Area_Left
            // 
            this._ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Left, null);
            this._ControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 94);
            this._ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
            this._ControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 329);
            this._ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.utm;
            // 
            // _ControlBase_Toolbars_Dock_Area_Right
            // 
            this._ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this.bm.SetBindingExpression(this._ControlBase_Toolbars_Dock_Area_Right, null);
            this._ControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(827, 94);
            this._ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
            this._ControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 329);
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
            this._ControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(827, 94);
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
            this.pnlFilter.Location = new System.Drawing.Point(0, 94);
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
            this.tlpSearchFilter.TabIndex = 9;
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
            // TurnoverJournalControl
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
            this.Name = "TurnoverJournalControl";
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

        #endregion

        private DataGrid grid;
        private Alrato.WinForms.Data.WinfraDataSource documents;
        private Alrato.Ff.App.UI.General.DocumentStatusDropDown statusDropDown;
        private Infragistics.Win.Misc.UltraLabel statusLabel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utm;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.FlowLayoutPanel pnlFilter;
        private JournalDateFilterControl journalDateFilterControl1;
        private System.Windows.Forms.TableLayoutPanel tlpSearchFilter;
        private Infragistics.Win.Misc.UltraLabel searchLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSearch;
    }
}
