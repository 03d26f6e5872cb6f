/*
 * Shows VAT totals for a date range as two Infragistics grids, one per VAT rate and one per VAT
 * group, with an option to leave out open documents. The control acts as the IVatReportView for a
 * VatReportController that it creates itself. Both the Load event and any change to the date
 * filter or checkbox call the controller's ReloadReport. The view exposes the filter values
 * through read-only properties. The VatRates and VatGroups setters turn the supplied amounts into
 * sorted GridEntry rows, bind them and reformat each grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Statistics;
using Alrato.Ff.App.UI.Journal;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Alrato.Ff.Core;

namespace Alrato.Ff.App.UI.Statistics {
  public class VatReportControl : ControlBase, IVatReportView {

    #region Private Fields

    private IContainer components;
    private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Top;
    private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Bottom;
    private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Right;
    private UltraToolbarsDockArea _ControlBase_Toolbars_Dock_Area_Left;
    private System.Windows.Forms.Panel ControlBase_Fill_Panel;
    private UltraToolbarsManager utm;
    private JournalDateFilterControl dateFilter;
    private DataGrid gridVatGroups;
    private UltraCheckEditor chkExcludeOpen;
    private UltraExpandableGroupBox groupVatGroups;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
    private UltraExpandableGroupBox groupVatRates;
    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
    private DataGrid gridVatRates;
    private System.Windows.Forms.Panel panel1;
    private UltraSplitter ultraSplitter1;
    private UltraToolTipManager ultraToolTipManager1;

    /// <summary>
    /// Stays true until the constructor finishes, so filterControlsChanged ignores the default
    /// dates set there, and the first reload comes from Load.
    /// </summary>
    private readonly bool initializing = true;

    #endregion

    #region Constructors

    public VatReportControl() {
      InitializeComponent();
      // The default range runs from one year before today up to today, for example from the same
      // day last year to today, with no time part.
      dateFilter.dtFrom.Value = DateTime.Now.Date.AddYears(-1);
      dateFilter.dtTo.Value = DateTime.Now.Date;
      chkExcludeOpen.Text = Dialogs.Stats_VatReport_chkExcludeOpen_Text;
      utm.Tools["ExportToExcel"].SharedProps.Caption = Dialogs.ToolbarExportToExcel;
      groupVatGroups.Text = Strings.SummaryPerVatGroup;
      groupVatRates.Text = Strings.SummaryPerVatRate;
      // Replaces the designer's fixed tooltip text with the localized one.
      ultraToolTipManager1.SetUltraToolTip(chkExcludeOpen, new UltraToolTipInfo {
        ToolTipText = Dialogs.Stats_VatReport_chkExcludeOpen_Tooltip
      });
      initializing = false;
    }

    #endregion

    private void VatReportControl_Load(object sender, EventArgs e) {
      Controller.ReloadReport();
    }

    #region ControlBase

    /// <summary>
    /// The base class uses this factory, which is why the cast in Controller below always finds a
    /// VatReportController.
    /// </summary>
    protected override ControlControllerBase CreateController() {
      return new VatReportController(this);
    }
    public new VatReportController Controller {
      get { return (VatReportController)base.Controller;}
    }
    private void utm_ToolClick(object sender, ToolClickEventArgs e) {
      Controller.OnToolClick(e.Tool.Key);
    }

    private void filterControlsChanged(object sender, EventArgs e) {
      if (initializing) return;
      Controller.ReloadReport();
    }

    /// <summary>
    /// Expects band 0 to hold the four GridEntry columns in declared order: name, net, gross, VAT.
    /// Captions and formats are reapplied on every bind.
    /// </summary>
    private void ApplyFormattingToGrid(UltraGrid grid, String keyColumnCaption) {
      var network = Controller.Context.CompanyProfile.BaseCurrency.FormatString;
      grid.DisplayLayout.Bands[0].Columns[0].Header.Caption = keyColumnCaption;
      grid.DisplayLayout.Bands[0].Columns[1].Header.Caption = Dialogs.GridNetTotal;
      grid.DisplayLayout.Bands[0].Columns[2].Header.Caption = Dialogs.GridGrossTotal;
      grid.DisplayLayout.Bands[0].Columns[3].Header.Caption = Dialogs.Vat;
      grid.DisplayLayout.Bands[0].Columns[1].Format = network;
      grid.DisplayLayout.Bands[0].Columns[2].Format = network;
      grid.DisplayLayout.Bands[0].Columns[3].Format = network;
      // Summaries persist across rebinds, so this check stops each reload from adding another
      // three sum rows. Indices 0 to 2 follow the order of the Add calls.
      if (grid.DisplayLayout.Bands[0].Summaries.Count == 0) {
        grid.DisplayLayout.Bands[0].SummaryFooterCaption = Dialogs.GridTotal;
        grid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Sum, grid.DisplayLayout.Bands[0].Columns[1]);
        // For example, a currency format string of "N2" gives a display format of "{0:N2}".
        grid.DisplayLayout.Bands[0].Summaries[0].DisplayFormat = "{0:" + network + "}";
        grid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Sum, grid.DisplayLayout.Bands[0].Columns[2]);
        grid.DisplayLayout.Bands[0].Summaries[1].DisplayFormat = "{0:" + network + "}";
        grid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Sum, grid.DisplayLayout.Bands[0].Columns[3]);
        grid.DisplayLayout.Bands[0].Summaries[2].DisplayFormat = "{0:" + network + "}";
      }
    }

    #endregion

    #region IVatReportView Members

    public DateTime FromDate {
      // Takes only the date part, so a time picked in the editor cannot shift the range.
      get { return dateFilter.dtFrom.DateTime.Date; }
    }

    public DateTime ToDate {
      get { return dateFilter.dtTo.DateTime.Date; }
    }

    public bool ExcludeOpenDocs {
      get { return chkExcludeOpen.Checked; }
    }

    public IEnumerable<VatSpecifiedAmount> VatRates {
      set {
        // Rows are ordered by numeric rate ascending. The label adds " %" to RatePercent, so 7
        // becomes "7 %".
        gridVatRates.DataSource = value.OrderBy(vsa => vsa.VatCode.Rate)
          .Select(entry => new GridEntry(entry.VatCode.RatePercent + " %", entry))
          .ToList();
        ApplyFormattingToGrid(gridVatRates, Dialogs.Rate);
      }
    }

    public Dictionary<VatGroup, VatSpecifiedAmount> VatGroups {
      set {
        // Groups are ordered by their display text, not by key value, and entries with equal text
        // keep their input order.
        gridVatGroups.DataSource = value.OrderBy(kvp => kvp.Key.ToString())
          .Select(entry => new GridEntry(entry.Key.ToString(), entry.Value))
          .ToList();
        ApplyFormattingToGrid(gridVatGroups, Dialogs.VatGroup);
      }
    }
    #endregion

    #region Dispose

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// The toolbar and tooltip managers are registered in components, so Dispose releases them.
    /// Captions and tooltip text set here are later overwritten by the constructor.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      var ultraToolbar1 = new UltraToolbar("UltraToolbar1");
      var buttonTool1 = new ButtonTool("ExportToExcel");
      var buttonTool2 = new ButtonTool("ExportToExcel");
      var appearance1 = new Infragistics.Win.Appearance();
      var appearance2 = new Infragistics.Win.Appearance();
      var appearance3 = new Infragistics.Win.Appearance();
      var appearance4 = new Infragistics.Win.Appearance();
      var appearance5 = new Infragistics.Win.Appearance();
      var appearance6 = new Infragistics.Win.Appearance();
      var appearance7 = new Infragistics.Win.Appearance();
      var appearance8 = new Infragistics.Win.Appearance();
      var appearance9 = new Infragistics.Win.Appearance();
      var appearance10 = new Infragistics.Win.Appearance();
      var appearance11 = new Infragistics.Win.Appearance();
      var appearance12 = new Infragistics.Win.Appearance();
      var appearance13 = new Infragistics.Win.Appearance();
      var appearance14 = new Infragistics.Win.Appearance();
      var appearance15 = new Infragistics.Win.Appearance();
      var appearance16 = new Infragistics.Win.Appearance();
      var appearance17 = new Infragistics.Win.Appearance();
      var appearance18 = new Infragistics.Win.Appearance();
      var appearance19 = new Infragistics.Win.Appearance();
      var appearance20 = new Infragistics.Win.Appearance();
      var appearance21 = new Infragistics.Win.Appearance();
      var appearance22 = new Infragistics.Win.Appearance();
      var appearance23 = new Infragistics.Win.Appearance();
      var appearance24 = new Infragistics.Win.Appearance();
      var appearance25 = new Infragistics.Win.Appearance();
      var appearance26 = new Infragistics.Win.Appearance();
      var ultraToolTipInfo1 = new UltraToolTipInfo("Do not include unpaid invoices in the Report", ToolTipImage.Default, null, DefaultableBoolean.Default);
      utm = new UltraToolbarsManager(components);
      ControlBase_Fill_Panel = new System.Windows.Forms.Panel();
      panel1 = new System.Windows.Forms.Panel();
      groupVatGroups = new UltraExpandableGroupBox();
      ultraExpandableGroupBoxPanel2 = new UltraExpandableGroupBoxPanel();
      gridVatGroups = new DataGrid();
      ultraSplitter1 = new UltraSplitter();
      groupVatRates = new UltraExpandableGroupBox();
      ultraExpandableGroupBoxPanel1 = new UltraExpandableGroupBoxPanel();
      gridVatRates = new DataGrid();
      chkExcludeOpen = new UltraCheckEditor();
      dateFilter = new JournalDateFilterControl();
      _ControlBase_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
      _ControlBase_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
      _ControlBase_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
      _ControlBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
      ultraToolTipManager1 = new UltraToolTipManager(components);
      ((ISupportInitialize)utm).BeginInit();
      ControlBase_Fill_Panel.SuspendLayout();
      panel1.SuspendLayout();
      ((ISupportInitialize)groupVatGroups).BeginInit();
      groupVatGroups.SuspendLayout();
      ultraExpandableGroupBoxPanel2.SuspendLayout();
      ((ISupportInitialize)gridVatGroups).BeginInit();
      ((ISupportInitialize)groupVatRates).BeginInit();
      groupVatRates.SuspendLayout();
      ultraExpandableGroupBoxPanel1.SuspendLayout();
      ((ISupportInitialize)gridVatRates).BeginInit();
      ((ISupportInitialize)chkExcludeOpen).BeginInit();
      ((ISupportInitialize)this).BeginInit();
      SuspendLayout();
      // 
      // utm
      // 
      utm.DesignerFlags = 1;
      utm.DockWithinContainer = this;
      utm.ImageSizeSmall = new Size(24, 24);
      utm.LockToolbars = true;
      utm.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
      ultraToolbar1.DockedColumn = 0;
      ultraToolbar1.DockedRow = 0;
      ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[] { buttonTool1 });
      ultraToolbar1.Text = "UltraToolbar1";
      utm.Toolbars.AddRange(new UltraToolbar[] { ultraToolbar1 });
      utm.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
      utm.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
      utm.ToolbarSettings.FillEntireRow = DefaultableBoolean.True;
      utm.ToolbarSettings.ToolDisplayStyle = ToolDisplayStyle.ImageAndText;
      utm.ToolbarSettings.ToolSpacing = 5;
      appearance1.Image = Properties.Resources.Excel_32;
      buttonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance1;
      appearance2.Image = Properties.Resources.Excel_32;
      buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
      buttonTool2.SharedPropsInternal.Caption = "Export To Excel";
      buttonTool2.SharedPropsInternal.DisplayStyle = ToolDisplayStyle.ImageAndText;
      utm.Tools.AddRange(new ToolBase[] { buttonTool2 });
      utm.ToolClick += utm_ToolClick;
      // 
      // ControlBase_Fill_Panel
      // 
      bm.SetBindingExpression(ControlBase_Fill_Panel, null);
      ControlBase_Fill_Panel.Controls.Add(panel1);
      ControlBase_Fill_Panel.Controls.Add(chkExcludeOpen);
      ControlBase_Fill_Panel.Controls.Add(dateFilter);
      ControlBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
      ControlBase_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      ControlBase_Fill_Panel.Location = new Point(0, 35);
      ControlBase_Fill_Panel.Name = "ControlBase_Fill_Panel";
      ControlBase_Fill_Panel.Size = new Size(538, 436);
      ControlBase_Fill_Panel.TabIndex = 0;
      // 
      // panel1
      // 
      panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
        | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      bm.SetBindingExpression(panel1, null);
      panel1.Controls.Add(groupVatGroups);
      panel1.Controls.Add(ultraSplitter1);
      panel1.Controls.Add(groupVatRates);
      panel1.Location = new Point(0, 59);
      panel1.Name = "panel1";
      panel1.Size = new Size(538, 377);
      panel1.TabIndex = 8;
      // 
      // groupVatGroups
      // 
      bm.SetBindingExpression(groupVatGroups, null);
      groupVatGroups.Controls.Add(ultraExpandableGroupBoxPanel2);
      groupVatGroups.Dock = System.Windows.Forms.DockStyle.Fill;
      groupVatGroups.ExpandedSize = new Size(538, 196);
      groupVatGroups.Location = new Point(0, 181);
      groupVatGroups.Name = "groupVatGroups";
      groupVatGroups.Size = new Size(538, 196);
      groupVatGroups.TabIndex = 7;
      groupVatGroups.Text = "VAT Group Summary";
      // 
      // ultraExpandableGroupBoxPanel2
      // 
      bm.SetBindingExpression(ultraExpandableGroupBoxPanel2, null);
      ultraExpandableGroupBoxPanel2.Controls.Add(gridVatGroups);
      ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      ultraExpandableGroupBoxPanel2.Location = new Point(3, 19);
      ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
      ultraExpandableGroupBoxPanel2.Size = new Size(532, 174);
      ultraExpandableGroupBoxPanel2.TabIndex = 0;
      // 
      // gridVatGroups
      // 
      bm.SetBindingExpression(gridVatGroups, null);
      gridVatGroups.DefaultCell = null;
      appearance3.BackColor = SystemColors.Window;
      appearance3.BorderColor = SystemColors.InactiveCaption;
      gridVatGroups.DisplayLayout.Appearance = appearance3;
      gridVatGroups.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
      gridVatGroups.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
      appearance4.BackColor = SystemColors.ActiveBorder;
      appearance4.BackColor2 = SystemColors.ControlDark;
      appearance4.BackGradientStyle = GradientStyle.Vertical;
      appearance4.BorderColor = SystemColors.Window;
      gridVatGroups.DisplayLayout.GroupByBox.Appearance = appearance4;
      appearance5.ForeColor = SystemColors.GrayText;
      gridVatGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance5;
      gridVatGroups.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
      gridVatGroups.DisplayLayout.GroupByBox.Hidden = true;
      appearance6.BackColor = SystemColors.ControlLightLight;
      appearance6.BackColor2 = SystemColors.Control;
      appearance6.BackGradientStyle = GradientStyle.Horizontal;
      appearance6.ForeColor = SystemColors.GrayText;
      gridVatGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance6;
      gridVatGroups.DisplayLayout.MaxColScrollRegions = 1;
      gridVatGroups.DisplayLayout.MaxRowScrollRegions = 1;
      appearance7.BackColor = SystemColors.Window;
      appearance7.ForeColor = SystemColors.ControlText;
      gridVatGroups.DisplayLayout.Override.ActiveCellAppearance = appearance7;
      appearance8.BackColor = SystemColors.Highlight;
      appearance8.ForeColor = SystemColors.HighlightText;
      gridVatGroups.DisplayLayout.Override.ActiveRowAppearance = appearance8;
      gridVatGroups.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
      gridVatGroups.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
      appearance9.BackColor = SystemColors.Window;
      gridVatGroups.DisplayLayout.Override.CardAreaAppearance = appearance9;
      appearance10.BorderColor = Color.Silver;
      appearance10.TextTrimming = TextTrimming.EllipsisCharacter;
      gridVatGroups.DisplayLayout.Override.CellAppearance = appearance10;
      gridVatGroups.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
      gridVatGroups.DisplayLayout.Override.CellPadding = 0;
      appearance11.BackColor = SystemColors.Control;
      appearance11.BackColor2 = SystemColors.ControlDark;
      appearance11.BackGradientAlignment = GradientAlignment.Element;
      appearance11.BackGradientStyle = GradientStyle.Horizontal;
      appearance11.BorderColor = SystemColors.Window;
      gridVatGroups.DisplayLayout.Override.GroupByRowAppearance = appearance11;
      appearance12.TextHAlignAsString = "Left";
      gridVatGroups.DisplayLayout.Override.HeaderAppearance = appearance12;
      gridVatGroups.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
      gridVatGroups.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
      appearance13.BackColor = SystemColors.Window;
      appearance13.BorderColor = Color.Silver;
      gridVatGroups.DisplayLayout.Override.RowAppearance = appearance13;
      gridVatGroups.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
      appearance14.BackColor = SystemColors.ControlLight;
      gridVatGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
      gridVatGroups.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
      gridVatGroups.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
      gridVatGroups.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
      gridVatGroups.Dock = System.Windows.Forms.DockStyle.Fill;
      gridVatGroups.Location = new Point(0, 0);
      gridVatGroups.Name = "gridVatGroups";
      gridVatGroups.Size = new Size(532, 174);
      gridVatGroups.TabIndex = 2;
      gridVatGroups.Text = "dataGrid2";
      // 
      // ultraSplitter1
      // 
      ultraSplitter1.BackColor = SystemColors.Control;
      bm.SetBindingExpression(ultraSplitter1, null);
      ultraSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
      ultraSplitter1.Location = new Point(0, 171);
      ultraSplitter1.Name = "ultraSplitter1";
      ultraSplitter1.RestoreExtent = 171;
      ultraSplitter1.Size = new Size(538, 10);
      ultraSplitter1.TabIndex = 10;
      // 
      // groupVatRates
      // 
      bm.SetBindingExpression(groupVatRates, null);
      groupVatRates.Controls.Add(ultraExpandableGroupBoxPanel1);
      groupVatRates.Dock = System.Windows.Forms.DockStyle.Top;
      groupVatRates.ExpandedSize = new Size(538, 171);
      groupVatRates.Location = new Point(0, 0);
      groupVatRates.Name = "groupVatRates";
      groupVatRates.Size = new Size(538, 171);
      groupVatRates.TabIndex = 6;
      groupVatRates.Text = "VAT Rates Summary";
      // 
      // ultraExpandableGroupBoxPanel1
      // 
      bm.SetBindingExpression(ultraExpandableGroupBoxPanel1, null);
      ultraExpandableGroupBoxPanel1.Controls.Add(gridVatRates);
      ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      ultraExpandableGroupBoxPanel1.Location = new Point(3, 19);
      ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
      ultraExpandableGroupBoxPanel1.Size = new Size(532, 149);
      ultraExpandableGroupBoxPanel1.TabIndex = 0;
      // 
      // gridVatRates
      // 
      bm.SetBindingExpression(gridVatRates, null);
      gridVatRates.DefaultCell = null;
      appearance15.BackColor = SystemColors.Window;
      appearance15.BorderColor = SystemColors.InactiveCaption;
      gridVatRates.DisplayLayout.Appearance = appearance15;
      gridVatRates.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
      gridVatRates.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
      appearance16.BackColor = SystemColors.ActiveBorder;
      appearance16.BackColor2 = SystemColors.ControlDark;
      appearance16.BackGradientStyle = GradientStyle.Vertical;
      appearance16.BorderColor = SystemColors.Window;
      gridVatRates.DisplayLayout.GroupByBox.Appearance = appearance16;
      appearance17.ForeColor = SystemColors.GrayText;
      gridVatRates.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
      gridVatRates.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
      gridVatRates.DisplayLayout.GroupByBox.Hidden = true;
      appearance18.BackColor = SystemColors.ControlLightLight;
      appearance18.BackColor2 = SystemColors.Control;
      appearance18.BackGradientStyle = GradientStyle.Horizontal;
      appearance18.ForeColor = SystemColors.GrayText;
      gridVatRates.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
      gridVatRates.DisplayLayout.MaxColScrollRegions = 1;
      gridVatRates.DisplayLayout.MaxRowScrollRegions = 1;
      appearance19.BackColor = SystemColors.Window;
      appearance19.ForeColor = SystemColors.ControlText;
      gridVatRates.DisplayLayout.Override.ActiveCellAppearance = appearance19;
      appearance20.BackColor = SystemColors.Highlight;
      appearance20.ForeColor = SystemColors.HighlightText;
      gridVatRates.DisplayLayout.Override.ActiveRowAppearance = appearance20;
      gridVatRates.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
      gridVatRates.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
      appearance21.BackColor = SystemColors.Window;
      gridVatRates.DisplayLayout.Override.CardAreaAppearance = appearance21;
      appearance22.BorderColor = Color.Silver;
      appearance22.TextTrimming = TextTrimming.EllipsisCharacter;
      gridVatRates.DisplayLayout.Override.CellAppearance = appearance22;
      gridVatRates.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
      gridVatRates.DisplayLayout.Override.CellPadding = 0;
      appearance23.BackColor = SystemColors.Control;
      appearance23.BackColor2 = SystemColors.ControlDark;
      appearance23.BackGradientAlignment = GradientAlignment.Element;
      appearance23.BackGradientStyle = GradientStyle.Horizontal;
      appearance23.BorderColor = SystemColors.Window;
      gridVatRates.DisplayLayout.Override.GroupByRowAppearance = appearance23;
      appearance24.TextHAlignAsString = "Left";
      gridVatRates.DisplayLayout.Override.HeaderAppearance = appearance24;
      gridVatRates.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
      gridVatRates.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
      appearance25.BackColor = SystemColors.Window;
      appearance25.BorderColor = Color.Silver;
      gridVatRates.DisplayLayout.Override.RowAppearance = appearance25;
      gridVatRates.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
      appearance26.BackColor = SystemColors.ControlLight;
      gridVatRates.DisplayLayout.Override.TemplateAddRowAppearance = appearance26;
      gridVatRates.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
      gridVatRates.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
      gridVatRates.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
      gridVatRates.Dock = System.Windows.Forms.DockStyle.Fill;
      gridVatRates.Location = new Point(0, 0);
      gridVatRates.Name = "gridVatRates";
      gridVatRates.Size = new Size(532, 149);
      gridVatRates.TabIndex = 2;
      gridVatRates.Text = "dataGrid1";
      // 
      // chkExcludeOpen
      // 
      chkExcludeOpen.AutoSize = true;
      bm.SetBindingExpression(chkExcludeOpen, null);
      chkExcludeOpen.Location = new Point(3, 36);
      chkExcludeOpen.Name = "chkExcludeOpen";
      chkExcludeOpen.Size = new Size(137, 17);
      chkExcludeOpen.TabIndex = 3;
      chkExcludeOpen.Text = "Exclude Open Invoices";
      ultraToolTipInfo1.ToolTipText = "Do not include unpaid invoices in the Report";
      ultraToolTipManager1.SetUltraToolTip(chkExcludeOpen, ultraToolTipInfo1);
      chkExcludeOpen.CheckedChanged += filterControlsChanged;
      // 
      // dateFilter
      // 
      bm.SetBindingExpression(dateFilter, null);
      dateFilter.Location = new Point(3, 3);
      dateFilter.Name = "dateFilter";
      dateFilter.Size = new Size(418, 27);
      dateFilter.TabIndex = 0;
      dateFilter.FromDateChanged += filterControlsChanged;
      dateFilter.ToDateChanged += filterControlsChanged;
      // 
      // _ControlBase_Toolbars_Dock_Area_Left
      // 
      _ControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      _ControlBase_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
      bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Left, null);
      _ControlBase_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
      _ControlBase_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
      _ControlBase_Toolbars_Dock_Area_Left.Location = new Point(0, 35);
      _ControlBase_Toolbars_Dock_Area_Left.Name = "_ControlBase_Toolbars_Dock_Area_Left";
      _ControlBase_Toolbars_Dock_Area_Left.Size = new Size(0, 436);
      _ControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = utm;
      // 
      // _ControlBase_Toolbars_Dock_Area_Right
      // 
      _ControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      _ControlBase_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
      bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Right, null);
      _ControlBase_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
      _ControlBase_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
      _ControlBase_Toolbars_Dock_Area_Right.Location = new Point(538, 35);
      _ControlBase_Toolbars_Dock_Area_Right.Name = "_ControlBase_Toolbars_Dock_Area_Right";
      _ControlBase_Toolbars_Dock_Area_Right.Size = new Size(0, 436);
      _ControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = utm;
      // 
      // _ControlBase_Toolbars_Dock_Area_Top
      // 
      _ControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      _ControlBase_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
      bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Top, null);
      _ControlBase_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
      _ControlBase_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
      _ControlBase_Toolbars_Dock_Area_Top.Location = new Point(0, 0);
      _ControlBase_Toolbars_Dock_Area_Top.Name = "_ControlBase_Toolbars_Dock_Area_Top";
      _ControlBase_Toolbars_Dock_Area_Top.Size = new Size(538, 35);
      _ControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = utm;
      // 
      // _ControlBase_Toolbars_Dock_Area_Bottom
      // 
      _ControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      _ControlBase_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
      bm.SetBindingExpression(_ControlBase_Toolbars_Dock_Area_Bottom, null);
      _ControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
      _ControlBase_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
      _ControlBase_Toolbars_Dock_Area_Bottom.Location = new Point(0, 471);
      _ControlBase_Toolbars_Dock_Area_Bottom.Name = "_ControlBase_Toolbars_Dock_Area_Bottom";
      _ControlBase_Toolbars_Dock_Area_Bottom.Size = new Size(538, 0);
      _ControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = utm;
      // 
      // ultraToolTipManager1
      // 
      ultraToolTipManager1.ContainingControl = this;
      // 
      // VatReportControl
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      bm.SetBindingExpression(this, null);
      Controls.Add(ControlBase_Fill_Panel);
      Controls.Add(_ControlBase_Toolbars_Dock_Area_Left);
      Controls.Add(_ControlBase_Toolbars_Dock_Area_Right);
      Controls.Add(_ControlBase_Toolbars_Dock_Area_Bottom);
      Controls.Add(_ControlBase_Toolbars_Dock_Area_Top);
      Name = "VatReportControl";
      Size = new Size(538, 471);
      Load += VatReportControl_Load;
      ((ISupportInitialize)utm).EndInit();
      ControlBase_Fill_Panel.ResumeLayout(false);
      ControlBase_Fill_Panel.PerformLayout();
      panel1.ResumeLayout(false);
      ((ISupportInitialize)groupVatGroups).EndInit();
      groupVatGroups.ResumeLayout(false);
      ultraExpandableGroupBoxPanel2.ResumeLayout(false);
      ((ISupportInitialize)gridVatGroups).EndInit();
      ((ISupportInitialize)groupVatRates).EndInit();
      groupVatRates.ResumeLayout(false);
      ultraExpandableGroupBoxPanel1.ResumeLayout(false);
      ((ISupportInitialize)gridVatRates).EndInit();
      ((ISupportInitialize)chkExcludeOpen).EndInit();
      ((ISupportInitialize)this).EndInit();
      ResumeLayout(false);
    }

    #endregion

    #region IFsView Members

    /// <summary>
    /// These explicit interface members forward to the control's own properties, so the controller
    /// can toggle state without knowing the control type.
    /// </summary>
    bool IControlView.Enabled {
      get { return Enabled; }
      set { Enabled = value; }
    }

    bool IView.Visible {
      get { return Visible; }
      set { Visible = value; }
    }

    bool IView.UseWaitCursor {
      get { return UseWaitCursor; }
      set { UseWaitCursor = value; }
    }
    #endregion

    #region class GridEntry

    /// <summary>
    /// Flattens a VatSpecifiedAmount into the flat properties the grid binds to. The decimals are
    /// copied at construction, so later changes to the source do not show until the next bind.
    /// </summary>
    private class GridEntry {
      public GridEntry(string name, VatSpecifiedAmount vatSpecifiedAmount) {
        Name = name;
        Net = vatSpecifiedAmount.Net;
        Gross = vatSpecifiedAmount.Gross;
        Vat = vatSpecifiedAmount.Vat;
      }

      public string Name { get; set; }
      public decimal Net { get; set; }
      public decimal Gross { get; set; }
      public decimal Vat { get; set; }
    }

    #endregion
  }
}
