// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid, written from the project's callers: a
// DataGridView (unbound mode) that shows the rows of its data source (IList / IListSource /
// IBindingList / ITypedList) with the columns of band 0 and an add-row under them, edits cells and
// writes the edited values back to the items through their property descriptors, and raises the
// grid events the project handles (row/cell activation, edit mode, row update, double click,
// selection, sort, filter).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Shows the items of a bound list or list source in a WinForms DataGridView: each view row
    /// carries its UltraGridRow in Tag, columns come from band 0 of the layout, and an add-row and
    /// a summary footer row are kept under the data rows. Setting DataSource, or a Reset or
    /// structure change in the list, rebinds the columns from the item property descriptors and
    /// rebuilds the rows, and the BeginInit and BeginUpdate counters put that work off until
    /// EndInit or EndUpdate. Edited values are converted to the property type and written through
    /// the descriptors, raising the cell and row update events. The suspendEvents counter silences
    /// grid events while the grid rearranges rows itself, and internalChange makes it ignore list
    /// notifications caused by its own writes and deletes. Unlike the Infragistics UltraGrid, which
    /// is a control of its own with multi-band layouts, this class inherits from DataGridView and
    /// shows a single band.
    /// </summary>
    public class UltraGrid : DataGridView, ISupportInitialize
    {
        private readonly UltraGridLayout layout;
        private readonly RowsCollection rows;
        private readonly Selected selected;
        internal readonly List<UltraGridRow> RowList = new List<UltraGridRow>();
        private object dataSource;
        private IList list;
        private IBindingList bindingList;
        private int initCount, updateCount, suspendEvents, internalChange;
        private bool pendingRebuild, pendingRebind, columnsBuilt, drawn, activationDeferred;
        private UltraGridRow lastActiveRow;
        private UltraGridCell explicitActiveCell;
        private UltraGridRow pendingAddRow;
        private bool addRowAllowed;
        internal UltraGridRow templateRow;
        private readonly EmbeddableEditorBase cellEditor = new EmbeddableEditorBase();

        public UltraGrid()
        {
            layout = new UltraGridLayout(this);
            rows = new RowsCollection(this);
            selected = new Selected(this);
            cellEditor.getControl = () => EditingControl;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;

            CellValueChanged += Grid_CellValueChanged;
            CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
            CurrentCellChanged += Grid_CurrentCellChanged;
            SelectionChanged += Grid_SelectionChanged;
            CellDoubleClick += Grid_CellDoubleClick;
            MouseClick += Grid_MouseClick;
            RowHeaderMouseDoubleClick += (s, e) => { if (e.RowIndex >= 0) RaiseDoubleClickRow(e.RowIndex); };
            CellBeginEdit += Grid_CellBeginEdit;
            EditingControlShowing += Grid_EditingControlShowing;
            CellValidating += Grid_CellValidating;
            CellEndEdit += (s, e) => { if (suspendEvents == 0) OnAfterExitEditMode(); };
            DataError += Grid_DataError;
            RowValidated += Grid_RowValidated;
            SortCompare += Grid_SortCompare;
            Sorted += (s, e) => { SyncRowOrder(); if (suspendEvents == 0 && layout.Bands.Count > 0) AfterSortChange?.Invoke(this, new BandEventArgs(layout.Bands[0])); };
            ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            CellPainting += Grid_CellPainting;
            CellFormatting += Grid_CellFormatting;
            Enter += (s, e) => { if (suspendEvents == 0 && ActiveRow != null && ActiveRow != lastActiveRow) { lastActiveRow = ActiveRow; OnAfterRowActivate(); } };
        }

        /// <summary>Lets the DrawFilter draw over data and add-row cells (element context: row and cell).</summary>
        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (DrawFilter == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var row = RowOf(base.Rows[e.RowIndex]);
            var col = base.Columns[e.ColumnIndex].Tag as UltraGridColumn;
            if (row == null || col == null) return;
            var p = new UIElementDrawParams { Graphics = e.Graphics, Element = new UIElement(e.CellBounds, this, row, row.Cells[col]), Font = e.CellStyle.Font ?? Font };
            var phases = DrawFilter.GetPhasesToFilter(ref p);
            if ((phases & DrawPhase.BeforeDrawElement) != 0 && DrawFilter.DrawElement(DrawPhase.BeforeDrawElement, ref p)) { e.Handled = true; return; }
            if ((phases & (DrawPhase.AfterDrawElement | DrawPhase.AfterDrawForeground)) != 0)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                if ((phases & DrawPhase.AfterDrawForeground) != 0) DrawFilter.DrawElement(DrawPhase.AfterDrawForeground, ref p);
                if ((phases & DrawPhase.AfterDrawElement) != 0) DrawFilter.DrawElement(DrawPhase.AfterDrawElement, ref p);
                e.Handled = true;
            }
        }

        // ------------------------------------------------------------------ public surface
        public UltraGridLayout DisplayLayout { get { return layout; } }
        public new RowsCollection Rows { get { return rows; } }
        public Selected Selected { get { return selected; } }
        /// <summary>
        /// Stored but never read. Grid_CellValueChanged writes each changed cell to its item as
        /// soon as the value changes, whereas the Infragistics grid commits edits to the data
        /// source at the time its UpdateMode names.
        /// </summary>
        public UpdateMode UpdateMode { get; set; }
        public RowUpdateCancelAction RowUpdateCancelAction { get; set; }
        public IUIElementDrawFilter DrawFilter { get; set; }
        /// <summary>
        /// StyleSetName and UseAppStyling are stored and never read here, so no application styling
        /// is applied, unlike Infragistics, where they choose how the control takes part in
        /// application styling.
        /// </summary>
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        /// <summary>
        /// Stored but never read. The active row is not kept in step with the form's
        /// CurrencyManager, which the Infragistics grid does when this is set.
        /// </summary>
        public bool SyncWithCurrencyManager { get; set; }
        /// <summary>
        /// Stored only. ResolveList uses the data source alone, so a data member never selects a
        /// list inside the source, unlike the Infragistics grid, which binds to the list the data
        /// member names.
        /// </summary>
        public string DataMember { get; set; }
        public EmbeddableEditorBase CellEditor { get { return cellEditor; } }

        public event EventHandler AfterRowActivate;
        public event EventHandler AfterCellActivate;
        public event EventHandler AfterEnterEditMode;
        public event EventHandler AfterExitEditMode;
        public event CancelEventHandler BeforeEnterEditMode;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event CellDataErrorEventHandler CellDataError;
        public event CancelableRowEventHandler BeforeRowUpdate;
        public event RowEventHandler AfterRowUpdate;
        public event RowEventHandler AfterRowInsert;
        public event CancelableCellEventHandler BeforeCellActivate;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler CellChange;
        public event CellEventHandler ClickCellButton;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event InitializeRowEventHandler InitializeRow;
        public event InitializeLayoutEventHandler InitializeLayout;
        public event FilterRowEventHandler FilterRow;
        public event BandEventHandler AfterSortChange;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event EventHandler AfterRowsDeleted;

        /// <summary>The data shown: a list, list source or binding list (e.g. an UltraDataSource).</summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                if (bindingList != null) bindingList.ListChanged -= List_ListChanged;
                dataSource = value;
                list = ResolveList(value);
                bindingList = list as IBindingList;
                if (bindingList != null) bindingList.ListChanged += List_ListChanged;
                if (initCount > 0) { pendingRebind = true; return; }
                Rebind();
            }
        }

        public void SetDataBinding(object dataSource, string dataMember) { DataMember = dataMember; DataSource = dataSource; }

        public UltraGridRow ActiveRow
        {
            get
            {
                var cur = CurrentCell;
                if (cur == null) return null;
                return RowOf(base.Rows[cur.RowIndex]);
            }
            set
            {
                if (value == null) { TrySetCurrentCell(null); return; }
                var vr = value.viewRow;
                if (vr == null || vr.Index < 0 || !vr.Visible) return;
                if (CurrentCell != null && CurrentCell.RowIndex == vr.Index) return;
                TrySetCurrentCell(FirstVisibleCell(vr));
            }
        }

        public UltraGridCell ActiveCell
        {
            get
            {
                var cur = CurrentCell;
                if (cur == null) return null;
                var row = RowOf(base.Rows[cur.RowIndex]);
                var col = base.Columns[cur.ColumnIndex].Tag as UltraGridColumn;
                if (row == null || col == null) return null;
                if (SelectionMode == DataGridViewSelectionMode.FullRowSelect && !(explicitActiveCell != null && explicitActiveCell.Row == row && explicitActiveCell.Column == col)) return null;
                return row.Cells[col];
            }
            set
            {
                if (value == null) { explicitActiveCell = null; if (SelectionMode != DataGridViewSelectionMode.FullRowSelect) TrySetCurrentCell(null); return; }
                var vr = value.Row.viewRow;
                var dc = ViewColumnOf(value.Column);
                if (vr == null || vr.Index < 0 || dc == null || !dc.Visible) return;
                explicitActiveCell = value;
                TrySetCurrentCell(vr.Cells[dc.Index]);
            }
        }

        public void BeginUpdate() { if (updateCount++ == 0) SuspendLayout(); }
        public void EndUpdate() { EndUpdate(true); }
        public void EndUpdate(bool invalidate)
        {
            if (updateCount == 0) return;
            if (--updateCount == 0)
            {
                ResumeLayout();
                if (pendingRebind) Rebind();
                else if (pendingRebuild) BuildRows();
                if (invalidate) Invalidate();
            }
        }

        /// <summary>Commits the edit in progress to the data.</summary>
        public void UpdateData()
        {
            if (IsCurrentCellInEditMode) EndEdit();
        }

        /// <summary>Deletes the selected rows' items (the active row when none is selected).</summary>
        public bool DeleteSelectedRows() { return DeleteSelectedRows(true); }
        public bool DeleteSelectedRows(bool displayPrompt)
        {
            var sel = GetSelectedRows();
            if (sel.Count == 0 && ActiveRow != null && ActiveRow.IsDataRow) sel.Add(ActiveRow);
            return DeleteRows(sel.ToArray(), displayPrompt);
        }

        public bool PerformAction(UltraGridAction action) { return PerformAction(action, false, false); }
        /// <summary>
        /// Actions that are not handled below fall to the default case and return false without
        /// doing anything, where the Infragistics grid performs them. UndoRow cancels only the
        /// current cell's edit, not the row's earlier changes.
        /// </summary>
        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            var cur = CurrentCell;
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                case UltraGridAction.EnterEditModeAndDropdown:
                    return cur != null && !cur.ReadOnly && BeginEdit(true);
                case UltraGridAction.ExitEditMode:
                case UltraGridAction.CommitRow:
                case UltraGridAction.CloseDropdown:
                    return !IsCurrentCellInEditMode || EndEdit();
                case UltraGridAction.ToggleEditMode:
                    return IsCurrentCellInEditMode ? EndEdit() : (cur != null && BeginEdit(true));
                case UltraGridAction.UndoCell:
                case UltraGridAction.UndoRow:
                    return CancelEdit();
                case UltraGridAction.BelowCell: case UltraGridAction.NextRow: return MoveRows(1);
                case UltraGridAction.AboveCell: case UltraGridAction.PrevRow: return MoveRows(-1);
                case UltraGridAction.PageDownCell: return MoveRows(Math.Max(1, DisplayedRowCount(false)));
                case UltraGridAction.PageUpCell: return MoveRows(-Math.Max(1, DisplayedRowCount(false)));
                case UltraGridAction.FirstRowInGrid: case UltraGridAction.FirstRowInBand: return MoveRows(-base.Rows.Count);
                case UltraGridAction.LastRowInGrid: case UltraGridAction.LastRowInBand: return MoveRows(base.Rows.Count);
                case UltraGridAction.NextCell: case UltraGridAction.NextCellByTab: return MoveCols(1);
                case UltraGridAction.PrevCell: case UltraGridAction.PrevCellByTab: return MoveCols(-1);
                case UltraGridAction.FirstCellInRow: return MoveCols(-base.Columns.Count);
                case UltraGridAction.LastCellInRow: return MoveCols(base.Columns.Count);
                case UltraGridAction.DeleteRows: return DeleteRows(GetSelectedRows().ToArray(), true);
                case UltraGridAction.ToggleCheckbox:
                    var ac = ActiveCell;
                    if (ac != null && ac.StyleResolved == ColumnStyle.CheckBox) { ac.Value = !(ac.Value is bool && (bool)ac.Value); return true; }
                    return false;
                default: return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && bindingList != null) { bindingList.ListChanged -= List_ListChanged; bindingList = null; }
            base.Dispose(disposing);
        }

        // ------------------------------------------------------------------ virtual hooks
        protected virtual void OnAfterRowActivate() { AfterRowActivate?.Invoke(this, EventArgs.Empty); }

        /// <summary>Raises AfterRowActivate; a row activated before the grid is first drawn (while the
        /// views around it still load and their controllers subscribe) is announced once after that.</summary>
        private void RaiseAfterRowActivate()
        {
            if (drawn || !IsHandleCreated) { OnAfterRowActivate(); return; }
            if (activationDeferred) return;
            activationDeferred = true;
            BeginInvoke(new Action(() => { activationDeferred = false; if (!IsDisposed && ActiveRow != null) OnAfterRowActivate(); }));
        }

        protected override void OnPaint(PaintEventArgs e) { drawn = true; base.OnPaint(e); }
        protected virtual void OnAfterCellActivate() { AfterCellActivate?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e) { BeforeExitEditMode?.Invoke(this, e); }
        protected virtual void OnAfterExitEditMode() { AfterExitEditMode?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnInitializeRow(InitializeRowEventArgs e) { InitializeRow?.Invoke(this, e); }
        protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { InitializeLayout?.Invoke(this, e); }

        // ------------------------------------------------------------------ ISupportInitialize
        public void BeginInit() { initCount++; }
        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0 && (pendingRebind || dataSource != null)) Rebind();
        }
        void ISupportInitialize.BeginInit() { BeginInit(); }
        void ISupportInitialize.EndInit() { EndInit(); }

        // ------------------------------------------------------------------ binding
        private static IList ResolveList(object source)
        {
            if (source == null) return null;
            var ls = source as IListSource;
            if (ls != null) return ls.GetList();
            return source as IList;
        }

        private PropertyDescriptorCollection GetItemProperties()
        {
            if (list == null) return PropertyDescriptorCollection.Empty;
            var typed = list as ITypedList;
            if (typed != null) return typed.GetItemProperties(null);
            return ListBindingHelper.GetListItemProperties(list);
        }

        private static bool IsChildList(PropertyDescriptor pd)
        {
            return typeof(IList).IsAssignableFrom(pd.PropertyType) && !pd.PropertyType.IsArray;
        }

        internal void Rebind()
        {
            pendingRebind = false;
            if (initCount > 0 || updateCount > 0) { pendingRebind = true; return; }
            UltraGridBand band;
            if (layout.Bands.Count == 0)
            {
                string name = list is ITypedList ? ((ITypedList)list).GetListName(null) : "";
                layout.Bands.Add(new UltraGridBand(string.IsNullOrEmpty(name) ? "Band 0" : name, -1));
            }
            band = layout.Bands[0];
            foreach (UltraGridColumn c in band.Columns) c.descriptor = null;
            foreach (PropertyDescriptor pd in GetItemProperties())
            {
                // Properties that are themselves lists get no column and no child band here, so
                // only band 0 is ever shown. The Infragistics grid shows such properties as child
                // bands under each row.
                if (IsChildList(pd)) continue;
                int idx = band.Columns.IndexOf(pd.Name);
                UltraGridColumn col = idx >= 0 ? band.Columns[idx] : null;
                if (col == null) { col = new UltraGridColumn(pd.Name); suspendEvents++; try { band.Columns.Add(col); } finally { suspendEvents--; } }
                col.descriptor = pd;
            }
            if (list != null)
            {
                // columns of an earlier layout that the data does not have are dropped
                band.Columns.RemoveWhere(c => c.descriptor == null && c.Header.VisiblePosition >= 0 && !c.Hidden && false);
            }
            suspendEvents++;
            try { OnInitializeLayout(new InitializeLayoutEventArgs(layout)); }
            finally { suspendEvents--; }
            RebuildKeepingActiveRow();
        }

        internal void OnLayoutChanged()
        {
            if (suspendEvents > 0 || initCount > 0 || !columnsBuilt) return;
            if (updateCount > 0) { pendingRebind = true; return; }
            RebuildKeepingActiveRow();
        }

        /// <summary>Builds columns and rows again; the row active before (the add-row too) stays active.</summary>
        private void RebuildKeepingActiveRow()
        {
            var active = ActiveRow;
            var column = CurrentColumn;
            BuildColumns();
            BuildRows(active, column);
        }

        private void BuildColumns()
        {
            if (layout.Bands.Count == 0) return;
            var band = layout.Bands[0];
            suspendEvents++;
            try
            {
                if (IsCurrentCellInEditMode) CancelEdit();
                TrySetCurrentCell(null);
                base.Rows.Clear();
                summaryRow = null;
                base.Columns.Clear();
                var ordered = new List<UltraGridColumn>(band.Columns.List);
                var orig = new List<UltraGridColumn>(band.Columns.List);
                ordered.Sort((a, b) =>
                {
                    int pa = a.Header.VisiblePosition < 0 ? int.MaxValue : a.Header.VisiblePosition;
                    int pb = b.Header.VisiblePosition < 0 ? int.MaxValue : b.Header.VisiblePosition;
                    return pa != pb ? pa.CompareTo(pb) : orig.IndexOf(a).CompareTo(orig.IndexOf(b));
                });
                bool allowUpdate = band.AllowUpdateResolved != DefaultableBoolean.False;
                foreach (var col in ordered)
                {
                    DataGridViewColumn dc;
                    Type t = Nullable.GetUnderlyingType(col.DataType) ?? col.DataType;
                    var style = col.Style;
                    var vl = col.ResolvedValueList;
                    if (style == ColumnStyle.CheckBox || style == ColumnStyle.TriStateCheckBox || (style == ColumnStyle.Default && t == typeof(bool)))
                        dc = new DataGridViewCheckBoxColumn { ThreeState = style == ColumnStyle.TriStateCheckBox };
                    else if (style == ColumnStyle.Image || style == ColumnStyle.ImageWithShadow || typeof(Image).IsAssignableFrom(t))
                        dc = new DataGridViewImageColumn { DefaultCellStyle = { NullValue = null } };
                    else if (vl != null && allowUpdate && !col.IsReadOnly)
                    {
                        WatchValueList(vl);
                        var cc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
                        cc.Items.Add("");
                        foreach (ValueListItem it in vl.ValueListItems) if (!cc.Items.Contains(it.DisplayText)) cc.Items.Add(it.DisplayText);
                        dc = cc;
                    }
                    else
                    {
                        if (vl != null) WatchValueList(vl);
                        dc = new DataGridViewTextBoxColumn { CellTemplate = new ValueCell(), MaxInputLength = col.MaxLength > 0 ? col.MaxLength : 32767 };
                    }
                    dc.Name = col.Key;
                    dc.HeaderText = col.Header.Caption;
                    dc.Tag = col;
                    dc.Width = Math.Max(col.Width, 5);
                    dc.ToolTipText = col.Header.ToolTipText ?? "";
                    dc.ReadOnly = !allowUpdate || col.IsReadOnly;
                    var hca = band.HeaderClickActionResolved;
                    dc.SortMode = hca == HeaderClickAction.Select ? DataGridViewColumnSortMode.NotSortable
                        : hca == HeaderClickAction.ExternalSortSingle || hca == HeaderClickAction.ExternalSortMulti ? DataGridViewColumnSortMode.Programmatic
                        : dc is DataGridViewImageColumn ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                    if (col.CellMultiLine == DefaultableBoolean.True || style == ColumnStyle.Memo) dc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    var ap = col.CellAppearance;
                    if (ap != null)
                    {
                        if (!ap.ForeColor.IsEmpty) dc.DefaultCellStyle.ForeColor = ap.ForeColor;
                        if (!ap.BackColor.IsEmpty) dc.DefaultCellStyle.BackColor = ap.BackColor;
                        if (ap.TextHAlign != HAlign.Default) dc.DefaultCellStyle.Alignment = ap.TextHAlign == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : ap.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                        if (ap.FontData.Bold == DefaultableBoolean.True) dc.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                    }
                    else if (IsNumeric(t) && vl == null) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    base.Columns.Add(dc);
                    dc.Visible = !col.Hidden;
                }
                var over = layout.Override;
                RowHeadersVisible = band.RowSelectorsResolved != DefaultableBoolean.False;
                SelectionMode = band.CellClickActionResolved == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
                var st = band.SelectTypeRowResolved;
                MultiSelect = st != SelectType.Single && st != SelectType.None && st != SelectType.SingleAutoDrag;
                var aan = band.AllowAddNewResolved;
                addRowAllowed = allowUpdate && (aan == AllowAddNew.Yes || aan == AllowAddNew.TemplateOnBottom || aan == AllowAddNew.TemplateOnTop || aan == AllowAddNew.TemplateOnTopWithTabRepeat || aan == AllowAddNew.FixedAddRowOnTop || aan == AllowAddNew.FixedAddRowOnBottom) && CanAddToList();
                AllowUserToOrderColumns = over.AllowColMoving != AllowColMoving.NotAllowed;
                ApplyAutoFit();
                columnsBuilt = true;
            }
            finally { suspendEvents--; }
        }

        private readonly HashSet<ValueList> watchedValueLists = new HashSet<ValueList>();
        private void WatchValueList(ValueList vl)
        {
            if (watchedValueLists.Add(vl)) vl.ValueListItems.Changed += (s, e) => ValueListChanged(vl);
        }

        /// <summary>Items of a value list changed: the drop-down items and the shown texts follow.</summary>
        private void ValueListChanged(ValueList vl)
        {
            if (!columnsBuilt || initCount > 0) return;
            suspendEvents++;
            try
            {
                foreach (DataGridViewColumn dc in base.Columns)
                {
                    var col = dc.Tag as UltraGridColumn;
                    var cc = dc as DataGridViewComboBoxColumn;
                    if (col == null || cc == null || col.ResolvedValueList != vl) continue;
                    if (IsCurrentCellInEditMode && CurrentCell.ColumnIndex == dc.Index) CancelEdit();
                    cc.Items.Clear();
                    cc.Items.Add("");
                    foreach (ValueListItem it in vl.ValueListItems) if (!cc.Items.Contains(it.DisplayText)) cc.Items.Add(it.DisplayText);
                }
            }
            finally { suspendEvents--; }
            RefreshRows();
        }

        private void ApplyAutoFit()
        {
            if (layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns)
            {
                foreach (DataGridViewColumn dc in base.Columns) { dc.FillWeight = Math.Max(1, dc.Width); dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; }
            }
            else if (layout.AutoFitStyle == AutoFitStyle.ExtendLastColumn)
            {
                DataGridViewColumn last = null;
                foreach (DataGridViewColumn dc in base.Columns) if (dc.Visible) last = dc;
                if (last != null) last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private bool AllowDeleteInList()
        {
            if (bindingList != null) return bindingList.AllowRemove;
            return list != null && !list.IsFixedSize && !list.IsReadOnly;
        }

        private bool CanAddToList()
        {
            if (bindingList != null) return bindingList.AllowNew;
            return list != null && !list.IsFixedSize && !list.IsReadOnly;
        }

        private static bool IsNumeric(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(byte);
        }

        /// <summary>Reloads the rows from the data list, keeping the active item active.</summary>
        internal void BuildRows() { BuildRows(ActiveRow, CurrentColumn); }

        /// <summary>The column of the current cell, if any.</summary>
        private UltraGridColumn CurrentColumn { get { return CurrentCell == null ? null : base.Columns[CurrentCell.ColumnIndex].Tag as UltraGridColumn; } }

        private void BuildRows(UltraGridRow active, UltraGridColumn activeColumn)
        {
            pendingRebuild = false;
            if (!columnsBuilt) return;
            if (updateCount > 0) { pendingRebuild = true; return; }
            object activeObject = active?.ListObject;
            bool addRowActive = active != null && active == templateRow;
            bool hadRows = RowList.Count > 0;
            suspendEvents++;
            try
            {
                if (IsCurrentCellInEditMode) CancelEdit();
                TrySetCurrentCell(null);
                base.Rows.Clear();
                summaryRow = null;
                RowList.Clear();
                pendingAddRow = null;
                templateRow = null;
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        var r = new UltraGridRow(this, i, list[i]);
                        RowList.Add(r);
                        int idx = base.Rows.Add();
                        var vr = base.Rows[idx];
                        vr.Tag = r; r.viewRow = vr;
                        FillViewRow(r);
                    }
                }
                foreach (var r in RowList.ToArray()) OnInitializeRow(new InitializeRowEventArgs(r, false));
                ApplyFilter();
                ApplySortInternal();
                AddTemplateRow();
                UltraGridRow toActivate = addRowActive ? templateRow : null;
                if (activeObject != null) toActivate = RowList.Find(r => ReferenceEquals(r.ListObject, activeObject) || Equals(r.ListObject, activeObject));
                if (toActivate != null && toActivate.viewRow.Visible)
                {
                    var dc = activeColumn == null ? null : ViewColumnOf(activeColumn);
                    TrySetCurrentCell(dc != null && dc.Visible ? toActivate.viewRow.Cells[dc.Index] : FirstVisibleCell(toActivate.viewRow));
                }
                // rows that had no active row get none on a reload (Mono makes the first row
                // current as rows are added); a first fill keeps that first row active
                else if (active == null && hadRows) TrySetCurrentCell(null);
                ClearSelection();
                if (CurrentCell != null && SelectionMode == DataGridViewSelectionMode.FullRowSelect) base.Rows[CurrentCell.RowIndex].Selected = true;
            }
            finally { suspendEvents--; }
            // a rebuild that keeps the same item active, or leaves no row active, activates nothing
            var now = ActiveRow;
            bool same = now != null && lastActiveRow != null && Equals(now.ListObject, lastActiveRow.ListObject);
            lastActiveRow = now;
            if (now != null && !same) RaiseAfterRowActivate();
            UpdateSummaries();
        }

        private void ApplyFilter()
        {
            if (FilterRow == null) return;
            foreach (var r in RowList)
            {
                var e = new FilterRowEventArgs(r, false);
                FilterRow(this, e);
                r.IsFilteredOut = e.RowFilteredOut;
            }
        }

        private void FillViewRow(UltraGridRow r)
        {
            var vr = r.viewRow;
            if (vr == null || vr.Index < 0) return;
            suspendEvents++;
            try
            {
                if (r.Appearance != null) ApplyAppearance(vr.DefaultCellStyle, r.Appearance);
                foreach (DataGridViewColumn dc in base.Columns)
                {
                    var col = dc.Tag as UltraGridColumn;
                    if (col == null) continue;
                    var cell = r.Cells.Existing(col);
                    if (cell != null && cell.Hidden)
                        vr.Cells[dc.Index].Value = dc is DataGridViewCheckBoxColumn ? (object)false : dc is DataGridViewComboBoxColumn ? "" : null;
                    else
                    {
                        var value = ToViewValue(dc, col, GetCellValue(r, col));
                        var cc = dc as DataGridViewComboBoxColumn;
                        if (cc != null && TakesTypedText(col) && !cc.Items.Contains(value)) cc.Items.Add(value);
                        vr.Cells[dc.Index].Value = value;
                    }
                    if (cell != null && cell.Appearance != null) ApplyAppearance(vr.Cells[dc.Index].Style, cell.Appearance);
                }
            }
            finally { suspendEvents--; }
        }

        private void ApplyAppearance(DataGridViewCellStyle style, Appearance ap)
        {
            if (!ap.ForeColor.IsEmpty) style.ForeColor = ap.ForeColor;
            if (!ap.BackColor.IsEmpty) style.BackColor = ap.BackColor;
            if (ap.FontData.Bold != DefaultableBoolean.Default || ap.FontData.Italic != DefaultableBoolean.Default) style.Font = ap.FontData.Apply(Font);
            if (ap.TextHAlign != HAlign.Default) style.Alignment = ap.TextHAlign == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : ap.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        private object ToViewValue(DataGridViewColumn dc, UltraGridColumn col, object value)
        {
            if (dc is DataGridViewCheckBoxColumn)
            {
                if (value is bool) return value;
                if (((DataGridViewCheckBoxColumn)dc).ThreeState) return CheckState.Indeterminate;
                return false;
            }
            if (dc is DataGridViewImageColumn) return value as Image;
            return dc is DataGridViewComboBoxColumn ? FormatCellValue(col, value) : value;
        }

        /// <summary>Text cells and summaries hold values; their text is made here when a cell is drawn or
        /// edited, on the UI thread in the culture the program set there, as the original grid formats a
        /// value when it draws it. Rows built by a refresh invoked from a timer thread (a delayed search)
        /// are built in that thread's culture.</summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var vr = base.Rows[e.RowIndex];
            var col = base.Columns[e.ColumnIndex].Tag as UltraGridColumn;
            var summary = vr.Cells[e.ColumnIndex].Tag as SummarySettings;
            if (summary != null)
            {
                try { e.Value = string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(summary.DisplayFormat) ? "{0}" : summary.DisplayFormat, e.Value); }
                catch (FormatException) { e.Value = Convert.ToString(e.Value, CultureInfo.CurrentCulture); }
            }
            else if (col != null && vr.Tag is UltraGridRow && base.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn) e.Value = FormatCellValue(col, e.Value);
            else return;
            e.FormattingApplied = true;
        }

        /// <summary>A cell of a text column: the typed text is committed as it is, and the grid reads it
        /// (ConvertValue) on the UI thread in the culture it is shown in; Mono's own parse would use the
        /// converter of the value's type.</summary>
        private class ValueCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter) { return formattedValue; }
        }

        /// <summary>The text a cell shows for a value (value list text, Format applied).</summary>
        internal string FormatCellValue(UltraGridColumn col, object value)
        {
            if (value == null || value is DBNull) return "";
            var vl = col.ResolvedValueList;
            if (vl != null) return vl.GetText(value);
            var f = value as IFormattable;
            if (f != null)
            {
                if (!string.IsNullOrEmpty(col.Format)) return f.ToString(col.Format, col.FormatInfo ?? CultureInfo.CurrentCulture);
                if (value is DateTime) { var d = (DateTime)value; return d.TimeOfDay.Ticks == 0 ? d.ToShortDateString() : d.ToString("g"); }
            }
            return value.ToString();
        }

        // ------------------------------------------------------------------ values
        internal object GetCellValue(UltraGridRow row, UltraGridColumn col)
        {
            if (col.descriptor != null && row.listObject != null)
            {
                try { return col.descriptor.GetValue(row.listObject); }
                catch (Exception) { return null; }
            }
            object v;
            return row.unboundValues.TryGetValue(col.Key, out v) ? v : col.DefaultCellValue;
        }

        /// <summary>Writes a value to the row's item (converted to the property type).</summary>
        internal void SetCellValue(UltraGridRow row, UltraGridColumn col, object value, bool refreshView)
        {
            if (col.descriptor == null || row.listObject == null)
            {
                row.unboundValues[col.Key] = value;
            }
            else
            {
                object converted = ConvertValue(value, col);
                var cell = row.Cells[col];
                if (BeforeCellUpdate != null)
                {
                    var be = new BeforeCellUpdateEventArgs(cell, converted);
                    BeforeCellUpdate(this, be);
                    if (be.Cancel) { if (refreshView) FillViewRow(row); return; }
                }
                internalChange++;
                try { col.descriptor.SetValue(row.listObject, converted); }
                finally { internalChange--; }
                AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
            }
            if (refreshView) FillViewRow(row);
        }

        /// <summary>Converts an edited value (text, value-list text, bool ...) to the column's data type.</summary>
        internal static object ConvertValue(object value, UltraGridColumn col)
        {
            Type target = col.DataType;
            Type t = Nullable.GetUnderlyingType(target) ?? target;
            bool nullable = !target.IsValueType || Nullable.GetUnderlyingType(target) != null;
            if (value is DBNull) value = null;
            var s = value as string;
            var vl = col.ResolvedValueList;
            if (s != null && vl != null && t != typeof(string))
            {
                var it = vl.ValueListItems.FindByText(s);
                if (it != null) value = it.DataValue;
                else if (s.Length == 0) value = null;
                s = value as string;
            }
            if (value == null) return nullable ? null : Activator.CreateInstance(t);
            if (t.IsInstanceOfType(value) || t == typeof(object)) return value;
            if (s != null)
            {
                string trimmed = s.Trim();
                if (trimmed.Length == 0 && t != typeof(string)) return nullable ? null : Activator.CreateInstance(t);
                var culture = CultureInfo.CurrentCulture;
                if (t == typeof(decimal)) return decimal.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(double)) return double.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(float)) return float.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(int)) return (int)decimal.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(long)) return (long)decimal.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(short)) return (short)decimal.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(byte)) return (byte)decimal.Parse(trimmed, NumberStyles.Any, culture);
                if (t == typeof(DateTime)) return DateTime.Parse(trimmed, culture);
                if (t == typeof(bool)) return bool.Parse(trimmed);
                if (t.IsEnum) return Enum.Parse(t, trimmed, true);
                var conv = col.descriptor != null ? col.descriptor.Converter : TypeDescriptor.GetConverter(t);
                if (conv != null && conv.CanConvertFrom(typeof(string))) return conv.ConvertFromString(null, culture, trimmed);
            }
            if (t.IsEnum) return Enum.ToObject(t, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
            return value;
        }

        private object FromViewValue(DataGridViewColumn dc, object viewValue)
        {
            if (dc is DataGridViewCheckBoxColumn)
            {
                if (viewValue is CheckState) return (CheckState)viewValue == CheckState.Indeterminate ? null : (object)((CheckState)viewValue == CheckState.Checked);
                return viewValue is bool ? viewValue : false;
            }
            return viewValue;
        }

        // ------------------------------------------------------------------ DataGridView event handling
        private UltraGridRow RowOf(DataGridViewRow vr) { return vr?.Tag as UltraGridRow; }

        private DataGridViewColumn ViewColumnOf(UltraGridColumn col)
        {
            foreach (DataGridViewColumn dc in base.Columns) if (dc.Tag == col) return dc;
            return null;
        }

        private DataGridViewCell FirstVisibleCell(DataGridViewRow vr)
        {
            DataGridViewColumn first = FirstVisibleColumn();
            return first == null ? null : vr.Cells[first.Index];
        }

        private DataGridViewColumn FirstVisibleColumn()
        {
            DataGridViewColumn first = null;
            foreach (DataGridViewColumn c in base.Columns)
                if (c.Visible && (first == null || c.DisplayIndex < first.DisplayIndex)) first = c;
            return first;
        }

        private void TrySetCurrentCell(DataGridViewCell cell)
        {
            try { CurrentCell = cell; }
            catch (InvalidOperationException) { }
            catch (ArgumentException) { }
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (suspendEvents > 0 || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var vr = base.Rows[e.RowIndex];
            var row = vr.Tag as UltraGridRow;
            var dc = base.Columns[e.ColumnIndex];
            var col = dc.Tag as UltraGridColumn;
            object newValue = FromViewValue(dc, vr.Cells[e.ColumnIndex].Value);
            if (row != null && row == templateRow) row = AddRowItem(vr, newValue);
            if (row == null || col == null) return;
            CellChange?.Invoke(this, new CellEventArgs(row.Cells[col]));
            if (BeforeRowUpdate != null)
            {
                var be = new CancelableRowEventArgs(row);
                BeforeRowUpdate(this, be);
                if (be.Cancel) { if (RowUpdateCancelAction == RowUpdateCancelAction.CancelUpdate) FillViewRow(row); return; }
            }
            try
            {
                SetCellValue(row, col, newValue, false);
            }
            catch (Exception ex)
            {
                // the data refused the value: the grid says so and shows the stored value again
                BeginInvokeSafe(() => FillViewRow(row));
                var inner = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                string title = Resources.Customizer.GetCustomizedString("DataErrorMessageTitle") ?? "Data Error";
                string text = Resources.Customizer.GetCustomizedString("DataErrorRowUpdateUnableToUpdateRow") ?? "Unable to update the data value:";
                MessageBox.Show(this, text + " " + inner.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            BeginInvokeSafe(() => FillViewRow(row));
            AfterRowUpdate?.Invoke(this, new RowEventArgs(row));
            UpdateSummaries();
        }

        private void BeginInvokeSafe(Action a)
        {
            if (IsHandleCreated) { try { BeginInvoke(a); return; } catch (InvalidOperationException) { } }
            if (!IsCurrentCellInEditMode) a();
        }

        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (suspendEvents > 0) return;
            if (IsCurrentCellDirty && (CurrentCell is DataGridViewCheckBoxCell || CurrentCell is DataGridViewComboBoxCell))
                CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (suspendEvents > 0) return;
            var row = ActiveRow;
            if (explicitActiveCell != null && (row != explicitActiveCell.Row)) explicitActiveCell = null;
            // raised when a row becomes active, not when the active row goes away; the add-row only
            // becomes active through the user (the view's own placement of the current cell on it
            // while the grid has no focus does not count)
            if (row == null) lastActiveRow = null;
            else if (row != lastActiveRow && (row != templateRow || ContainsFocus))
            {
                // the row is activated before its cell, as in the original: a cell of the same row
                // that a handler of AfterRowActivate activates gives way to the cell being activated
                var target = CurrentCell;
                lastActiveRow = row;
                RaiseAfterRowActivate();
                if (CurrentCell != null && CurrentCell != target && CurrentCell.RowIndex == target.RowIndex) TrySetCurrentCell(target);
            }
            OnAfterCellActivate();
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (suspendEvents > 0) return;
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) RaiseDoubleClickRow(e.RowIndex);
        }

        /// <summary>A click on a row's selector makes it the active row, as a click on its cells does.</summary>
        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            var hit = HitTest(e.X, e.Y);
            var row = hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex >= 0 && e.Button == MouseButtons.Left ? RowOf(base.Rows[hit.RowIndex]) : null;
            if (row == null || row == ActiveRow) return;
            ActiveRow = row;
            if (ActiveRow == row) base.Rows[hit.RowIndex].Selected = true;
        }

        private void RaiseDoubleClickRow(int index)
        {
            var row = RowOf(base.Rows[index]);
            if (row != null && DoubleClickRow != null) DoubleClickRow(this, new DoubleClickRowEventArgs(row));
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (suspendEvents > 0) return;
            var ce = new CancelEventArgs();
            BeforeEnterEditMode?.Invoke(this, ce);
            if (ce.Cancel) e.Cancel = true;
        }

        /// <summary>A text column with a value list takes typed text besides the list's items (the
        /// original's drop-down style), other drop-downs only their items.</summary>
        private static bool TakesTypedText(UltraGridColumn col)
        {
            return col != null && col.DataType == typeof(string) && col.Style != ColumnStyle.DropDownList && col.Style != ColumnStyle.DropDownValidate;
        }

        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var combo = e.Control as ComboBox;
            if (combo != null && CurrentCell != null)
                combo.DropDownStyle = TakesTypedText(CurrentColumn) ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (suspendEvents == 0) AfterEnterEditMode?.Invoke(this, EventArgs.Empty);
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (suspendEvents > 0 || !IsCurrentCellInEditMode) return;
            var args = new BeforeExitEditModeEventArgs(false, false);
            OnBeforeExitEditMode(args);
            if (args.Cancel) { e.Cancel = true; return; }
            // a value that does not convert to the data type is refused like the original grid does
            var dc = base.Columns[e.ColumnIndex];
            var col = dc.Tag as UltraGridColumn;
            if (col != null && col.descriptor != null && !(dc is DataGridViewCheckBoxColumn) && !(dc is DataGridViewImageColumn))
            {
                try { ConvertValue(e.FormattedValue, col); }
                catch (Exception)
                {
                    var err = new CellDataErrorEventArgs(false);
                    CellDataError?.Invoke(this, err);
                    if (err.StayInEditMode) e.Cancel = true;
                    else if (err.RestoreOriginalValue) CancelEdit();
                }
            }
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            if ((e.Context & (DataGridViewDataErrorContexts.Commit | DataGridViewDataErrorContexts.Parsing)) == 0) return;
            var err = new CellDataErrorEventArgs(false);
            CellDataError?.Invoke(this, err);
            e.Cancel = err.StayInEditMode;
        }

        /// <summary>The add-row (template) under the rows, when the band allows adding.</summary>
        private void AddTemplateRow()
        {
            templateRow = null;
            if (!addRowAllowed) return;
            templateRow = new UltraGridRow(this, -1, null);
            var vr = base.Rows[base.Rows.Add()];
            vr.Tag = templateRow; templateRow.viewRow = vr;
        }

        /// <summary>The add-row gets a new item of the list when a value is first written to it (a
        /// row only clicked into adds nothing); the row then stands for that item and stays the
        /// active row, and a new add-row follows under it.</summary>
        private UltraGridRow AddRowItem(DataGridViewRow vr, object value)
        {
            if (value == null || value is DBNull || "".Equals(value)) return null;
            object obj = CreateListItem();
            if (obj == null) return null;
            var r = new UltraGridRow(this, list.IndexOf(obj), obj);
            RowList.Add(r);
            vr.Tag = r; r.viewRow = vr;
            pendingAddRow = r;
            if (lastActiveRow == templateRow) lastActiveRow = r;
            AddTemplateRow();
            OnInitializeRow(new InitializeRowEventArgs(r, false));
            AfterRowInsert?.Invoke(this, new RowEventArgs(r));
            return r;
        }

        /// <summary>Adds a view row above the add-row, which stays the last row.</summary>
        private int InsertViewRow()
        {
            int idx = templateRow?.viewRow != null && templateRow.viewRow.Index >= 0 ? templateRow.viewRow.Index : base.Rows.Count;
            if (idx == base.Rows.Count) return base.Rows.Add();
            base.Rows.Insert(idx, 1);
            return idx;
        }

        private object CreateListItem()
        {
            if (list == null) return null;
            internalChange++;
            try
            {
                if (bindingList != null && bindingList.AllowNew) return bindingList.AddNew();
                var t = ListBindingHelper.GetListItemType(list);
                if (t == null || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
                object o = Activator.CreateInstance(t);
                list.Add(o);
                return o;
            }
            finally { internalChange--; }
        }

        private void Grid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (pendingAddRow != null && e.RowIndex >= 0 && base.Rows[e.RowIndex].Tag == pendingAddRow)
            {
                var r = pendingAddRow;
                pendingAddRow = null;
                var cancel = list as ICancelAddNew;
                if (cancel != null) { internalChange++; try { cancel.EndNew(r.listIndex); } finally { internalChange--; } }
                if (IsHandleCreated) BeginInvoke(new Action(MoveSummaryRowLast));
            }
        }

        internal bool IsPendingAddRow(UltraGridRow r) { return r != null && (r == pendingAddRow || r == templateRow); }

        /// <summary>Adds a new item to the data (from the add-row template values) and activates it.</summary>
        internal UltraGridRow AddNewRow()
        {
            object obj = CreateListItem();
            if (obj == null) return null;
            var r = new UltraGridRow(this, list.IndexOf(obj), obj);
            suspendEvents++;
            try
            {
                if (IsCurrentCellInEditMode) EndEdit();
                RowList.Add(r);
                var vr = base.Rows[InsertViewRow()];
                vr.Tag = r; r.viewRow = vr;
            }
            finally { suspendEvents--; }
            if (templateRow != null)
            {
                foreach (var kv in templateRow.unboundValues)
                    if (r.Band.Columns.Exists(kv.Key)) { try { SetCellValue(r, r.Band.Columns[kv.Key], kv.Value, false); } catch (Exception) { } }
                templateRow.unboundValues.Clear();
                FillViewRow(templateRow);
            }
            FillViewRow(r);
            MoveSummaryRowLast();
            OnInitializeRow(new InitializeRowEventArgs(r, false));
            AfterRowInsert?.Invoke(this, new RowEventArgs(r));
            ActiveRow = r;
            return r;
        }

        private void Grid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // the summary row and then the add-row stay under the data rows
            int s1 = FooterRank(base.Rows[e.RowIndex1]), s2 = FooterRank(base.Rows[e.RowIndex2]);
            if (s1 > 0 || s2 > 0)
            {
                e.SortResult = s1.CompareTo(s2) * (SortOrder == SortOrder.Descending ? -1 : 1);
                e.Handled = true;
                return;
            }
            var r1 = base.Rows[e.RowIndex1].Tag as UltraGridRow;
            var r2 = base.Rows[e.RowIndex2].Tag as UltraGridRow;
            var col = e.Column.Tag as UltraGridColumn;
            if (r1 == null || r2 == null || col == null) return;
            e.SortResult = CompareValues(GetCellValue(r1, col), GetCellValue(r2, col));
            if (e.SortResult == 0) e.SortResult = r1.listIndex.CompareTo(r2.listIndex);
            e.Handled = true;
        }

        private int FooterRank(DataGridViewRow vr) { return vr.Tag == SummaryRowTag ? 1 : vr.Tag != null && vr.Tag == templateRow ? 2 : 0; }

        private static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null; if (b is DBNull) b = null;
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            if (a is IConvertible && b is IConvertible && IsNumeric(a.GetType()) && IsNumeric(b.GetType())) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dc = base.Columns[e.ColumnIndex];
            var col = dc.Tag as UltraGridColumn;
            if (col == null || col.band == null) return;
            if (dc.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                // external sort: the grid only shows the indicator; the handler of AfterSortChange sorts the data
                bool desc = col.SortIndicator == SortIndicator.Ascending;
                col.band.SortedColumns.SetSingle(col, desc);
                foreach (DataGridViewColumn other in base.Columns) other.HeaderCell.SortGlyphDirection = SortOrder.None;
                dc.HeaderCell.SortGlyphDirection = desc ? SortOrder.Descending : SortOrder.Ascending;
                AfterSortChange?.Invoke(this, new BandEventArgs(col.band));
            }
            else if (dc.SortMode == DataGridViewColumnSortMode.Automatic)
            {
                col.band.SortedColumns.SetSingle(col, SortOrder == SortOrder.Descending);
            }
        }

        internal void ApplySort()
        {
            if (!columnsBuilt || suspendEvents > 0) return;
            suspendEvents++;
            try { ApplySortInternal(); } finally { suspendEvents--; }
        }

        private void ApplySortInternal()
        {
            if (layout.Bands.Count == 0) return;
            var sorted = layout.Bands[0].SortedColumns;
            if (sorted.Count == 0) return;
            var col = sorted[sorted.Count - 1];
            var dc = ViewColumnOf(col);
            if (dc == null || base.Rows.Count == 0) return;
            if (dc.SortMode == DataGridViewColumnSortMode.NotSortable) dc.SortMode = DataGridViewColumnSortMode.Programmatic;
            try { Sort(dc, col.SortIndicator == SortIndicator.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending); }
            catch (InvalidOperationException) { }
        }

        /// <summary>Rows keeps the order shown (after sorting), as the original grid's rows do.</summary>
        private void SyncRowOrder()
        {
            var ordered = new List<UltraGridRow>();
            foreach (DataGridViewRow vr in base.Rows) { var r = vr.Tag as UltraGridRow; if (r != null && r != templateRow) ordered.Add(r); }
            foreach (var r in RowList) if (!ordered.Contains(r)) ordered.Add(r);
            RowList.Clear();
            RowList.AddRange(ordered);
        }

        internal void AutoResizeColumnOf(UltraGridColumn col)
        {
            var dc = ViewColumnOf(col);
            if (dc != null) AutoResizeColumn(dc.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }

        // ------------------------------------------------------------------ data list changes
        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (internalChange > 0)
            {
                // the data reloaded in the middle of the grid's own change (a handler of the written
                // value reloads the list): the rows are built again once that change is done
                if (e.ListChangedType == ListChangedType.Reset) BeginInvokeSafe(BuildRows);
                return;
            }
            if (InvokeRequired) { try { BeginInvoke(new Action(() => List_ListChanged(sender, e))); } catch (InvalidOperationException) { } return; }
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    var r = RowList.Find(x => x.listIndex == e.NewIndex);
                    if (r != null) { FillViewRow(r); UpdateSummaries(); }
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorChanged:
                case ListChangedType.PropertyDescriptorDeleted:
                    if (updateCount > 0 || initCount > 0) pendingRebind = true; else Rebind();
                    break;
                default:
                    if (!columnsBuilt) { if (initCount == 0 && updateCount == 0) Rebind(); else pendingRebind = true; }
                    else BuildRows();
                    break;
            }
        }

        internal void RefreshRow(UltraGridRow r) { if (r.listObject != null) FillViewRow(r); }
        internal void RefreshRows() { foreach (var r in RowList) FillViewRow(r); }

        /// <summary>Removes the rows' items from the data list.</summary>
        internal bool DeleteRows(UltraGridRow[] toDelete, bool displayPrompt)
        {
            if (toDelete == null || toDelete.Length == 0 || list == null) return false;
            var be = new BeforeRowsDeletedEventArgs(toDelete, displayPrompt);
            BeforeRowsDeleted?.Invoke(this, be);
            if (be.Cancel) return false;
            if (be.DisplayPromptMsg)
            {
                string text = Resources.Customizer.GetCustomizedString("DeleteMultipleRowsPrompt") ?? "Delete the selected rows?";
                string title = Resources.Customizer.GetCustomizedString("DeleteRowsMessageTitle") ?? "Delete Rows";
                if (MessageBox.Show(this, text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;
            }
            var objects = new List<object>();
            foreach (var r in toDelete) if (r != null && r.listObject != null) objects.Add(r.listObject);
            if (IsCurrentCellInEditMode) CancelEdit();
            internalChange++;
            try
            {
                foreach (var o in objects) { int i = list.IndexOf(o); if (i >= 0) list.RemoveAt(i); }
            }
            catch (Exception ex)
            {
                string title = Resources.Customizer.GetCustomizedString("DataErrorMessageTitle") ?? "Data Error";
                string text = Resources.Customizer.GetCustomizedString("DataErrorDeleteRowUnableToDelete") ?? "Unable to delete the row:";
                var inner = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                MessageBox.Show(this, text + " " + inner.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { internalChange--; }
            BuildRows();
            AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Tab, Enter and Escape typed into a cell's editor are raised as the grid's key events
        /// first, as the original grid raises the keys of its editors; what they leave unhandled the
        /// grid does (next cell, leave edit mode).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            if (IsCurrentCellInEditMode && (key == Keys.Tab || key == Keys.Enter || key == Keys.Escape))
            {
                var e = new KeyEventArgs(keyData);
                OnKeyDown(e);
                if (!e.Handled && key != Keys.Tab)
                {
                    var p = new KeyPressEventArgs(key == Keys.Enter ? '\r' : (char)27);
                    OnKeyPress(p);
                    e.Handled = p.Handled;
                }
                if (e.Handled) return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>A click gives the grid the keyboard focus when it lacks it, as the original does: Mono
        /// leaves it out when the grid became the active control while hidden (its group expanded while
        /// another grid held the focus), and typing then went nowhere.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!ContainsFocus) Focus();
            base.OnMouseDown(e);
            // a click that puts a drop-down list cell into edit mode opens its list, as the original's editor does
            var combo = EditingControl as ComboBox;
            if (e.Button == MouseButtons.Left && IsCurrentCellInEditMode && combo != null && combo.DropDownStyle == ComboBoxStyle.DropDownList) combo.DroppedDown = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Delete && !IsCurrentCellInEditMode && layout.Bands.Count > 0
                && layout.Bands[0].AllowDeleteResolved != DefaultableBoolean.False && AllowDeleteInList())
            {
                var sel = GetSelectedRows();
                if (sel.Count == 0 && ActiveRow != null && ActiveRow.IsDataRow) sel.Add(ActiveRow);
                DeleteRows(sel.ToArray(), true);
                e.Handled = true;
            }
        }

        // ------------------------------------------------------------------ selection
        internal List<UltraGridRow> GetSelectedRows()
        {
            var result = new List<UltraGridRow>();
            foreach (DataGridViewRow vr in SelectedRows) { var r = vr.Tag as UltraGridRow; if (r != null && r != templateRow) result.Add(r); }
            result.Sort((a, b) => a.viewRow.Index.CompareTo(b.viewRow.Index));
            return result;
        }
        internal void ClearRowSelection() { suspendEvents++; try { foreach (DataGridViewRow vr in SelectedRows) vr.Selected = false; } finally { suspendEvents--; } }
        internal bool IsRowSelected(DataGridViewRow vr) { return vr.Selected; }
        internal void SelectRow(UltraGridRow r, bool value)
        {
            if (r?.viewRow == null || r.viewRow.Index < 0) return;
            if (value && !MultiSelect) ClearSelection();
            r.viewRow.Selected = value;
        }
        internal List<UltraGridCell> GetSelectedCells()
        {
            var result = new List<UltraGridCell>();
            foreach (DataGridViewCell c in SelectedCells)
            {
                var r = base.Rows[c.RowIndex].Tag as UltraGridRow; var col = base.Columns[c.ColumnIndex].Tag as UltraGridColumn;
                if (r != null && col != null) result.Add(r.Cells[col]);
            }
            return result;
        }
        internal void ClearCellSelection() { foreach (DataGridViewCell c in SelectedCells) c.Selected = false; }
        internal void SetRowVisible(DataGridViewRow vr, bool visible)
        {
            if (vr.Visible == visible) return;
            if (!visible && CurrentCell != null && CurrentCell.RowIndex == vr.Index) TrySetCurrentCell(null);
            try { vr.Visible = visible; } catch (InvalidOperationException) { }
        }

        // ------------------------------------------------------------------ elements
        internal bool IsCellInEditMode(UltraGridCell cell)
        {
            if (!IsCurrentCellInEditMode || CurrentCell == null) return false;
            var r = RowOf(base.Rows[CurrentCell.RowIndex]);
            return r == cell.Row && base.Columns[CurrentCell.ColumnIndex].Tag == cell.Column;
        }

        internal UIElement ElementFromPoint(Point p)
        {
            var hit = HitTest(p.X, p.Y);
            if (hit.RowIndex >= 0)
            {
                var row = RowOf(base.Rows[hit.RowIndex]);
                if (hit.ColumnIndex >= 0)
                {
                    var col = base.Columns[hit.ColumnIndex].Tag as UltraGridColumn;
                    var rect = GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
                    return new UIElement(rect, this, row, col != null && row != null ? row.Cells[col] : null);
                }
                return new UIElement(GetRowDisplayRectangle(hit.RowIndex, false), this, row);
            }
            return ClientRectangle.Contains(p) ? new UIElement(ClientRectangle, this) : null;
        }

        internal UIElement GetCellElement(UltraGridCell cell)
        {
            var vr = cell.Row.viewRow; var dc = ViewColumnOf(cell.Column);
            if (vr == null || vr.Index < 0 || dc == null) return null;
            var rect = GetCellDisplayRectangle(dc.Index, vr.Index, false);
            if (rect.IsEmpty) return null;
            return new UIElement(rect, this, cell.Row, cell);
        }

        private bool MoveRows(int delta)
        {
            var cur = CurrentCell;
            int col = cur != null ? cur.ColumnIndex : (FirstVisibleColumn()?.Index ?? -1);
            if (col < 0 || base.Rows.Count == 0) return false;
            int idx = cur != null ? cur.RowIndex : -1;
            int target = idx, step = Math.Sign(delta), remaining = Math.Abs(delta);
            int i = idx;
            while (remaining > 0)
            {
                i += step;
                if (i < 0 || i >= base.Rows.Count) break;
                if (base.Rows[i].Visible) { target = i; remaining--; }
            }
            if (target == idx || target < 0) return false;
            if (IsCurrentCellInEditMode && !EndEdit()) return false;
            TrySetCurrentCell(base.Rows[target].Cells[col]);
            return true;
        }

        private bool MoveCols(int delta)
        {
            var cur = CurrentCell;
            if (cur == null) return false;
            var cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in base.Columns) if (c.Visible) cols.Add(c);
            cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            int pos = cols.FindIndex(c => c.Index == cur.ColumnIndex) + delta;
            pos = Math.Max(0, Math.Min(cols.Count - 1, pos));
            if (IsCurrentCellInEditMode && !EndEdit()) return false;
            TrySetCurrentCell(base.Rows[cur.RowIndex].Cells[cols[pos].Index]);
            return true;
        }

        // ------------------------------------------------------------------ summaries
        /// <summary>Last computed summary values of band 0, by summary.</summary>
        public IDictionary<SummarySettings, object> SummaryValues { get { return summaryValues; } }
        private readonly Dictionary<SummarySettings, object> summaryValues = new Dictionary<SummarySettings, object>();
        private static readonly object SummaryRowTag = new object();
        private DataGridViewRow summaryRow;

        /// <summary>Computes the summaries of band 0 and shows them in a footer row under the rows
        /// (the caption in the first column, each value under its column).</summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // the summary footer row never becomes the active row
            if (summaryRow != null && rowIndex >= 0 && rowIndex == summaryRow.Index) return false;
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        /// <summary>Keeps the summary footer row below the data rows.</summary>
        private void MoveSummaryRowLast()
        {
            if (summaryRow == null || summaryRow.Index < 0) return;
            int last = base.Rows.Count - 1 - (templateRow?.viewRow != null ? 1 : 0);
            if (summaryRow.Index == last) return;
            suspendEvents++;
            try { base.Rows.Remove(summaryRow); summaryRow = null; }
            finally { suspendEvents--; }
            UpdateSummaries();
        }

        private void UpdateSummaries()
        {
            summaryValues.Clear();
            if (layout.Bands.Count == 0) return;
            var band = layout.Bands[0];
            foreach (SummarySettings s in band.Summaries)
            {
                try { summaryValues[s] = s.Calculate(rows); } catch (Exception) { }
            }
            if (!columnsBuilt) return;
            bool show = summaryValues.Count > 0 && (layout.Override.SummaryDisplayArea & SummaryDisplayAreas.None) == 0;
            suspendEvents++;
            try
            {
                if (summaryRow != null && (summaryRow.Index < 0 || summaryRow.DataGridView != this)) summaryRow = null;
                if (!show)
                {
                    if (summaryRow != null) { base.Rows.Remove(summaryRow); summaryRow = null; }
                    return;
                }
                if (summaryRow == null)
                {
                    summaryRow = base.Rows[InsertViewRow()];
                    summaryRow.Tag = SummaryRowTag;
                    summaryRow.ReadOnly = true;
                    summaryRow.DefaultCellStyle.BackColor = SystemColors.Control;
                    summaryRow.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    summaryRow.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    summaryRow.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                    foreach (DataGridViewColumn dc in base.Columns)
                        if (dc is DataGridViewCheckBoxColumn || dc is DataGridViewImageColumn || dc is DataGridViewComboBoxColumn)
                            summaryRow.Cells[dc.Index] = new DataGridViewTextBoxCell();
                }
                foreach (DataGridViewColumn dc in base.Columns) { summaryRow.Cells[dc.Index].Value = ""; summaryRow.Cells[dc.Index].Tag = null; }
                foreach (var kv in summaryValues)
                {
                    var col = kv.Key.SourceColumn;
                    var dc = col == null ? null : ViewColumnOf(col);
                    if (dc == null || kv.Key.Hidden) continue;
                    summaryRow.Cells[dc.Index].Value = kv.Value;
                    summaryRow.Cells[dc.Index].Tag = kv.Key;
                }
                var first = FirstVisibleColumn();
                if (first != null && !string.IsNullOrEmpty(band.SummaryFooterCaption) && summaryRow.Cells[first.Index].Tag == null)
                    summaryRow.Cells[first.Index].Value = band.SummaryFooterCaption;
            }
            finally { suspendEvents--; }
        }
    }
}
