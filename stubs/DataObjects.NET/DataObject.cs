// Stand-in for the DataObjects.NET ORM: the persistent object base (DataObject) with property
// storage, lifecycle hooks, [PairTo] synchronisation and removal rules. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataObjects.NET.ObjectModel;
using DataObjects.NET.Security;

namespace DataObjects.NET
{
    public interface IDataObject
    {
        long ID { get; }
        Session Session { get; }
    }

    public interface ISessionBoundObject
    {
        Session Session { get; }
    }

    public abstract class DataObject : IDataObject, ISessionBoundObject, ISecureObject
    {
        public enum ChangesTrackingMode { Default, Independent, RuntimeOnly }

        internal long id;
        internal Session session;
        internal ObjectModel.Type type;
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        internal int versionId;
        internal DataObjectState state;
        internal bool isCreating;
        internal bool isRemoving;
        internal bool inDatabase;
        /// <summary>Keys (field or field|culture) changed since the object was last written.</summary>
        internal readonly HashSet<string> changed = new HashSet<string>();

        protected DataObject() { }

        public long ID { get { return id; } }
        public int VersionID { get { return versionId; } }
        public Session Session { get { return session; } }
        public Domain Domain { get { return session == null ? null : session.Domain; } }
        public ObjectModel.Type Type { get { return type; } }
        public DataObjectState State { get { return state; } }
        public bool IsCreating { get { return isCreating; } }
        public bool IsRemoving { get { return isRemoving; } }
        public bool IsRemoved { get { return state == DataObjectState.Removed; } }

        public virtual DataObject SecurityParent { get { return null; } }
        public virtual QueryResult SecurityChildren { get { return null; } }

        // ---- lifecycle hooks -------------------------------------------------------------
        protected virtual void OnCreate() { }
        protected virtual void OnCreated() { }
        protected virtual void OnSetProperty(string name, Culture culture, object value) { }
        protected virtual void OnGetProperty(string name, Culture culture, object value) { }
        protected virtual void OnPropertyChanged(string name, Culture culture, object value) { }
        protected virtual void OnPropertyContentChanging(string name, Culture culture, object value) { }
        protected virtual void OnPropertyContentChanged(string name, Culture culture, object value) { }
        protected virtual void OnRemove() { }
        protected virtual void OnReference(DataObject referer, string propertyName, Culture culture) { }
        protected virtual void OnDereference(DataObject referer, string propertyName, Culture culture) { }
        protected virtual void OnLoad(bool reload) { }

        internal void CallOnCreated() { OnCreated(); }
        internal void CallOnLoad() { OnLoad(false); }
        internal void CallOnPropertyContentChanging(string n, object v) { OnPropertyContentChanging(n, null, v); }
        internal void CallOnPropertyContentChanged(string n, object v) { OnPropertyContentChanged(n, null, v); }
        internal void CallOnReference(DataObject referer, string n) { OnReference(referer, n, null); }
        internal void CallOnDereference(DataObject referer, string n) { OnDereference(referer, n, null); }

        // ---- security ------------------------------------------------------------------
        public IDisposable CreateSecurityDisabler() { return session.CreateSecurityDisabler(); }
        public void Demand(IPermission permission)
        {
            if (!IsAllowed(permission))
                throw new Exceptions.SecurityException("Permission " + permission + " is denied on " + this + ".");
        }
        public bool IsAllowed(IPermission permission) { return session == null || session.SecurityManager.IsAllowed(this, permission); }
        public AccessControlList Permissions { get { return session.SecurityManager.GetAcl(this); } }

        // ---- property access -----------------------------------------------------------
        private Field FieldOf(string name)
        {
            Field f = type.Fields[name];
            if (f == null) throw new ArgumentException("Type " + type.Name + " has no persistent property " + name + ".", "name");
            return f;
        }

        internal string KeyOf(Field f, Culture culture)
        {
            if (!f.IsTranslatable) return f.Name;
            if (culture == null) culture = session.Culture ?? session.Domain.Cultures.DefaultCulture;
            return culture == null ? f.Name : f.Name + "|" + culture.Name;
        }

        public object GetProperty(string name) { return GetProperty(name, null); }
        public object GetProperty(string name, Culture culture)
        {
            int dot = name.IndexOf('.');
            if (dot > 0) return StructMember(GetProperty(name.Substring(0, dot), culture), name.Substring(dot + 1));
            Field f = FieldOf(name);
            session.Synchronize();
            object v = RawGet(f, KeyOf(f, culture));
            session.Watchers.ForEach(w => w.OnDataObjectGetProperty(this, name, culture, v));
            return v;
        }

        internal object RawGet(Field f, string key)
        {
            object v;
            if (values.TryGetValue(key, out v)) return v;
            return Model.DefaultValue(f.SourceType);
        }
        internal object RawGet(Field f) { return RawGet(f, f.Name); }

