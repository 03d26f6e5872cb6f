// Stand-in for the DataObjects.NET ORM: Session (identity map, object creation, services,
// transactions with undo log, flush to the database). Written from the project's callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DataObjects.NET.ObjectModel;
using DataObjects.NET.Security;

namespace DataObjects.NET
{
    public class Session : IDisposable
    {
        public delegate void TransactionalOperation();

        private readonly Domain domain;
        internal readonly Dictionary<long, DataObject> objects = new Dictionary<long, DataObject>();
        private readonly Dictionary<System.Type, DataService> services = new Dictionary<System.Type, DataService>();
        internal readonly List<IDataObjectEventWatcher> watcherList = new List<IDataObjectEventWatcher>();
        private readonly List<ITransactionEventWatcher> txWatchers = new List<ITransactionEventWatcher>();
        private readonly List<Action> undo = new List<Action>();
        private readonly HashSet<DataObject> dirty = new HashSet<DataObject>();
        private Transaction transaction;
        private int securityDisabled;
        internal Storage.SessionStore store;
        internal readonly SecurityManager SecurityManager;
        private SystemObjects systemObjects;

        internal Session(Domain domain)
        {
            this.domain = domain;
            Culture = domain.Cultures.DefaultCulture;
            SecurityManager = new SecurityManager(this);
            CommandTimeout = 30;
            DefaultIsolationLevel = IsolationLevel.ReadCommitted;
        }

        public Domain Domain { get { return domain; } }
        public Culture Culture { get; set; }
        public bool IsReadOnly { get; set; }
        public User User { get; internal set; }
        public bool IsSecurityEnabled { get { return securityDisabled == 0 && User != null; } }
        public Utils Utils { get { return domain.Utils; } }
        public TypeCollection Types { get { return domain.Types; } }
        public int CommandTimeout { get; set; }
        public IsolationLevel DefaultIsolationLevel { get; set; }
        public Transaction Transaction { get { return transaction; } }
        public SystemObjects SystemObjects { get { return systemObjects ?? (systemObjects = new SystemObjects(this)); } }
        internal WatcherList Watchers { get { return new WatcherList(watcherList); } }

        /// <summary>
        /// Only objects already in this session's identity map are found, and any other ID gives
        /// null. In DataObjects.NET, the indexer fetches the object from the database instead.
        /// </summary>
        public DataObject this[long id]
        {
            get { Synchronize(); DataObject o; return objects.TryGetValue(id, out o) ? o : null; }
        }

        internal IEnumerable<DataObject> AllObjects { get { return objects.Values; } }

        // ---- object creation --------------------------------------------------------------
        public T CreateObject<T>(params object[] args) { return (T)(object)CreateObject(typeof(T), args); }

        public DataObject CreateObject(System.Type type, params object[] args)
        {
            if (args == null) args = new object[] { null };
            ObjectModel.Type t = domain.Types[type];
            if (t == null) throw new ArgumentException("Type " + type.FullName + " is not registered in the Domain.");
            if (t.ProxyType == null || t.IsAbstract) throw new InvalidOperationException("Type " + type.FullName + " is abstract and cannot be instantiated.");
            if (IsReadOnly) throw new InvalidOperationException("Session is read-only.");
            DataObject obj = null;
            RunInTransaction(() => {
                obj = Instantiate(t, store != null ? store.NextId() : domain.NextId());
                obj.state = DataObjectState.New;
                obj.isCreating = true;
                Register(obj);
                MarkDirty(obj);
                var o2 = obj;
                LogUndo(() => { Unregister(o2); o2.state = DataObjectState.Removed; });
                try
                {
                    Model.InvokeOnCreate(obj, args);
                }
                finally { obj.isCreating = false; }
                obj.CallOnCreated();
                Watchers.ForEach(w => w.OnDataObjectCreated(o2));
            });
            return obj;
        }

        /// <summary>Makes an instance of the generated class with working storage; no hooks run.</summary>
        internal DataObject Instantiate(ObjectModel.Type t, long id)
        {
            var obj = (DataObject)Activator.CreateInstance(t.ProxyType, true);
            obj.id = id;
            obj.session = this;
            obj.type = t;
            foreach (Field f in t.Fields)
            {
                if (f.Kind == FieldKind.Collection)
                {
                    var c = Model.CreateCollection(f);
                    c.owner = obj; c.ownerField = f;
                    obj.values[f.Name] = c;
                }
                else if (f.Kind == FieldKind.ValueCollection)
                {
                    var c = new ValueTypeCollection(f.ItemType);
                    c.owner = obj; c.ownerField = f;
                    obj.values[f.Name] = c;
                }
            }
            return obj;
        }

        internal void Register(DataObject obj) { objects[obj.id] = obj; }
        internal void Unregister(DataObject obj) { objects.Remove(obj.id); }

        public void RemoveObjects(long[] ids)
        {
            RunInTransaction(() => { foreach (long id in ids) { var o = this[id]; if (o != null) o.Remove(); } });
        }

