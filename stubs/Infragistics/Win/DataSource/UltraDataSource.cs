// Stand-in for Infragistics.Win.UltraWinDataSource (UltraDataSource, bands, columns, rows),
// written from the project's callers: an in-memory table of rows with typed columns that a grid
// binds to (IListSource over an IBindingList + ITypedList of its rows), raising events when rows
// are added, deleted or cell values updated, so a derived source can pass the edits on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataColumn : KeyedSubObjectBase
    {
        private Type dataType = typeof(string);
        internal UltraDataBand band;
        public UltraDataColumn() { }
        public UltraDataColumn(string key) { Key = key; }
        public Type DataType { get { return dataType; } set { dataType = value ?? typeof(string); } }
        public DefaultableBoolean ReadOnly { get; set; }
        public object DefaultValue { get; set; }
        public bool AllowDBNull { get; set; } = true;
        public string Caption { get; set; }
        public UltraDataBand Band { get { return band; } }
        public int Index { get { return band == null ? -1 : band.Columns.IndexOf(this); } }
        internal object Default
        {
            get
            {
                if (DefaultValue != null && !(DefaultValue is DBNull)) return DefaultValue;
                if (dataType.IsValueType && Nullable.GetUnderlyingType(dataType) == null) return Activator.CreateInstance(dataType);
                return null;
            }
        }
    }

    public class UltraDataColumnsCollection : IEnumerable
    {
        private readonly List<UltraDataColumn> columns = new List<UltraDataColumn>();
        private readonly UltraDataBand band;
        internal UltraDataColumnsCollection(UltraDataBand band) { this.band = band; }
        internal event EventHandler Changed;
        public UltraDataColumn this[int index] { get { return columns[index]; } }
        public UltraDataColumn this[string key] { get { var c = columns.Find(x => x.Key == key); if (c == null) throw new ArgumentException("Key not found: " + key, "key"); return c; } }
        public int Count { get { return columns.Count; } }
        public bool Exists(string key) { return columns.Exists(x => x.Key == key); }
        public int IndexOf(UltraDataColumn c) { return columns.IndexOf(c); }
        public int IndexOf(string key) { return columns.FindIndex(x => x.Key == key); }
        public UltraDataColumn Add(string key) { return Add(key, typeof(string)); }
        public UltraDataColumn Add(string key, Type dataType) { var c = new UltraDataColumn(key) { DataType = dataType }; Add(c); return c; }
        public int Add(UltraDataColumn c) { c.band = band; columns.Add(c); Changed?.Invoke(this, EventArgs.Empty); return columns.Count - 1; }
        public void AddRange(object[] range) { foreach (var o in range) { var c = o as UltraDataColumn; if (c != null) { c.band = band; columns.Add(c); } } Changed?.Invoke(this, EventArgs.Empty); }
        public void Remove(UltraDataColumn c) { columns.Remove(c); Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { columns.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator GetEnumerator() { return columns.ToList().GetEnumerator(); }
    }

    public class UltraDataBand : KeyedSubObjectBase
    {
        private readonly UltraDataColumnsCollection columns;
        internal UltraDataSource source;
        public UltraDataBand() { columns = new UltraDataColumnsCollection(this); columns.Changed += (s, e) => source?.OnColumnsChanged(); }
        public UltraDataBand(string key) : this() { Key = key; }
        public UltraDataColumnsCollection Columns { get { return columns; } }
        public UltraDataSource DataSource { get { return source; } }
    }

    /// <summary>A row: one value per column of the band.</summary>
    public class UltraDataRow
    {
        private readonly Dictionary<UltraDataColumn, object> values = new Dictionary<UltraDataColumn, object>();
        internal UltraDataRowsCollection owner;
        internal UltraDataRow(UltraDataRowsCollection owner) { this.owner = owner; }
        public UltraDataBand Band { get { return owner?.Band; } }
        public int Index { get { return owner == null ? -1 : owner.IndexOf(this); } }
        public object Tag { get; set; }
        public object this[int columnIndex] { get { return GetCellValue(Band.Columns[columnIndex]); } set { SetCellValue(Band.Columns[columnIndex], value); } }
        public object this[string columnKey] { get { return GetCellValue(Band.Columns[columnKey]); } set { SetCellValue(Band.Columns[columnKey], value); } }
        public object this[UltraDataColumn column] { get { return GetCellValue(column); } set { SetCellValue(column, value); } }
        public object GetCellValue(UltraDataColumn column)
        {
            object v;
            if (values.TryGetValue(column, out v)) return v;
            var src = owner?.Source;
            if (src != null)
            {
                var e = new CellDataRequestedEventArgs(this, column);
                src.RaiseCellDataRequested(e);
                if (e.Handled) { if (e.CacheData) values[column] = e.Data; return e.Data; }
            }
            return column.Default;
        }
        public object GetCellValue(string columnKey) { return GetCellValue(Band.Columns[columnKey]); }
        /// <summary>Sets a value; the data source is told (CellDataUpdating / CellDataUpdated).</summary>
        public void SetCellValue(UltraDataColumn column, object value) { SetCellValue(column, value, true); }
        public void SetCellValue(string columnKey, object value) { SetCellValue(Band.Columns[columnKey], value, true); }
        public void SetCellValue(UltraDataColumn column, object value, bool raiseEvents)
        {
            var src = owner?.Source;
            if (raiseEvents && src != null)
            {
                var e = new CellDataUpdatingEventArgs(this, column, value);
                src.RaiseCellDataUpdating(e);
                if (e.Cancel) return;
                value = e.NewValue;
            }
            object old;
            bool had = values.TryGetValue(column, out old);
            values[column] = value;
            if (raiseEvents && src != null)
            {
                // a value the source refuses is not kept
                try { src.RaiseCellDataUpdated(new CellDataUpdatedEventArgs(this, column, value)); }
                catch { if (had) values[column] = old; else values.Remove(column); throw; }
                // a handler of the update may have reloaded the rows and dropped this one
                owner?.RaiseItemChanged(this);
            }
        }
        /// <summary>Sets a value without raising the update events (loading data).</summary>
        public void SetCellValueSilently(UltraDataColumn column, object value) { values[column] = value; }
        /// <summary>Forgets cached values so they are requested again.</summary>
        public void ClearCachedData() { values.Clear(); }
        public void Refresh() { owner?.RaiseItemChanged(this); }
    }

    /// <summary>The rows of the source; the list a grid binds to.</summary>
    public class UltraDataRowsCollection : IBindingList, ITypedList, ICancelAddNew
    {
        private readonly List<UltraDataRow> rows = new List<UltraDataRow>();
        private readonly UltraDataSource source;
        private int suspend;
        private UltraDataRow pendingNew;
        internal UltraDataRowsCollection(UltraDataSource source) { this.source = source; }
        internal UltraDataSource Source { get { return source; } }
        internal UltraDataBand Band { get { return source.Band; } }
        public event ListChangedEventHandler ListChanged;
        internal void Suspend() { suspend++; }
        internal void Resume() { if (suspend > 0 && --suspend == 0) Reset(); }
        internal void Reset() { if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1)); }
        internal void RaiseItemChanged(UltraDataRow r) { if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemChanged, IndexOf(r))); }
        internal void RaisePropertiesChanged() { if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null)); }

        public int Count { get { return rows.Count; } }
        public UltraDataRow this[int index] { get { return rows[index]; } }
        public int IndexOf(UltraDataRow r) { return rows.IndexOf(r); }

        /// <summary>Adds a row with the given values (in column order), raising no add events.</summary>
        public UltraDataRow Add(object[] cellValues)
        {
            var r = new UltraDataRow(this);
            if (cellValues != null)
                for (int i = 0; i < cellValues.Length && i < Band.Columns.Count; i++) r.SetCellValueSilently(Band.Columns[i], cellValues[i]);
            rows.Add(r);
            if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, rows.Count - 1));
            return r;
        }
        public UltraDataRow Add() { return Add((object[])null); }
        public UltraDataRow Insert(int index, object[] cellValues)
        {
            var r = new UltraDataRow(this);
            if (cellValues != null)
                for (int i = 0; i < cellValues.Length && i < Band.Columns.Count; i++) r.SetCellValueSilently(Band.Columns[i], cellValues[i]);
            rows.Insert(index, r);
            if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            return r;
        }
        /// <summary>Removes a row; the data source may refuse (RowDeleting).</summary>
        public bool Remove(UltraDataRow r, bool raiseEvents)
        {
            int i = rows.IndexOf(r);
            if (i < 0) return false;
            if (raiseEvents)
            {
                var e = new RowDeletingEventArgs(r);
                source.RaiseRowDeleting(e);
                if (e.Cancel) return false;
            }
            rows.RemoveAt(i);
            r.owner = null;
            if (raiseEvents) source.RaiseRowDeleted(new RowDeletedEventArgs(r));
            if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, i));
            return true;
        }
        public void Remove(UltraDataRow r) { Remove(r, true); }
        public void RemoveAt(int index) { Remove(rows[index], true); }
        public void Clear() { foreach (var r in rows) r.owner = null; rows.Clear(); Reset(); }
        /// <summary>Sets the number of rows (new rows get their values on request).</summary>
        public void SetCount(int count)
        {
            while (rows.Count > count) { rows[rows.Count - 1].owner = null; rows.RemoveAt(rows.Count - 1); }
            while (rows.Count < count) rows.Add(new UltraDataRow(this));
            Reset();
        }
        public IEnumerator GetEnumerator() { return rows.ToList().GetEnumerator(); }

        // IBindingList
        public bool AllowNew { get { return source.AllowAdd; } }
        public bool AllowEdit { get { return !source.ReadOnly; } }
        public bool AllowRemove { get { return source.AllowDelete; } }
        /// <summary>Adds a new row for the user (RowAdding may refuse, RowAdded follows).</summary>
        public object AddNew()
        {
            var e = new RowAddingEventArgs();
            source.RaiseRowAdding(e);
            if (e.Cancel) return null;
            var r = new UltraDataRow(this);
            foreach (UltraDataColumn c in Band.Columns) if (c.DefaultValue != null) r.SetCellValueSilently(c, c.DefaultValue);
            rows.Add(r);
            pendingNew = r;
            source.RaiseRowAdded(new RowAddedEventArgs(r));
            if (suspend == 0) ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemAdded, rows.Count - 1));
            return r;
        }
        public void CancelNew(int itemIndex) { if (pendingNew != null && itemIndex >= 0 && itemIndex < rows.Count && rows[itemIndex] == pendingNew) { pendingNew = null; Remove(rows[itemIndex], true); } }
        public void EndNew(int itemIndex) { if (pendingNew != null && itemIndex >= 0 && itemIndex < rows.Count && rows[itemIndex] == pendingNew) pendingNew = null; }
        public bool SupportsChangeNotification { get { return true; } }
        public bool SupportsSearching { get { return false; } }
        public bool SupportsSorting { get { return false; } }
        public bool IsSorted { get { return false; } }
        public PropertyDescriptor SortProperty { get { return null; } }
        public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
        public void AddIndex(PropertyDescriptor property) { }
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
        public void RemoveIndex(PropertyDescriptor property) { }
        public void RemoveSort() { }
        // IList
        int IList.Add(object value) { var r = value as UltraDataRow; if (r == null) throw new ArgumentException("Not a row"); r.owner = this; rows.Add(r); Reset(); return rows.Count - 1; }
        bool IList.Contains(object value) { return rows.Contains(value as UltraDataRow); }
        int IList.IndexOf(object value) { return rows.IndexOf(value as UltraDataRow); }
        void IList.Insert(int index, object value) { var r = (UltraDataRow)value; r.owner = this; rows.Insert(index, r); Reset(); }
        void IList.Remove(object value) { var r = value as UltraDataRow; if (r != null) Remove(r, true); }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return source.ReadOnly; } }
        object IList.this[int index] { get { return rows[index]; } set { throw new NotSupportedException(); } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)rows).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        // ITypedList
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            var list = new List<PropertyDescriptor>();
            foreach (UltraDataColumn c in Band.Columns) list.Add(new UltraDataColumnPropertyDescriptor(c, source));
            return new PropertyDescriptorCollection(list.ToArray());
        }
        public string GetListName(PropertyDescriptor[] listAccessors) { return Band.Key ?? ""; }
    }

    /// <summary>Exposes a column as a property of the rows.</summary>
    internal class UltraDataColumnPropertyDescriptor : PropertyDescriptor
    {
        private readonly UltraDataColumn column; private readonly UltraDataSource source;
        public UltraDataColumnPropertyDescriptor(UltraDataColumn column, UltraDataSource source) : base(column.Key ?? "", null) { this.column = column; this.source = source; }
        public UltraDataColumn Column { get { return column; } }
        public override Type ComponentType { get { return typeof(UltraDataRow); } }
        public override bool IsReadOnly { get { return column.ReadOnly == DefaultableBoolean.True || source.ReadOnly; } }
        public override Type PropertyType { get { return column.DataType; } }
        public override string DisplayName { get { return column.Caption ?? column.Key; } }
        public override bool CanResetValue(object component) { return false; }
        public override object GetValue(object component) { var r = component as UltraDataRow; return r == null ? null : r.GetCellValue(column); }
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) { var r = component as UltraDataRow; if (r != null) r.SetCellValue(column, value); }
        public override bool ShouldSerializeValue(object component) { return false; }
    }

    public class CellDataRequestedEventArgs : EventArgs
    {
        public CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column) { Row = row; Column = column; CacheData = true; }
        public UltraDataRow Row { get; private set; }
        public UltraDataColumn Column { get; private set; }
        public object Data { get; set; }
        public bool CacheData { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CellDataRequestedEventHandler(object sender, CellDataRequestedEventArgs e);
    public class CellDataUpdatingEventArgs : CancelEventArgs
    {
        public CellDataUpdatingEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) { Row = row; Column = column; NewValue = newValue; }
        public UltraDataRow Row { get; private set; }
        public UltraDataColumn Column { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void CellDataUpdatingEventHandler(object sender, CellDataUpdatingEventArgs e);
    public class CellDataUpdatedEventArgs : EventArgs
    {
        public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) { Row = row; Column = column; NewValue = newValue; }
        public UltraDataRow Row { get; private set; }
        public UltraDataColumn Column { get; private set; }
        public object NewValue { get; private set; }
    }
    public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);
    public class RowAddingEventArgs : CancelEventArgs { }
    public delegate void RowAddingEventHandler(object sender, RowAddingEventArgs e);
    public class RowAddedEventArgs : EventArgs
    {
        public RowAddedEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; private set; }
    }
    public delegate void RowAddedEventHandler(object sender, RowAddedEventArgs e);
    public class RowDeletingEventArgs : CancelEventArgs
    {
        public RowDeletingEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; private set; }
    }
    public delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs e);
    public class RowDeletedEventArgs : EventArgs
    {
        public RowDeletedEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; private set; }
    }
    public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);

    /// <summary>In-memory data source of rows with typed columns, bindable to a grid.</summary>
    public class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        private readonly UltraDataBand band = new UltraDataBand();
        private readonly UltraDataRowsCollection rows;
        private int initCount;
        public UltraDataSource() { band.source = this; rows = new UltraDataRowsCollection(this); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }
        public UltraDataBand Band { get { return band; } }
        public UltraDataRowsCollection Rows { get { return rows; } }
        public bool ReadOnly { get; set; }
        public bool AllowAdd { get; set; } = true;
        public bool AllowDelete { get; set; } = true;

        public event CellDataRequestedEventHandler CellDataRequested;
        public event CellDataUpdatingEventHandler CellDataUpdating;
        public event CellDataUpdatedEventHandler CellDataUpdated;
        public event RowAddingEventHandler RowAdding;
        public event RowAddedEventHandler RowAdded;
        public event RowDeletingEventHandler RowDeleting;
        public event RowDeletedEventHandler RowDeleted;

        internal void RaiseCellDataRequested(CellDataRequestedEventArgs e) { OnCellDataRequested(e); }
        internal void RaiseCellDataUpdating(CellDataUpdatingEventArgs e) { OnCellDataUpdating(e); }
        internal void RaiseCellDataUpdated(CellDataUpdatedEventArgs e) { OnCellDataUpdated(e); }
        internal void RaiseRowAdding(RowAddingEventArgs e) { OnRowAdding(e); }
        internal void RaiseRowAdded(RowAddedEventArgs e) { OnRowAdded(e); }
        internal void RaiseRowDeleting(RowDeletingEventArgs e) { OnRowDeleting(e); }
        internal void RaiseRowDeleted(RowDeletedEventArgs e) { OnRowDeleted(e); }
        protected virtual void OnCellDataRequested(CellDataRequestedEventArgs e) { CellDataRequested?.Invoke(this, e); }
        protected virtual void OnCellDataUpdating(CellDataUpdatingEventArgs e) { CellDataUpdating?.Invoke(this, e); }
        protected virtual void OnCellDataUpdated(CellDataUpdatedEventArgs e) { CellDataUpdated?.Invoke(this, e); }
        protected virtual void OnRowAdding(RowAddingEventArgs e) { RowAdding?.Invoke(this, e); }
        protected virtual void OnRowAdded(RowAddedEventArgs e) { RowAdded?.Invoke(this, e); }
        protected virtual void OnRowDeleting(RowDeletingEventArgs e) { RowDeleting?.Invoke(this, e); }
        protected virtual void OnRowDeleted(RowDeletedEventArgs e) { RowDeleted?.Invoke(this, e); }

        internal void OnColumnsChanged() { if (initCount == 0) rows.RaisePropertiesChanged(); }
        /// <summary>Stops list-change notifications until resumed (then one reset is sent).</summary>
        public void SuspendBindingNotifications() { rows.Suspend(); }
        public void ResumeBindingNotifications() { rows.Resume(); }
        public void ResetCachedValues() { foreach (UltraDataRow r in rows) r.ClearCachedData(); rows.Reset(); }

        bool IListSource.ContainsListCollection { get { return false; } }
        IList IListSource.GetList() { return rows; }
        public virtual void BeginInit() { initCount++; }
        public virtual void EndInit() { if (initCount > 0 && --initCount == 0) rows.RaisePropertiesChanged(); }
    }
}
