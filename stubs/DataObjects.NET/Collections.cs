// Stand-in for the DataObjects.NET ORM: persistent collections (DataObjectCollection,
// ValueTypeCollection) and query results. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataObjects.NET.ObjectModel;

namespace DataObjects.NET
{
    public abstract class SessionBoundCollectionBase : IEnumerable
    {
        public abstract int Count { get; }
        public abstract Session Session { get; }
        public abstract IEnumerator GetEnumerator();
    }

    /// <summary>Persistent collection of DataObjects owned by one object's property.</summary>
    public class DataObjectCollection : SessionBoundCollectionBase
    {
        internal readonly List<DataObject> items = new List<DataObject>();
        internal DataObject owner;
        internal Field ownerField;
        private readonly ListAdapter list;

        protected DataObjectCollection(System.Type itemType)
        {
            ItemType = itemType;
            list = new ListAdapter(this);
        }

        public System.Type ItemType { get; private set; }
        public DataObject Owner { get { return owner; } }
        public override Session Session { get { return owner == null ? null : owner.session; } }
        public string PropertyName { get { return ownerField == null ? null : ownerField.Name; } }
        protected IList List { get { return list; } }
        public override int Count { get { return items.Count; } }
        public DataObject this[int index] { get { return items[index]; } }

        public int Add(DataObject item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (!ItemType.IsInstanceOfType(item)) throw new InvalidCastException("Item of type " + item.Type + " does not fit collection of " + ItemType.Name + ".");
            int i = items.IndexOf(item);
            if (i >= 0) return i;
            owner.CheckAlive();
            owner.session.RunInTransaction(() => {
                owner.session.Watchers.ForEach(w => w.OnDataObjectPropertyContentChanging(owner, ownerField.Name, null, item));
                owner.CallOnPropertyContentChanging(ownerField.Name, item);
                RawAdd(item, true);
                // an item of a collection that holds its references itself (no [PairTo]) is referenced by the owner
                if (ownerField.PairTo == null && ownerField.PairedBy.Count == 0) item.CallOnReference(owner, ownerField.Name);
                owner.CallOnPropertyContentChanged(ownerField.Name, item);
                owner.session.Watchers.ForEach(w => w.OnDataObjectPropertyContentChanged(owner, ownerField.Name, null, item));
            });
            return items.IndexOf(item);
        }

        public void Remove(DataObject item)
        {
            if (item == null || !items.Contains(item)) return;
            owner.session.RunInTransaction(() => {
                owner.session.Watchers.ForEach(w => w.OnDataObjectPropertyContentChanging(owner, ownerField.Name, null, item));
                owner.CallOnPropertyContentChanging(ownerField.Name, item);
                RawRemove(item, true);
                if (ownerField.PairTo == null && ownerField.PairedBy.Count == 0) item.CallOnDereference(owner, ownerField.Name);
                owner.CallOnPropertyContentChanged(ownerField.Name, item);
                owner.session.Watchers.ForEach(w => w.OnDataObjectPropertyContentChanged(owner, ownerField.Name, null, item));
                if (ownerField.IsContained && item.state != DataObjectState.Removed && !item.isRemoving && !owner.isRemoving) item.RemoveCore();
            });
        }

        public void Clear() { foreach (var item in items.ToList()) Remove(item); }
        public bool Contains(DataObject item) { return items.Contains(item); }
        public bool Contains(long id) { return items.Any(i => i.id == id); }
        public int IndexOf(DataObject item) { return items.IndexOf(item); }
        public long[] GetIDs() { return items.Select(i => i.id).ToArray(); }
        /// <summary>
        /// Preload has an empty body in this stub, so it loads nothing, whereas DataObjects.NET
        /// fetches the collection's items from storage ahead of use; here the items already sit in
        /// memory.
        /// </summary>
        public void Preload() { }
        /// <summary>
        /// Reload also does nothing in this stub, whereas DataObjects.NET reads the collection's
        /// content from storage again; here a call changes no items.
        /// </summary>
        public void Reload() { }
        public override IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }

