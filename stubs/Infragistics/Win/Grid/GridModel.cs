// Stand-in for Infragistics.Win.UltraWinGrid (UltraGrid layout model: layout, overrides, bands,
// columns, rows, cells, selection, summaries, enums and event arguments), written from the
// project's callers. The control itself is in UltraGrid.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Models the grid's layout as plain objects: layout and band settings, columns with headers,
    /// sorting, summaries, rows and cells, selection and event arguments. Override settings and
    /// columns raise Changed events, which bands and the layout pass on to the grid's
    /// OnLayoutChanged. Rows, cells and the selection collections keep no data themselves and read
    /// and write through their grid. A band gets its grid when it is added to the layout's band
    /// collection, and a column gets its band when it is added to a column collection. Before that,
    /// the members that depend on them give null, -1 or 0.
    /// </summary>
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, Yes, No, TemplateOnBottom, TemplateOnTop, TemplateOnTopWithTabRepeat, FixedAddRowOnTop, FixedAddRowOnBottom }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect, ActivateOnly }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
    public enum ColumnSizingArea { Default, HeadersOnly, CellsOnly, EntireColumn }
    public enum ColumnStyle { Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, Button, DropDownCalendar, Date, DateWithoutDropDown, DateWithSpin, DateTime, DateTimeWithoutDropDown, DateTimeWithSpin, Color, Currency, CurrencyNonNegative, CurrencyPositive, Double, DoubleNonNegative, DoublePositive, Font, Image, ImageWithShadow, Integer, IntegerNonNegative, IntegerPositive, IntegerWithSpin, Memo, FormattedText, URL, Time, TimeWithSpin }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti, SelectWithContinuousSortOnRightClick }
    public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
    public enum RowSizingArea { Default, RowSelectorsOnly, RowBordersOnly, EntireRow }
    public enum RowUpdateCancelAction { CancelUpdate, RetainDataAndActivation }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum SelectType { Default, None, Single, Extended, ExtendedAutoDrag, SingleAutoDrag }
    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }
    [Flags] public enum SummaryDisplayAreas { Default = 0, None = 1, Top = 2, TopFixed = 4, Bottom = 8, BottomFixed = 16, InGroupByRows = 32, GroupByRowsFooter = 64, HideDataRowFooters = 128, RootRowsFootersOnly = 256 }
    public enum SummaryPosition { UseSummaryPositionColumn, Left, Center, Right }
    public enum SummaryType { Average, Count, Custom, Formula, Maximum, Minimum, Sum, External }
    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
    public enum UpdateMode { OnRowChange, OnCellChange, OnUpdate, OnRowChangeOrLostFocus, OnCellChangeOrLostFocus }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum UltraGridAction { ExitEditMode, EnterEditMode, ToggleEditMode, BelowCell, AboveCell, NextCell, PrevCell, NextCellByTab, PrevCellByTab, PageDownCell, PageUpCell, FirstRowInGrid, LastRowInGrid, FirstCellInRow, LastCellInRow, NextRow, PrevRow, FirstRowInBand, LastRowInBand, DeleteRows, UndoCell, UndoRow, CommitRow, ActivateCell, ToggleCheckbox, CloseDropdown, EnterEditModeAndDropdown }
    public enum UIElementButtonStyle { Default, Flat, Button, Button3D, PopupBorderless, Borderless, ScenicRibbonButton, WindowsVistaButton }

    /// <summary>Customisable strings of the grid.</summary>
    public static class Resources
    {
        private static readonly ResourceCustomizer customizer = new ResourceCustomizer();
        public static ResourceCustomizer Customizer { get { return customizer; } }
    }

    /// <summary>Setting values of a layout or band; a band's value wins over the layout's when set.</summary>
    public class UltraGridOverride
    {
        internal event EventHandler Changed;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private T Get<T>(string name) { object v; return values.TryGetValue(name, out v) ? (T)v : default(T); }
        private void Set<T>(string name, T value)
        {
            object old;
            if (values.TryGetValue(name, out old) && Equals(old, value)) return;
            values[name] = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
        internal bool IsSet(string name) { return values.ContainsKey(name); }

        public DefaultableBoolean RowSelectors { get { return Get<DefaultableBoolean>("RowSelectors"); } set { Set("RowSelectors", value); } }
        public CellClickAction CellClickAction { get { return Get<CellClickAction>("CellClickAction"); } set { Set("CellClickAction", value); } }
        public HeaderClickAction HeaderClickAction { get { return Get<HeaderClickAction>("HeaderClickAction"); } set { Set("HeaderClickAction", value); } }
        public AllowAddNew AllowAddNew { get { return Get<AllowAddNew>("AllowAddNew"); } set { Set("AllowAddNew", value); } }
        public DefaultableBoolean AllowUpdate { get { return Get<DefaultableBoolean>("AllowUpdate"); } set { Set("AllowUpdate", value); } }
        public DefaultableBoolean AllowDelete { get { return Get<DefaultableBoolean>("AllowDelete"); } set { Set("AllowDelete", value); } }
        public DefaultableBoolean AllowRowFiltering { get { return Get<DefaultableBoolean>("AllowRowFiltering"); } set { Set("AllowRowFiltering", value); } }
        public AllowColMoving AllowColMoving { get { return Get<AllowColMoving>("AllowColMoving"); } set { Set("AllowColMoving", value); } }
        public SelectType SelectTypeRow { get { return Get<SelectType>("SelectTypeRow"); } set { Set("SelectTypeRow", value); } }
        public SelectType SelectTypeCell { get { return Get<SelectType>("SelectTypeCell"); } set { Set("SelectTypeCell", value); } }
        public SelectType SelectTypeCol { get { return Get<SelectType>("SelectTypeCol"); } set { Set("SelectTypeCol", value); } }
        /// <summary>
        /// From here on, settings are plain properties, unlike the dictionary-backed ones above.
        /// Setting them raises no Changed event and IsSet never reports them. In Infragistics, by
        /// contrast, every override setting counts toward the layout and can fall back from the
        /// band to the layout.
        /// </summary>
        public ColumnSizingArea ColumnSizingArea { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public RowSizing RowSizing { get; set; }
        public RowSizingArea RowSizingArea { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleHeader { get; set; }
        public int CellPadding { get; set; }
        public int CellSpacing { get; set; }
        public int DefaultRowHeight { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        /// <summary>
        /// HeaderAppearance, and every Appearance auto-property after the three lazy ones, stays
        /// null until it is assigned. In Infragistics, reading an appearance property creates one
        /// on demand.
        /// </summary>
        public Appearance HeaderAppearance { get; set; }
        private Appearance templateAddRowAppearance;
        public Appearance TemplateAddRowAppearance { get { return templateAddRowAppearance ?? (templateAddRowAppearance = new Appearance()); } set { templateAddRowAppearance = value; } }
        private Appearance activeCellAppearance;
        public Appearance ActiveCellAppearance { get { return activeCellAppearance ?? (activeCellAppearance = new Appearance()); } set { activeCellAppearance = value; } }
        private Appearance activeRowAppearance;
        public Appearance ActiveRowAppearance { get { return activeRowAppearance ?? (activeRowAppearance = new Appearance()); } set { activeRowAppearance = value; } }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance RowAlternateAppearance { get; set; }
        public Appearance RowSelectorAppearance { get; set; }
        public Appearance SelectedRowAppearance { get; set; }
        public Appearance SelectedCellAppearance { get; set; }
        public Appearance SummaryFooterAppearance { get; set; }
        public Appearance SummaryValueAppearance { get; set; }
        public Appearance FilterRowAppearance { get; set; }
        public Appearance AddRowAppearance { get; set; }
        public Appearance FixedHeaderAppearance { get; set; }
    }

    public class ColumnHeader
    {
        private string caption; private int visiblePosition = -1;
        internal UltraGridColumn column;
        internal event EventHandler Changed;
        public ColumnHeader() { }
        internal ColumnHeader(UltraGridColumn c) { column = c; }
        public string Caption { get { return caption ?? (column != null ? column.Key : null); } set { caption = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public int VisiblePosition { get { return visiblePosition; } set { visiblePosition = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// In this stub the header's appearance is null until it is assigned, unlike Infragistics,
        /// which creates it when it is first read.
        /// </summary>
        public Appearance Appearance { get; set; }
        public string ToolTipText { get; set; }
        public bool Fixed { get; set; }
        public UltraGridColumn Column { get { return column; } }
        public bool Enabled { get; set; } = true;
    }

    /// <summary>A column of a band: its data key, header and how its cells show and edit.</summary>
    public class UltraGridColumn : KeyedSubObjectBase
    {
        private readonly ColumnHeader header;
        private bool hidden; private int width = 100; private ColumnStyle style; private Activation activation;
        private object valueList; private string format;
        internal UltraGridBand band;
        internal PropertyDescriptor descriptor;
        internal event EventHandler Changed;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public UltraGridColumn(string key) { Key = key; header = new ColumnHeader(this); header.Changed += (s, e) => OnChanged(); }
        public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key)
        {
            this.valueList = valueList; this.hidden = hidden; SortIndicator = sortIndicator;
        }
        public ColumnHeader Header { get { return header; } }
        public int Width { get { return width; } set { width = value; OnChanged(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool Hidden { get { return hidden; } set { hidden = value; OnChanged(); } }
        public string Format { get { return format; } set { format = value; OnChanged(); } }
        public IFormatProvider FormatInfo { get; set; }
        /// <summary>
        /// CellAppearance and CellButtonAppearance are null until they are assigned, so callers
        /// that write straight into them need an Appearance set first. In Infragistics, reading
        /// either one creates it on demand.
        /// </summary>
        public Appearance CellAppearance { get; set; }
        public Appearance CellButtonAppearance { get; set; }
        public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public string MaskInput { get; set; }
        public char PromptChar { get; set; } = '_';
        public ColumnStyle Style { get { return style; } set { style = value; OnChanged(); } }
        public object ValueList { get { return valueList; } set { valueList = value; OnChanged(); } }
        public Activation CellActivation { get { return activation; } set { if (activation == value) return; activation = value; OnChanged(); } }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipMode { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDataMode { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public int MaxLength { get; set; }
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public object DefaultCellValue { get; set; }
        public object SpellChecker { get; set; }
        /// <summary>
        /// This only stores the value. Setting it neither sorts the rows nor changes the band's
        /// SortedColumns, whereas in Infragistics setting a column's sort indicator sorts its band.
        /// </summary>
        public SortIndicator SortIndicator { get; set; }
        public object NullText { get; set; }
        public Infragistics.Win.ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public UltraGridBand Band { get { return band; } }
        public int Index { get { return band == null ? -1 : band.Columns.IndexOf(this); } }
        public Type DataType { get { return descriptor != null ? descriptor.PropertyType : typeof(object); } }
        public bool IsBound { get { return descriptor != null; } }
        public PropertyDescriptor PropertyDescriptor { get { return descriptor; } }
        /// <summary>True when the data or the column settings do not allow editing.</summary>
        public bool IsReadOnly
        {
            get
            {
                if (activation == Activation.NoEdit || activation == Activation.Disabled) return true;
                if (descriptor != null && descriptor.IsReadOnly) return true;
                return band != null && band.AllowUpdateResolved == DefaultableBoolean.False;
            }
        }
        private readonly EmbeddableEditorBase editor = new EmbeddableEditorBase();
        private Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor formattedTextEditor;
        /// <summary>The editor of the column's style: a formatted-text editor for FormattedText columns.</summary>
        public EmbeddableEditorBase Editor
        {
            get
            {
                if (style != ColumnStyle.FormattedText) return editor;
                return formattedTextEditor ?? (formattedTextEditor = new Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor());
            }
        }
        public void PerformAutoResize() { PerformAutoResize(ColumnAutoSizeMode.VisibleRows); }
        public void PerformAutoResize(ColumnAutoSizeMode mode) { band?.grid?.AutoResizeColumnOf(this); }
        public override string ToString() { return Key; }

        /// <summary>The value list of the column, when it is one (or names one of the layout).</summary>
        internal ValueList ResolvedValueList
        {
            get
            {
                var vl = valueList as ValueList;
                if (vl != null) return vl;
                var key = valueList as string;
                if (key != null && band?.grid != null && band.grid.DisplayLayout.ValueLists.Exists(key)) return band.grid.DisplayLayout.ValueLists[key];
                return null;
            }
        }
    }

    /// <summary>The columns of a band (the project names the type either way).</summary>
    public class ColumnsCollection : UltraGridColumnsCollection
    {
        internal ColumnsCollection(UltraGridBand band) : base(band) { }
    }

    public class UltraGridColumnsCollection : IEnumerable
    {
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();
        private readonly UltraGridBand band;
        internal UltraGridColumnsCollection(UltraGridBand band) { this.band = band; }
        internal event EventHandler Changed;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public UltraGridColumn this[int index] { get { return columns[index]; } }
        public UltraGridColumn this[string key]
        {
            get
            {
                var c = columns.Find(x => string.Equals(x.Key, key, StringComparison.Ordinal)) ?? columns.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("Key not found: " + key, "key");
                return c;
            }
        }
        public bool Exists(string key) { return columns.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int Count { get { return columns.Count; } }
        public int IndexOf(UltraGridColumn c) { return columns.IndexOf(c); }
        public int IndexOf(string key) { return columns.FindIndex(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public UltraGridColumn Add(string key) { var c = new UltraGridColumn(key); Add(c); return c; }
        public UltraGridColumn Add(string key, string caption) { var c = Add(key); c.Header.Caption = caption; return c; }
        internal void Add(UltraGridColumn c) { c.band = band; c.Changed += (s, e) => OnChanged(); columns.Add(c); OnChanged(); }
        public void AddRange(object[] range) { foreach (object o in range) { var c = o as UltraGridColumn; if (c != null) Add(c); } }
        public void Remove(UltraGridColumn c) { columns.Remove(c); OnChanged(); }
        public void Remove(string key) { columns.RemoveAll(x => x.Key == key); OnChanged(); }
        public void ClearUnbound() { columns.RemoveAll(c => !c.IsBound); OnChanged(); }
        internal void RemoveWhere(Predicate<UltraGridColumn> p) { columns.RemoveAll(p); }
        public IEnumerator GetEnumerator() { return columns.ToArray().GetEnumerator(); }
        internal List<UltraGridColumn> List { get { return columns; } }
    }

    public class SortedColumnsCollection : IEnumerable
    {
        private readonly List<UltraGridColumn> sorted = new List<UltraGridColumn>();
        private readonly UltraGridBand band;
        internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }
        public int Add(UltraGridColumn column, bool descending) { return Add(column, descending, false); }
        /// <summary>
        /// The groupBy argument is ignored, so rows are never grouped. In Infragistics, true makes
        /// the column a group-by column.
        /// </summary>
        public int Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            sorted.Remove(column); sorted.Add(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            band?.grid?.ApplySort();
            return sorted.Count - 1;
        }
        public int Add(string key, bool descending) { return Add(band.Columns[key], descending); }
        public void Remove(UltraGridColumn c) { sorted.Remove(c); c.SortIndicator = SortIndicator.None; }
        /// <summary>Makes the column the only sorted one without sorting the rows (sorted by the grid or outside it).</summary>
        internal void SetSingle(UltraGridColumn column, bool descending)
        {
            foreach (var c in sorted) c.SortIndicator = SortIndicator.None;
            sorted.Clear(); sorted.Add(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
        }
        public void Clear() { foreach (var c in sorted) c.SortIndicator = SortIndicator.None; sorted.Clear(); }
        public void RefreshSort(bool regroup) { band?.grid?.ApplySort(); }
        public UltraGridColumn this[int index] { get { return sorted[index]; } }
        public UltraGridColumn this[string key] { get { return sorted.Find(c => c.Key == key); } }
        public int Count { get { return sorted.Count; } }
        public IEnumerator GetEnumerator() { return sorted.GetEnumerator(); }
    }

    /// <summary>Computes a custom summary value over the rows of a band.</summary>
    public interface ICustomSummaryCalculator
    {
        void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows);
        void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);
        object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows);
    }

    /// <summary>A summary (sum or custom calculation) over a column of a band.</summary>
    public class SummarySettings : KeyedSubObjectBase
    {
        internal UltraGridBand band;
        private string sourceColumnKey;
        public SummarySettings() { }
        /// <summary>
        /// Only the key, type, source column key and position are kept, so the formula argument is
        /// dropped. A Formula summary then falls through to the plain sum in Calculate, whereas
        /// Infragistics evaluates the formula.
        /// </summary>
        public SummarySettings(string key, SummaryType summaryType, object formula, string sourceColumnKey, int sourceColumnIndex, bool sourceColumnIsBound,
            string bandKey, int bandIndex, SummaryPosition summaryPosition, string summaryPositionColumnKey, int summaryPositionColumnIndex, bool summaryPositionColumnIsBound)
        {
            Key = key; SummaryType = summaryType; this.sourceColumnKey = sourceColumnKey; SummaryPosition = summaryPosition;
        }
        public SummaryType SummaryType { get; set; }
        public SummaryPosition SummaryPosition { get; set; }
        public string DisplayFormat { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance GroupBySummaryValueAppearance { get; set; }
        public ICustomSummaryCalculator CustomSummaryCalculator { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public bool Hidden { get; set; }
        public UltraGridColumn SourceColumn { get { return band != null && sourceColumnKey != null && band.Columns.Exists(sourceColumnKey) ? band.Columns[sourceColumnKey] : null; } }
        public UltraGridBand Band { get { return band; } }

        /// <summary>The summary value over the given rows.</summary>
        public object Calculate(RowsCollection rows)
        {
            if (SummaryType == SummaryType.Custom && CustomSummaryCalculator != null)
            {
                CustomSummaryCalculator.BeginCustomSummary(this, rows);
                foreach (UltraGridRow r in rows) if (!r.IsFilteredOut) CustomSummaryCalculator.AggregateCustomSummary(this, r);
                return CustomSummaryCalculator.EndCustomSummary(this, rows);
            }
            decimal sum = 0; int count = 0; decimal? min = null, max = null;
            foreach (UltraGridRow r in rows)
            {
                if (r.IsFilteredOut || sourceColumnKey == null || !r.Cells.Exists(sourceColumnKey)) continue;
                object v = r.Cells[sourceColumnKey].Value;
                if (v == null || v is DBNull) continue;
                decimal d; try { d = Convert.ToDecimal(v); } catch { continue; }
                sum += d; count++; min = min == null || d < min ? d : min; max = max == null || d > max ? d : max;
            }
            switch (SummaryType)
            {
                case SummaryType.Count: return count;
                case SummaryType.Average: return count == 0 ? 0m : sum / count;
                case SummaryType.Minimum: return min;
                case SummaryType.Maximum: return max;
                default: return sum;
            }
        }
    }

    public class SummarySettingsCollection : IEnumerable
    {
        private readonly List<SummarySettings> items = new List<SummarySettings>();
        private readonly UltraGridBand band;
        internal SummarySettingsCollection(UltraGridBand band) { this.band = band; }
        public SummarySettings this[int index] { get { return items[index]; } }
        public SummarySettings this[string key] { get { return items.Find(s => s.Key == key); } }
        public int Count { get { return items.Count; } }
        public SummarySettings Add(SummarySettings s) { s.band = band; items.Add(s); return s; }
        public SummarySettings Add(SummaryType type, UltraGridColumn column) { var s = new SummarySettings("", type, null, column.Key, column.Index, true, band.Key, 0, SummaryPosition.UseSummaryPositionColumn, null, -1, false); return Add(s); }
        public SummarySettings Add(string key, SummaryType type, UltraGridColumn column) { var s = Add(type, column); s.Key = key; return s; }
        public void AddRange(SummarySettings[] range) { foreach (var s in range) Add(s); }
        public void Remove(SummarySettings s) { items.Remove(s); }
        public void Clear() { items.Clear(); }
        public bool Exists(string key) { return items.Exists(s => s.Key == key); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A band (level) of the grid: its columns, settings, summaries and sort.</summary>
    public class UltraGridBand : KeyedSubObjectBase
    {
        private readonly ColumnsCollection columns;
        private readonly UltraGridOverride overrideSettings = new UltraGridOverride();
        private readonly SummarySettingsCollection summaries;
        private readonly SortedColumnsCollection sortedColumns;
        internal UltraGrid grid;
        public UltraGridBand(string key, int parentBandIndex)
        {
            Key = key; ParentBandIndex = parentBandIndex;
            columns = new ColumnsCollection(this); summaries = new SummarySettingsCollection(this); sortedColumns = new SortedColumnsCollection(this);
            columns.Changed += (s, e) => grid?.OnLayoutChanged();
            overrideSettings.Changed += (s, e) => grid?.OnLayoutChanged();
        }
        public int ParentBandIndex { get; private set; }
        public ColumnsCollection Columns { get { return columns; } }
        public SummarySettingsCollection Summaries { get { return summaries; } }
        public string SummaryFooterCaption { get; set; }
        public UltraGridOverride Override { get { return overrideSettings; } }
        public SortedColumnsCollection SortedColumns { get { return sortedColumns; } }
        public bool Hidden { get; set; }
        public bool ColHeadersVisible { get; set; } = true;
        public int Index { get { return grid == null ? 0 : grid.DisplayLayout.Bands.IndexOf(this); } }
        public UltraGridLayout Layout { get { return grid?.DisplayLayout; } }
        public Appearance HeaderAppearance { get; set; }
        /// <summary>Adds a row to the data and makes it the active row.</summary>
        public UltraGridRow AddNew() { return grid?.AddNewRow(); }

        internal DefaultableBoolean AllowUpdateResolved { get { return overrideSettings.IsSet("AllowUpdate") ? overrideSettings.AllowUpdate : grid?.DisplayLayout.Override.AllowUpdate ?? DefaultableBoolean.Default; } }
        internal DefaultableBoolean AllowDeleteResolved { get { return overrideSettings.IsSet("AllowDelete") ? overrideSettings.AllowDelete : grid?.DisplayLayout.Override.AllowDelete ?? DefaultableBoolean.Default; } }
        internal AllowAddNew AllowAddNewResolved { get { return overrideSettings.IsSet("AllowAddNew") ? overrideSettings.AllowAddNew : grid?.DisplayLayout.Override.AllowAddNew ?? AllowAddNew.Default; } }
        internal CellClickAction CellClickActionResolved { get { return overrideSettings.IsSet("CellClickAction") ? overrideSettings.CellClickAction : grid?.DisplayLayout.Override.CellClickAction ?? CellClickAction.Default; } }
        internal HeaderClickAction HeaderClickActionResolved { get { return overrideSettings.IsSet("HeaderClickAction") ? overrideSettings.HeaderClickAction : grid?.DisplayLayout.Override.HeaderClickAction ?? HeaderClickAction.Default; } }
        internal SelectType SelectTypeRowResolved { get { return overrideSettings.IsSet("SelectTypeRow") ? overrideSettings.SelectTypeRow : grid?.DisplayLayout.Override.SelectTypeRow ?? SelectType.Default; } }
        internal DefaultableBoolean RowSelectorsResolved { get { return overrideSettings.IsSet("RowSelectors") ? overrideSettings.RowSelectors : grid?.DisplayLayout.Override.RowSelectors ?? DefaultableBoolean.Default; } }
    }

    public class BandsCollection : IEnumerable
    {
        private readonly List<UltraGridBand> bands = new List<UltraGridBand>();
        private readonly UltraGridLayout layout;
        internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }
        public UltraGridBand this[int index] { get { return bands[index]; } }
        public UltraGridBand this[string key] { get { var b = bands.Find(x => x.Key == key); if (b == null) throw new ArgumentException("Key not found: " + key); return b; } }
        public int Count { get { return bands.Count; } }
        public bool Exists(string key) { return bands.Exists(x => x.Key == key); }
        public int IndexOf(UltraGridBand b) { return bands.IndexOf(b); }
        /// <summary>Adds a band (the designer serializes bands this way).</summary>
        public int Add(UltraGridBand band) { band.grid = layout.grid; bands.Add(band); layout.grid?.OnLayoutChanged(); return bands.Count - 1; }
        public void Clear() { bands.Clear(); }
        internal void Insert(int index, UltraGridBand band) { band.grid = layout.grid; bands.Insert(index, band); }
        public IEnumerator GetEnumerator() { return bands.GetEnumerator(); }
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; } = true;
        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance PromptAppearance { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public string Prompt { get; set; }
    }

    public class ColScrollRegion
    {
        public ColScrollRegion(int width) { Width = width; }
        public int Width { get; set; }
        public int Position { get; set; }
    }
    public class ColScrollRegionsCollection : IEnumerable
    {
        private readonly List<ColScrollRegion> items = new List<ColScrollRegion>();
        public int Add(ColScrollRegion r) { items.Add(r); return items.Count - 1; }
        public ColScrollRegion this[int index] { get { return items[index]; } }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>The whole layout of a grid: settings, bands, value lists and display options.</summary>
    public class UltraGridLayout
    {
        internal readonly UltraGrid grid;
        private readonly UltraGridOverride overrideSettings = new UltraGridOverride();
        private readonly BandsCollection bands;
        private readonly GroupByBox groupByBox = new GroupByBox();
        private readonly ValueListsCollection valueLists = new ValueListsCollection();
        private readonly ColScrollRegionsCollection colScrollRegions = new ColScrollRegionsCollection();
        private AutoFitStyle autoFitStyle; private ScrollBounds scrollBounds;
        private readonly UIElement uiElement;
        internal UltraGridLayout(UltraGrid grid)
        {
            this.grid = grid; bands = new BandsCollection(this);
            overrideSettings.Changed += (s, e) => grid?.OnLayoutChanged();
            uiElement = new UIElement { Control = grid };
            uiElement.hitTest = p => grid.ElementFromPoint(p);
        }
        public UltraGridOverride Override { get { return overrideSettings; } }
        public BandsCollection Bands { get { return bands; } }
        /// <summary>The bands as the designer writes them; the same collection as Bands.</summary>
        public BandsCollection BandsSerializer { get { return bands; } }
        public GroupByBox GroupByBox { get { return groupByBox; } }
        public ValueListsCollection ValueLists { get { return valueLists; } }
        public ScrollBounds ScrollBounds { get { return scrollBounds; } set { scrollBounds = value; } }
        public AutoFitStyle AutoFitStyle { get { return autoFitStyle; } set { autoFitStyle = value; grid?.OnLayoutChanged(); } }
        public ScrollStyle ScrollStyle { get; set; }
        public TabNavigation TabNavigation { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ColScrollRegionsCollection ColScrollRegions { get { return colScrollRegions; } }
        /// <summary>
        /// The layout's Appearance and CaptionAppearance are null until they are assigned, unlike
        /// Infragistics, where reading them creates them.
        /// </summary>
        public Appearance Appearance { get; set; }
        public Appearance CaptionAppearance { get; set; }
        public UIElement UIElement { get { return uiElement; } }
        public DefaultableBoolean ColumnChooserEnabled { get; set; }
        public int InterBandSpacing { get; set; }
        public UltraGrid Grid { get { return grid; } }
    }

    /// <summary>A row of the grid, standing for one item of the data list.</summary>
    public class UltraGridRow
    {
        internal readonly UltraGrid grid;
        internal int listIndex;
        internal object listObject;
        internal DataGridViewRow viewRow;
        internal readonly Dictionary<string, object> unboundValues = new Dictionary<string, object>();
        private readonly CellsCollection cells;
        private bool filteredOut;
        internal UltraGridRow(UltraGrid grid, int listIndex, object listObject)
        {
            this.grid = grid; this.listIndex = listIndex; this.listObject = listObject; cells = new CellsCollection(this);
        }
        public CellsCollection Cells { get { return cells; } }
        /// <summary>Position of the row among the grid's rows (the template add-row comes after them).</summary>
        public int Index { get { return this == grid.templateRow ? grid.RowList.Count : grid.RowList.IndexOf(this); } }
        /// <summary>Position of the row's item in the data list.</summary>
        public int ListIndex { get { return listIndex; } }
        public object ListObject { get { return listObject; } }
        /// <summary>
        /// Every row reports the layout's first band, and null when there are no bands. In
        /// Infragistics, a child row reports its own band.
        /// </summary>
        public UltraGridBand Band { get { return grid.DisplayLayout.Bands.Count > 0 ? grid.DisplayLayout.Bands[0] : null; } }
        public bool IsDataRow { get { return listObject != null; } }
        public bool IsAddRow { get { return grid.IsPendingAddRow(this); } }
        public bool IsFilteredOut { get { return filteredOut; } internal set { filteredOut = value; if (viewRow != null && viewRow.Index >= 0 && !viewRow.IsNewRow) grid.SetRowVisible(viewRow, !value && !Hidden); } }
        private bool hidden;
        public bool Hidden { get { return hidden; } set { hidden = value; if (viewRow != null && viewRow.Index >= 0 && !viewRow.IsNewRow) grid.SetRowVisible(viewRow, !value && !filteredOut); } }
        public bool Selected
        {
            get { return viewRow != null && viewRow.Index >= 0 && grid.IsRowSelected(viewRow); }
            set { grid.SelectRow(this, value); }
        }
        public bool IsActiveRow { get { return grid.ActiveRow == this; } }
        public int Height
        {
            get { return viewRow != null ? viewRow.Height : 0; }
            set { if (viewRow != null && viewRow.Index >= 0) viewRow.Height = Math.Max(value, viewRow.MinimumHeight); }
        }
        private Appearance appearance;
        public Appearance Appearance { get { return appearance; } set { appearance = value; grid.RefreshRow(this); } }
        public object Tag { get; set; }
        public bool Activate() { grid.ActiveRow = this; return grid.ActiveRow == this; }
        public bool Delete() { return Delete(true); }
        public bool Delete(bool displayPrompt) { return grid.DeleteRows(new[] { this }, displayPrompt); }
        public void PerformAutoSize() { if (viewRow != null && viewRow.Index >= 0) grid.AutoResizeRow(viewRow.Index); }
        public void Refresh() { grid.RefreshRow(this); }
        /// <summary>
        /// The action is ignored, and each call only redraws the row. In Infragistics,
        /// FireInitializeRow raises InitializeRow again and ReloadData rereads the item.
        /// </summary>
        public void Refresh(RefreshRow action) { grid.RefreshRow(this); }
        /// <summary>
        /// This always returns true, even when nothing was committed. In Infragistics, Update
        /// returns false when the update fails or is cancelled.
        /// </summary>
        public bool Update() { grid.UpdateData(); return true; }
        public void CancelUpdate() { grid.CancelEdit(); }
        public override string ToString() { return "Row " + listIndex; }
    }
    public enum RefreshRow { FireInitializeRow, ReloadData, RefreshDisplay }

    /// <summary>The cell of a row in a column; reads and writes the item's property.</summary>
    public class UltraGridCell
    {
        private readonly UltraGridRow row; private readonly UltraGridColumn column;
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { this.row = row; this.column = column; }
        public UltraGridRow Row { get { return row; } }
        public UltraGridColumn Column { get { return column; } }
        public UltraGridBand Band { get { return column.Band; } }
        public object Value
        {
            get { return row.grid.GetCellValue(row, column); }
            set { row.grid.SetCellValue(row, column, value, true); }
        }
        public string Text { get { return row.grid.FormatCellValue(column, Value); } }
        /// <summary>
        /// This gives the current value, so a cell that is being edited reports its edited value.
        /// In Infragistics, OriginalValue gives the value the cell had before the edit began.
        /// </summary>
        public object OriginalValue { get { return Value; } }
        private bool hidden; private Appearance appearance;
        /// <summary>A hidden cell shows nothing.</summary>
        public bool Hidden { get { return hidden; } set { if (hidden == value) return; hidden = value; row.grid.RefreshRow(row); } }
        public Appearance Appearance { get { return appearance; } set { appearance = value; row.grid.RefreshRow(row); } }
        public Activation Activation { get; set; }
        public object ValueList { get; set; }
        public object Tag { get; set; }
        public ColumnStyle Style { get; set; }
        public ColumnStyle StyleResolved { get { return Style != ColumnStyle.Default ? Style : column.Style != ColumnStyle.Default ? column.Style : (column.DataType == typeof(bool) ? ColumnStyle.CheckBox : ColumnStyle.Default); } }
        public bool CanEnterEditMode { get { return !column.IsReadOnly && Activation != Activation.NoEdit && Activation != Activation.Disabled && row.IsDataRow || row.IsAddRow; } }
        public bool IsInEditMode { get { return row.grid.IsCellInEditMode(this); } }
        public bool IsActiveCell { get { return Equals(row.grid.ActiveCell); } }
        /// <summary>
        /// Every cell returns the grid's CellEditor, whatever its column's style, and the column's
        /// Editor is not consulted. In Infragistics, the resolved editor follows the cell's column
        /// and style.
        /// </summary>
        public EmbeddableEditorBase EditorResolved { get { return row.grid.CellEditor; } }
        public bool Activate() { row.grid.ActiveCell = this; return true; }
        public UIElement GetUIElement() { return row.grid.GetCellElement(this); }
        public UIElement GetUIElement(bool verifyElements) { return GetUIElement(); }
        public void Refresh() { row.grid.RefreshRow(row); }
        public override bool Equals(object obj) { var c = obj as UltraGridCell; return c != null && c.row == row && c.column == column; }
        public override int GetHashCode() { return row.GetHashCode() ^ column.GetHashCode(); }
        public static bool operator ==(UltraGridCell a, UltraGridCell b) { return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b); }
        public static bool operator !=(UltraGridCell a, UltraGridCell b) { return !(a == b); }
    }

    public class CellsCollection : IEnumerable
    {
        private readonly UltraGridRow row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        private UltraGridBand Band { get { return row.Band; } }
        internal UltraGridCell Existing(UltraGridColumn column) { UltraGridCell c; return cells.TryGetValue(column, out c) ? c : null; }
        public UltraGridCell this[UltraGridColumn column] { get { UltraGridCell c; if (!cells.TryGetValue(column, out c)) cells[column] = c = new UltraGridCell(row, column); return c; } }
        public UltraGridCell this[string key] { get { return this[Band.Columns[key]]; } }
        public UltraGridCell this[int index] { get { return this[Band.Columns[index]]; } }
        public bool Exists(string key) { return Band != null && Band.Columns.Exists(key); }
        public int Count { get { return Band == null ? 0 : Band.Columns.Count; } }
        public IEnumerator GetEnumerator() { var l = new List<UltraGridCell>(); if (Band != null) foreach (UltraGridColumn c in Band.Columns) l.Add(this[c]); return l.GetEnumerator(); }
    }

    public class RowsCollection : IEnumerable
    {
        private readonly UltraGrid grid;
        internal RowsCollection(UltraGrid grid) { this.grid = grid; }
        public UltraGridRow this[int index] { get { return grid.RowList[index]; } }
        public int Count { get { return grid.RowList.Count; } }
        public int VisibleRowCount { get { return grid.RowList.FindAll(r => !r.IsFilteredOut && !r.Hidden).Count; } }
        public UltraGridRow GetRowWithListIndex(int listIndex) { return grid.RowList.Find(r => r.ListIndex == listIndex); }
        public UltraGridRow GetRowWithListIndex(int listIndex, bool ignoreFilters) { return GetRowWithListIndex(listIndex); }
        /// <summary>
        /// Like UltraGridRow.Band, this always gives the layout's first band, and null when there
        /// are no bands. Infragistics gives the band the rows belong to.
        /// </summary>
        public UltraGridBand Band { get { return grid.DisplayLayout.Bands.Count > 0 ? grid.DisplayLayout.Bands[0] : null; } }
        public IEnumerator GetEnumerator() { return grid.RowList.ToArray().GetEnumerator(); }
        public UltraGridRow[] All { get { return grid.RowList.ToArray(); } }
        public void Refresh(RefreshRow action) { grid.RefreshRows(); }
    }

    public class SelectedRowsCollection : IEnumerable
    {
        private readonly UltraGrid grid;
        internal SelectedRowsCollection(UltraGrid grid) { this.grid = grid; }
        private List<UltraGridRow> Rows { get { return grid.GetSelectedRows(); } }
        public int Count { get { return Rows.Count; } }
        public UltraGridRow this[int index] { get { return Rows[index]; } }
        public void Clear() { grid.ClearRowSelection(); }
        public int Add(UltraGridRow row) { grid.SelectRow(row, true); return Count - 1; }
        public void AddRange(UltraGridRow[] rows) { foreach (var r in rows) grid.SelectRow(r, true); }
        public void Remove(UltraGridRow row) { grid.SelectRow(row, false); }
        public bool Contains(UltraGridRow row) { return Rows.Contains(row); }
        public void CopyTo(UltraGridRow[] array, int index) { Rows.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
    }

    public class SelectedCellsCollection : IEnumerable
    {
        private readonly UltraGrid grid;
        internal SelectedCellsCollection(UltraGrid grid) { this.grid = grid; }
        public int Count { get { return grid.GetSelectedCells().Count; } }
        public UltraGridCell this[int index] { get { return grid.GetSelectedCells()[index]; } }
        public void Clear() { grid.ClearCellSelection(); }
        public IEnumerator GetEnumerator() { return grid.GetSelectedCells().GetEnumerator(); }
    }

    public class Selected
    {
        private readonly SelectedRowsCollection rows; private readonly SelectedCellsCollection cells;
        internal Selected(UltraGrid grid) { rows = new SelectedRowsCollection(grid); cells = new SelectedCellsCollection(grid); }
        public SelectedRowsCollection Rows { get { return rows; } }
        public SelectedCellsCollection Cells { get { return cells; } }
    }

    // ---- event arguments and delegates ----
    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; private set; }
    }
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; private set; }
    }
    public delegate void BandEventHandler(object sender, BandEventArgs e);

    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool forceExit, bool cancellingEditOperation) { ForceExit = forceExit; CancellingEditOperation = cancellingEditOperation; }
        public bool ForceExit { get; private set; }
        public bool CancellingEditOperation { get; private set; }
    }
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class CancelableRowEventArgs : CancelEventArgs
    {
        public CancelableRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class CancelableCellEventArgs : CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

    public class BeforeCellUpdateEventArgs : CancelableCellEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) : base(cell) { NewValue = newValue; }
        public object NewValue { get; private set; }
    }
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);

    public class CellDataErrorEventArgs : EventArgs
    {
        public CellDataErrorEventArgs(bool forceExit) { ForceExit = forceExit; RaiseErrorEvent = true; RestoreOriginalValue = true; StayInEditMode = true; }
        public bool ForceExit { get; private set; }
        public bool RestoreOriginalValue { get; set; }
        public bool RaiseErrorEvent { get; set; }
        public bool StayInEditMode { get; set; }
    }
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    public class FilterRowEventArgs : EventArgs
    {
        public FilterRowEventArgs(UltraGridRow row, bool rowFilteredOut) { Row = row; RowFilteredOut = rowFilteredOut; }
        public UltraGridRow Row { get; private set; }
        public bool RowFilteredOut { get; set; }
    }
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; private set; }
    }
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; private set; }
        public bool ReInitialize { get; private set; }
    }
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { Rows = rows; DisplayPromptMsg = displayPromptMsg; }
        public UltraGridRow[] Rows { get; private set; }
        public bool DisplayPromptMsg { get; set; }
    }
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
}