        internal IEnumerable<Referer> FindReferers(DataObject target)
        {
            foreach (var o in objects.Values.ToList())
            {
                foreach (Field f in o.type.Fields)
                {
                    if (f.Kind == FieldKind.Reference)
                    {
                        if (o.values.Any(kv => kv.Value == target && (kv.Key == f.Name || kv.Key.StartsWith(f.Name + "|"))))
                            yield return new Referer { Owner = o, Field = f };
                    }
                    else if (f.Kind == FieldKind.Collection)
                    {
                        object c;
                        if (o.values.TryGetValue(f.Name, out c) && ((DataObjectCollection)c).items.Contains(target))
                            yield return new Referer { Owner = o, Field = f };
                    }
                }
            }
        }

        // ---- services -------------------------------------------------------------------
        public T GetService<T>() { return (T)GetService(typeof(T)); }

        public object GetService(System.Type type)
        {
            DataService s;
            if (services.TryGetValue(type, out s)) return s;
            var impl = domain.FindServiceType(type);
            if (impl == null) return null;
            if (services.TryGetValue(impl, out s)) { services[type] = s; return s; }
            s = (DataService)Activator.CreateInstance(domain.GetProxyType(impl), true);
            s.session = this;
            services[impl] = s; services[type] = s;
            var w = s as IDataObjectEventWatcher;
            if (w != null) watcherList.Add(w);
            var tw = s as ITransactionEventWatcher;
            if (tw != null) txWatchers.Add(tw);
            RunInTransaction(() => s.CallOnCreate());
            return s;
        }

        internal void StartServices()
        {
            // services that watch objects or transactions start with the session; the others on first GetService
            foreach (var st in domain.ServiceTypes.ToList())
                if (typeof(IDataObjectEventWatcher).IsAssignableFrom(st) || typeof(ITransactionEventWatcher).IsAssignableFrom(st))
                    GetService(st);
        }

        // ---- queries --------------------------------------------------------------------
        public Query CreateQuery() { return new Query(this); }
        public Query CreateQuery(string text) { return new Query(this, text); }
        public QueryResult CreateQueryResult() { return new QueryResult(this); }
        public QueryResult CreateQueryResult(long[] ids) { return new QueryResult(this, ids); }

        // ---- security -------------------------------------------------------------------
        public IDisposable CreateSecurityDisabler()
        {
            securityDisabled++;
            return new Disposer(() => securityDisabled--);
        }
        internal void DisableSecurity() { securityDisabled++; }
        internal void EnableSecurity() { if (securityDisabled > 0) securityDisabled--; }

        // ---- transactions ---------------------------------------------------------------
        public TransactionController CreateTransactionController() { return CreateTransactionController(TransactionMode.Default); }
        /// <summary>
        /// The mode is ignored in this stub, and every call opens a nested transaction. In
        /// DataObjects.NET, the mode decides how the transaction is opened.
        /// </summary>
        public TransactionController CreateTransactionController(TransactionMode mode)
        {
            return new TransactionController(BeginTransaction());
        }
        /// <summary>
        /// The isolation level is ignored here as well as the mode. DataObjects.NET opens the
        /// transaction with the given level.
        /// </summary>
        public TransactionController CreateTransactionController(TransactionMode mode, IsolationLevel level) { return CreateTransactionController(mode); }

        internal Transaction BeginTransaction()
        {
            if (transaction == null) Synchronize();
            var t = new Transaction(this, transaction, undo.Count);
            transaction = t;
            txWatchers.ToList().ForEach(w => w.OnTransactionBegin(t));
            return t;
        }

        internal void CommitTransaction(Transaction t)
        {
            if (t != transaction) throw new InvalidOperationException("Only the innermost transaction can be committed.");
            if (t.IsOutermost)
            {
                Flush();
                undo.Clear();
            }
            // watchers hear of every (nested) transaction, once it is no longer the current one
            transaction = t.Outer;
            t.IsCompleted = true;
            txWatchers.ToList().ForEach(w => w.OnTransactionCommit(t));
        }

        internal void RollbackTransaction(Transaction t)
        {
            // roll back inner transactions that are still open too
            while (transaction != null && transaction != t) RollbackTransaction(transaction);
            if (transaction != t) return;
            for (int i = undo.Count - 1; i >= t.UndoMark; i--) undo[i]();
            undo.RemoveRange(t.UndoMark, undo.Count - t.UndoMark);
            transaction = t.Outer;
            t.IsCompleted = true;
            if (t.IsOutermost) { foreach (var o in dirty) o.changed.Clear(); dirty.Clear(); }
            txWatchers.ToList().ForEach(w => w.OnTransactionRollback(t));
        }

        public void Rollback() { if (transaction != null) { var t = transaction; while (t.Outer != null) t = t.Outer; t.Rollback(); } }