        public Query CreateQuery(string text)
        {
            Query q = new Query(owner.session, text);
            q.Scope = this;
            return q;
        }
        public Query CreateQuery() { return CreateQuery(null); }

        internal void RawAdd(DataObject item, bool syncPair)
        {
            if (items.Contains(item)) return;
            items.Add(item);
            owner.session.MarkDirty(owner, ownerField.Name);
            if (!owner.session.loading) owner.versionId++;
            owner.session.LogUndo(() => { items.Remove(item); owner.versionId--; });
            if (syncPair) Pairs.Link(owner, ownerField, item);
        }

        internal void RawRemove(DataObject item, bool syncPair)
        {
            int i = items.IndexOf(item);
            if (i < 0) return;
            items.RemoveAt(i);
            owner.session.MarkDirty(owner, ownerField.Name);
            owner.versionId++;
            owner.session.LogUndo(() => { items.Insert(Math.Min(i, items.Count), item); owner.versionId--; });
            if (syncPair) Pairs.Unlink(owner, ownerField, item);
        }

        private sealed class ListAdapter : IList
        {
            private readonly DataObjectCollection c;
            public ListAdapter(DataObjectCollection c) { this.c = c; }
            public object this[int index]
            {
                get { return c.items[index]; }
                set
                {
                    var old = c.items[index];
                    if (old == value) return;
                    c.Remove(old);
                    c.Add((DataObject)value);
                }
            }
            public bool IsReadOnly { get { return false; } }
            public bool IsFixedSize { get { return false; } }
            public int Count { get { return c.items.Count; } }
            public object SyncRoot { get { return c; } }
            public bool IsSynchronized { get { return false; } }
            public int Add(object value) { return c.Add((DataObject)value); }
            public void Clear() { c.Clear(); }
            public bool Contains(object value) { return c.items.Contains(value as DataObject); }
            public void CopyTo(Array array, int index) { ((ICollection)c.items).CopyTo(array, index); }
            public IEnumerator GetEnumerator() { return c.GetEnumerator(); }
            public int IndexOf(object value) { return c.items.IndexOf(value as DataObject); }
            public void Insert(int index, object value) { c.Add((DataObject)value); }
            public void Remove(object value) { c.Remove((DataObject)value); }
            public void RemoveAt(int index) { c.Remove(c.items[index]); }
        }
    }

    public class ValueTypeCollectionEntry
    {
        private readonly ValueTypeCollection owner;
        private readonly int index;
        internal ValueTypeCollectionEntry(ValueTypeCollection owner, int index) { this.owner = owner; this.index = index; }
        public object Value
        {
            get { return owner.values[index]; }
            set { owner.SetAt(index, value); }
        }
        public ValueTypeCollection Collection { get { return owner; } }
    }

    /// <summary>Persistent collection of struct values owned by one object's property.</summary>
    public class ValueTypeCollection : IEnumerable
    {
        internal readonly List<object> values = new List<object>();
        internal DataObject owner;
        internal Field ownerField;

        internal ValueTypeCollection(System.Type itemType) { ItemType = itemType; }
        public System.Type ItemType { get; private set; }
        public DataObject Owner { get { return owner; } }
        public int Count { get { return values.Count; } }
        public ValueTypeCollectionEntry this[int index]
        {
            get { if (index < 0 || index >= values.Count) throw new ArgumentOutOfRangeException("index"); return new ValueTypeCollectionEntry(this, index); }
        }

        private void Change(Action a)
        {
            owner.CheckAlive();
            owner.session.RunInTransaction(() => {
                owner.CallOnPropertyContentChanging(ownerField.Name, null);
                var snapshot = values.ToList();
                a();
                owner.versionId++;
                owner.session.MarkDirty(owner, ownerField.Name);
                owner.session.LogUndo(() => { values.Clear(); values.AddRange(snapshot); owner.versionId--; });
                owner.CallOnPropertyContentChanged(ownerField.Name, null);
                owner.session.Watchers.ForEach(w => w.OnDataObjectPropertyContentChanged(owner, ownerField.Name, null, null));
            });
        }
        private object Check(object v)
        {
            if (v != null && !ItemType.IsInstanceOfType(v)) v = Convert.ChangeType(v, ItemType);
            return v ?? Activator.CreateInstance(ItemType);
        }
        public int Add(object value) { int i = values.Count; Change(() => values.Add(Check(value))); return i; }
        public void AddRange(object[] range) { Change(() => values.AddRange(range.Select(Check))); }
        public void AddRange(ICollection range) { AddRange(range.Cast<object>().ToArray()); }
        public void RemoveAt(int index) { Change(() => values.RemoveAt(index)); }
        public void Remove(object value) { int i = values.IndexOf(value); if (i >= 0) RemoveAt(i); }
        public void Clear() { Change(() => values.Clear()); }
        public bool Contains(object value) { return values.Contains(value); }
        internal void SetAt(int index, object value) { Change(() => values[index] = Check(value)); }
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < values.Count; i++) yield return new ValueTypeCollectionEntry(this, i);
        }
    }

    /// <summary>Result of a query: an ordered list of objects of one session.</summary>
    public class QueryResult : SessionBoundCollectionBase, IList
    {
        private readonly Session session;
        internal readonly List<DataObject> list = new List<DataObject>();

        public QueryResult(Session session) { this.session = session; }
        public QueryResult(Session session, long[] ids) : this(session) { SetIDs(ids); }
        internal QueryResult(Session session, IEnumerable<DataObject> objects) : this(session) { list.AddRange(objects); }

        public override Session Session { get { return session; } }
        public override int Count { get { return list.Count; } }
        public DataObject this[int index] { get { return list[index]; } set { list[index] = value; } }
        object IList.this[int index] { get { return list[index]; } set { list[index] = (DataObject)value; } }
        public int Add(DataObject obj) { list.Add(obj); return list.Count - 1; }
        int IList.Add(object value) { return Add((DataObject)value); }
        public void AddRange(IEnumerable objects) { foreach (DataObject o in objects) list.Add(o); }
        public void AddRange(QueryResult result) { list.AddRange(result.list); }
        /// <summary>Adds the objects with the given IDs (IDs of no object are skipped).</summary>
        public void AddRange(long[] ids) { foreach (long id in ids) { var o = session[id]; if (o != null) list.Add(o); } }
        public bool Contains(DataObject obj) { return list.Contains(obj); }
        public bool Contains(long id) { return list.Any(o => o.id == id); }
        bool IList.Contains(object value) { return list.Contains(value as DataObject); }
        public int IndexOf(DataObject obj) { return list.IndexOf(obj); }
        int IList.IndexOf(object value) { return list.IndexOf(value as DataObject); }
        public void Insert(int index, DataObject obj) { list.Insert(index, obj); }
        void IList.Insert(int index, object value) { list.Insert(index, (DataObject)value); }
        public void Remove(DataObject obj) { list.Remove(obj); }
        void IList.Remove(object value) { list.Remove(value as DataObject); }
        public void RemoveAt(int index) { list.RemoveAt(index); }
        public void Clear() { list.Clear(); }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public object SyncRoot { get { return this; } }
        public bool IsSynchronized { get { return false; } }
        public void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public long[] GetIDs() { return list.Select(o => o.id).ToArray(); }
        public long[] GetIDs(int startIndex, int count) { return list.Skip(startIndex).Take(count).Select(o => o.id).ToArray(); }
        public void SetIDs(long[] ids)
        {
            list.Clear();
            foreach (long id in ids) { var o = session[id]; if (o != null) list.Add(o); }
        }
        public IEnumerable<T> CastEnumerable<T>() { return list.Cast<T>(); }
        public override IEnumerator GetEnumerator() { return list.ToList().GetEnumerator(); }
        public DataObject[] ToArray() { return list.ToArray(); }
    }
}