        /// <summary>Sets a stored value, recording how to undo it in the running transaction.</summary>
        internal void RawSet(string key, object value)
        {
            object old; bool had = values.TryGetValue(key, out old);
            values[key] = value;
            int oldVersion = versionId;
            versionId++;
            session.MarkDirty(this, key);
            session.LogUndo(() => { if (had) values[key] = old; else values.Remove(key); versionId = oldVersion; });
        }

        public void SetProperty(string name, object value) { SetProperty(name, null, value); }
        public void SetProperty(string name, Culture culture, object value)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                // "Struct.Field": change one field of a struct-valued property
                string head = name.Substring(0, dot);
                object boxed = GetProperty(head, culture);
                if (boxed == null) throw new ArgumentException(head + " holds no value.", "name");
                SetStructMember(boxed, name.Substring(dot + 1), value);
                SetProperty(head, culture, boxed);
                return;
            }
            Field f = FieldOf(name);
            if (f.Kind == FieldKind.Collection || f.Kind == FieldKind.ValueCollection)
                throw new InvalidOperationException("Collection property " + name + " cannot be set.");
            CheckAlive();
            value = Model.ConvertIn(session, f, value);
            string key = KeyOf(f, culture);
            foreach (var v in f.Validators) v.Key.Validate(this, name, value, v.Value);
            session.RunInTransaction(() => {
                OnSetProperty(name, culture, value);
                session.Watchers.ForEach(w => w.OnDataObjectSetProperty(this, name, culture, value));
                object old = RawGet(f, key);
                if (Model.ValueEquals(old, value)) return;
                if (f.Kind == FieldKind.Reference)
                    SetReference(f, (DataObject)old, (DataObject)value, culture);
                else
                    RawSet(key, value);
                OnPropertyChanged(name, culture, value);
                session.Watchers.ForEach(w => w.OnDataObjectPropertyChanged(this, name, culture, value));
            });
        }

        private void SetReference(Field f, DataObject old, DataObject value, Culture culture)
        {
            if (value != null && value.state == DataObjectState.Removed)
                throw new InvalidOperationException("Cannot reference a removed object.");
            if (value == this && f.GetAttribute(typeof(Attributes.SelfReferenceAllowedAttribute)) == null)
                throw new Exceptions.SelfReferenceException(type.Name + "." + f.Name + " cannot refer to its own object.");
            if (old != null) { Pairs.Unlink(this, f, old); old.OnDereference(this, f.Name, culture); }
            RawSet(f.Name, value);
            if (value != null) { Pairs.Link(this, f, value); value.OnReference(this, f.Name, culture); }
        }

        private static System.Reflection.FieldInfo StructField(System.Type t, string name)
        {
            var fi = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (fi == null) throw new ArgumentException(t.Name + " has no field " + name + ".", "name");
            return fi;
        }

        private static object StructMember(object value, string path)
        {
            foreach (var seg in path.Split('.'))
            {
                if (value == null) return null;
                value = StructField(value.GetType(), seg).GetValue(value);
            }
            return value;
        }

        private static void SetStructMember(object boxed, string path, object value)
        {
            int dot = path.IndexOf('.');
            if (dot < 0)
            {
                var fi = StructField(boxed.GetType(), path);
                var t = Nullable.GetUnderlyingType(fi.FieldType) ?? fi.FieldType;
                if (value != null && !t.IsInstanceOfType(value))
                    value = t.IsEnum ? Enum.ToObject(t, value) : Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
                fi.SetValue(boxed, value);
                return;
            }
            var inner = StructField(boxed.GetType(), path.Substring(0, dot));
            object innerBoxed = inner.GetValue(boxed);
            SetStructMember(innerBoxed, path.Substring(dot + 1), value);
            inner.SetValue(boxed, innerBoxed);
        }

        internal void CheckAlive()
        {
            if (state == DataObjectState.Removed) throw new InvalidOperationException("Object " + type.Name + " #" + id + " is removed.");
        }

        // ---- persistence ---------------------------------------------------------------
        /// <summary>Writes pending changes now; inside a transaction they are written when it commits.</summary>
        public void Persist() { if (session.Transaction == null) session.Flush(); }

        public void Remove()
        {
            if (state == DataObjectState.Removed || isRemoving) return;
            session.RunInTransaction(() => RemoveCore());
        }

        internal void RemoveCore()
        {
            if (state == DataObjectState.Removed || isRemoving) return;
            bool wasRemoving = isRemoving;
            isRemoving = true;
            session.LogUndo(() => isRemoving = wasRemoving);
            OnRemove();
            session.Watchers.ForEach(w => w.OnDataObjectRemove(this));
            // referers with OnTargetRemove = Deny block the removal
            var referers = session.FindReferers(this).ToList();
            foreach (var r in referers)
                if (r.Field.OnTargetRemove == OnRemoveAction.Deny && !r.Owner.isRemoving && r.Owner.state != DataObjectState.Removed)
                    throw new ReferentialIntegrityViolationException("Object " + this + " is referenced by " + r.Owner + " (" + r.Field.Name + ") and cannot be removed.");
            // contained (owned) objects are removed along with their owner
            foreach (Field f in type.Fields.Where(x => x.IsContained))
            {
                if (f.Kind == FieldKind.Reference)
                {
                    var target = RawGet(f) as DataObject;
                    if (target != null) target.RemoveCore();
                }
                else if (f.Kind == FieldKind.Collection)
                {
                    var coll = (DataObjectCollection)RawGet(f);
                    foreach (DataObject item in coll.items.ToList()) item.RemoveCore();
                }
            }
            // clear the references that still point here
            foreach (var r in session.FindReferers(this).ToList())
            {
                if (r.Owner == this) continue;
                if (r.Field.Kind == FieldKind.Reference)
                {
                    foreach (var key in r.Owner.values.Where(kv => kv.Value == this).Select(kv => kv.Key).ToList())
                    {
                        Pairs.Unlink(r.Owner, r.Field, this);
                        r.Owner.RawSet(key, null);
                    }
                }
                else
                {
                    ((DataObjectCollection)r.Owner.RawGet(r.Field)).RawRemove(this, true);
                }
            }
            // own references: release pairs
            foreach (Field f in type.Fields.Where(x => x.Kind == FieldKind.Reference))
            {
                var target = RawGet(f) as DataObject;
                if (target != null) Pairs.Unlink(this, f, target);
            }
            foreach (Field f in type.Fields.Where(x => x.Kind == FieldKind.Collection))
            {
                var coll = (DataObjectCollection)RawGet(f);
                foreach (DataObject item in coll.items.ToList()) coll.RawRemove(item, true);
            }
            var oldState = state;
            state = DataObjectState.Removed;
            session.Unregister(this);
            session.MarkDirty(this);
            session.LogUndo(() => { state = oldState; session.Register(this); });
        }

        // ---- [Transactional] methods: the generated classes wrap them in these ---------------
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Transaction BeginTransactionalCall() { return session == null ? null : session.BeginTransaction(); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void CommitTransactionalCall(Transaction t) { if (t != null && !t.IsCompleted) t.Commit(); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void RollbackTransactionalCall(Transaction t) { if (t != null && !t.IsCompleted) t.Rollback(); }

        // ---- accessors used by the generated concrete classes ----------------------------
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected object GetPersistentValue(string name) { return GetProperty(name); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void SetPersistentValue(string name, object value) { SetProperty(name, value); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected object GetTransientValue(string name) { object v; transient.TryGetValue(name, out v); return v; }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void SetTransientValue(string name, object value) { transient[name] = value; }
        private readonly Dictionary<string, object> transient = new Dictionary<string, object>();

        public override string ToString() { return (type != null ? type.Name : GetType().Name) + " #" + id; }
    }

    /// <summary>Keeps both ends of [PairTo] associations in step.</summary>
    internal static class Pairs
    {
        static IEnumerable<Field> Partners(Field f, DataObject target)
        {
            if (f.PairTo != null)
            {
                var pf = target.type.Fields[f.PairTo.Name];
                if (pf != null) yield return pf;
            }
            foreach (var p in f.PairedBy)
            {
                if (!p.Type.SourceType.IsAssignableFrom(target.GetType())) continue;
                var pf = target.type.Fields[p.Name];
                if (pf != null) yield return pf;
            }
        }

        /// <summary>owner.f now points at / contains target: make target's partner field point back.</summary>
        public static void Link(DataObject owner, Field f, DataObject target)
        {
            foreach (var pf in Partners(f, target))
            {
                if (pf.Kind == FieldKind.Collection)
                    ((DataObjectCollection)target.RawGet(pf)).RawAdd(owner, false);
                else if (pf.Kind == FieldKind.Reference)
                {
                    var prev = target.RawGet(pf) as DataObject;
                    if (prev == owner) continue;
                    if (prev != null)
                    {
                        var back = prev.type.Fields[f.Name];
                        if (back != null)
                        {
                            if (back.Kind == FieldKind.Reference && prev.RawGet(back) == target) prev.RawSet(back.Name, null);
                            else if (back.Kind == FieldKind.Collection) ((DataObjectCollection)prev.RawGet(back)).RawRemove(target, false);
                        }
                    }
                    target.RawSet(pf.Name, owner);
                }
            }
        }

        /// <summary>owner.f no longer points at / contains target: drop target's back link.</summary>
        public static void Unlink(DataObject owner, Field f, DataObject target)
        {
            foreach (var pf in Partners(f, target))
            {
                if (pf.Kind == FieldKind.Collection)
                    ((DataObjectCollection)target.RawGet(pf)).RawRemove(owner, false);
                else if (pf.Kind == FieldKind.Reference && target.RawGet(pf) == owner)
                    target.RawSet(pf.Name, null);
            }
        }
    }

    internal struct Referer
    {
        public DataObject Owner; public Field Field;
    }
}