        /// <summary>
        /// The mode is ignored in this stub, as in CreateTransactionController.
        /// </summary>
        public void ExecTransactionally(TransactionMode mode, TransactionalOperation operation)
        {
            RunInTransaction(() => operation());
        }
        public void ExecTransactionally(TransactionalOperation operation) { ExecTransactionally(TransactionMode.Default, operation); }

        /// <summary>Runs an action in a (nested) transaction: committed when it returns, rolled back when it throws.</summary>
        internal void RunInTransaction(Action action)
        {
            var t = BeginTransaction();
            try { action(); }
            catch { if (!t.IsCompleted) t.Rollback(); throw; }
            if (!t.IsCompleted) t.Commit();
        }

        internal bool loading;
        internal void LogUndo(Action a) { if (!loading && transaction != null) undo.Add(a); }
        internal readonly List<Services.TrackingSet> trackingSets = new List<Services.TrackingSet>();
        internal void MarkDirty(DataObject o, string key)
        {
            if (loading) return;
            o.changed.Add(key);
            MarkDirty(o);
        }

        internal void MarkDirty(DataObject o)
        {
            if (loading) return;
            dirty.Add(o);
            if (trackingSets.Count > 0) foreach (var ts in trackingSets.ToList()) ts.Track(o);
        }

        /// <summary>Writes the changed objects to the database.</summary>
        public void Flush()
        {
            if (dirty.Count == 0) return;
            var list = dirty.ToList();
            dirty.Clear();
            if (store == null) return;
            var written = list.Select(o => new KeyValuePair<DataObject, string[]>(o, o.inDatabase && o.state != DataObjectState.Removed ? o.changed.ToArray() : o.values.Keys.ToArray())).ToList();
            store.Write(list);
            domain.Publish(this, SessionSync.Capture(written));
        }

        // ---- changes written by other sessions of the domain ---------------------------------
        private readonly System.Collections.Concurrent.ConcurrentQueue<List<ChangeEntry>> incoming = new System.Collections.Concurrent.ConcurrentQueue<List<ChangeEntry>>();
        internal void Receive(List<ChangeEntry> entries) { incoming.Enqueue(entries); }

        /// <summary>Takes over what other sessions wrote, when no transaction of this session runs.</summary>
        internal void Synchronize()
        {
            if (incoming.IsEmpty || transaction != null || loading) return;
            List<ChangeEntry> entries;
            loading = true;
            try { while (incoming.TryDequeue(out entries)) SessionSync.Apply(this, entries); }
            finally { loading = false; }
        }
        public void Persist() { if (transaction == null) Flush(); }

        // ---- raw SQL --------------------------------------------------------------------
        public IDbConnection RealConnection { get { return store == null ? null : store.Connection; } }
        public IDbCommand CreateRealCommand()
        {
            if (store == null) throw new InvalidOperationException("This session has no database connection.");
            return store.CreateCommand();
        }

        public void Dispose()
        {
            domain.Forget(this);
            if (transaction != null) Rollback();
            // the store stays: a later change to one of the session's objects is still written
            if (store != null) store.Dispose();
        }
    }

    internal struct WatcherList
    {
        private readonly List<IDataObjectEventWatcher> list;
        public WatcherList(List<IDataObjectEventWatcher> list) { this.list = list; }
        public void ForEach(Action<IDataObjectEventWatcher> a) { if (list.Count == 0) return; foreach (var w in list.ToList()) a(w); }
    }

    internal sealed class Disposer : IDisposable
    {
        private Action action;
        public Disposer(Action action) { this.action = action; }
        public void Dispose() { var a = action; action = null; if (a != null) a(); }
    }

    public class Transaction
    {
        internal Transaction(Session session, Transaction outer, int undoMark) { Session = session; Outer = outer; UndoMark = undoMark; }
        public Session Session { get; private set; }
        public Transaction Outer { get; private set; }
        internal int UndoMark { get; private set; }
        public bool IsOutermost { get { return Outer == null; } }
        public bool IsCompleted { get; internal set; }
        public void Commit()
        {
            if (IsCompleted) throw new Exceptions.TransactionIsFinishedException("The transaction is already finished.");
            Session.CommitTransaction(this);
            IsCompleted = true;
        }
        public void Rollback() { if (IsCompleted) return; Session.RollbackTransaction(this); IsCompleted = true; }
    }

    public class TransactionInfo
    {
        public TransactionInfo(Transaction transaction) { Transaction = transaction; }
        public Transaction Transaction { get; private set; }
    }

    public class TransactionController : IDisposable
    {
        private readonly Transaction transaction;
        internal TransactionController(Transaction transaction) { this.transaction = transaction; }
        public Transaction Transaction { get { return transaction; } }
        public void Commit() { transaction.Commit(); }
        public void Rollback() { transaction.Rollback(); }
        public void Rollback(Exception reason) { transaction.Rollback(); }
        public void CommitOrRollback(Exception exception) { if (exception == null) Commit(); else Rollback(exception); }
        public void Dispose() { if (!transaction.IsCompleted) transaction.Rollback(); }
    }
}
