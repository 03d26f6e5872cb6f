// Stand-in for the DataObjects.NET ORM: data services, event watcher interfaces, validators and
// small service helpers. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using DataObjects.NET.Serialization;

namespace DataObjects.NET
{
    /// <summary>A per-session service; Session.GetService returns the one instance of each registered service.</summary>
    public abstract class DataService
    {
        internal Session session;
        protected DataService() { }
        public Session Session { get { return session; } }
        public Domain Domain { get { return session.Domain; } }
        protected virtual void OnCreate() { }
        internal void CallOnCreate() { OnCreate(); }
        public IDisposable CreateSecurityDisabler() { return session.CreateSecurityDisabler(); }
        protected void DisableSecurity() { session.DisableSecurity(); }
        protected void EnableSecurity() { session.EnableSecurity(); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Transaction BeginTransactionalCall() { return session == null ? null : session.BeginTransaction(); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void CommitTransactionalCall(Transaction t) { if (t != null && !t.IsCompleted) t.Commit(); }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void RollbackTransactionalCall(Transaction t) { if (t != null && !t.IsCompleted) t.Rollback(); }

        private readonly Dictionary<string, object> transient = new Dictionary<string, object>();
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected object GetTransientValue(string name) { object v; transient.TryGetValue(name, out v); return v; }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void SetTransientValue(string name, object value) { transient[name] = value; }
    }

    /// <summary>A service meant to run periodically (Domain.ExecuteRuntimeServices runs each one once).</summary>
    public abstract class RuntimeService : DataService
    {
        public abstract void Execute();
        public virtual TimeSpan GetDelay(Exception error) { return TimeSpan.FromMinutes(10); }
    }

    public interface IDataObjectEventWatcher
    {
        void OnDataObjectCreated(DataObject dataObject);
        void OnDataObjectLoad(DataObject dataObject, bool reload);
        void OnDataObjectBeforeReload(DataObject dataObject, ref bool skipReload);
        void OnDataObjectGetProperty(DataObject dataObject, string name, Culture culture, object value);
        void OnDataObjectSetProperty(DataObject dataObject, string name, Culture culture, object value);
        void OnDataObjectPropertyChanged(DataObject dataObject, string name, Culture culture, object value);
        void OnDataObjectPropertyContentChanging(DataObject dataObject, string name, Culture culture, object value);
        void OnDataObjectPropertyContentChanged(DataObject dataObject, string name, Culture culture, object value);
        void OnDataObjectRemove(DataObject dataObject);
        void OnDataObjectPersisted(DataObject dataObject);
        void OnDataObjectSerializing(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, Hashtable fields);
        void OnDataObjectDeserializing(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, Hashtable fields);
        void OnDataObjectSerializeIdentity(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context);
        void OnDataObjectDeserializeIdentity(DataObject dataObject, ref DataObject deserializationResult, Serializer serializer, SerializationInfo info, StreamingContext context);
        void OnDataObjectDeserialized(DataObject dataObject, Serializer serializer);
        void OnDataObjectGraphDeserialized(DataObject dataObject, Serializer serializer);
        void OnDataObjectPropertyDeserializationError(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, string propertyName, Culture culture, Exception exception);
    }

    public interface ITransactionEventWatcher
    {
        void OnTransactionBegin(Transaction transaction);
        void OnTransactionCommit(Transaction transaction);
        void OnTransactionRollback(Transaction transaction);
    }
}

namespace DataObjects.NET.Serialization
{
    /// <summary>Appears in the watcher signatures only; the stand-in has no object graph serializer.</summary>
    public class Serializer
    {
        public Serializer(Session session) { Session = session; }
        public Session Session { get; private set; }
    }
}

namespace DataObjects.NET.Offline
{
    /// <summary>Offline (disconnected) object base; only its type is consulted by the project.</summary>
    public abstract class DataObject
    {
        public long ID { get; set; }
    }
}

namespace DataObjects.NET.Services
{
    [Flags]
    public enum TrackingOptions { None = 0, Insert = 1, Change = 2, Delete = 4 }

    /// <summary>Counts the objects created, changed or removed in a session while it tracks.</summary>
    public class TrackingSet
    {
        private readonly Session session;
        private readonly TrackingOptions options;
        private readonly HashSet<DataObjects.NET.DataObject> inserted = new HashSet<DataObjects.NET.DataObject>();
        private readonly HashSet<DataObjects.NET.DataObject> changed = new HashSet<DataObjects.NET.DataObject>();
        private readonly HashSet<DataObjects.NET.DataObject> deleted = new HashSet<DataObjects.NET.DataObject>();

        public TrackingSet(Session session, TrackingOptions options, bool startTracking)
        {
            this.session = session; this.options = options;
            if (startTracking) StartTracking();
        }
        public bool IsTracking { get; private set; }
        public void StartTracking() { if (!IsTracking) { session.trackingSets.Add(this); IsTracking = true; } }
        public void StopTracking() { session.trackingSets.Remove(this); IsTracking = false; }
        internal void Track(DataObjects.NET.DataObject o)
        {
            if (o.State == DataObjectState.Removed) { if ((options & TrackingOptions.Delete) != 0) deleted.Add(o); }
            else if (o.State == DataObjectState.New) { if ((options & TrackingOptions.Insert) != 0) inserted.Add(o); }
            else if ((options & TrackingOptions.Change) != 0) changed.Add(o);
        }
        public int TotalCount { get { return inserted.Count + changed.Count + deleted.Count; } }
        public long[] GetInsertedIDs() { return inserted.Select(o => o.ID).ToArray(); }
        public long[] GetChangedIDs() { return changed.Select(o => o.ID).ToArray(); }
        public long[] GetDeletedIDs() { return deleted.Select(o => o.ID).ToArray(); }
    }

    /// <summary>Finds the objects that reference a given object.</summary>
    public abstract class ReferenceSearchService : DataService
    {
        public QueryResult FindReferers(DataObjects.NET.DataObject target)
        {
            return new QueryResult(Session, Session.FindReferers(target).Select(r => r.Owner).Distinct());
        }
        public QueryResult FindReferers(System.Type refererType, DataObjects.NET.DataObject target)
        {
            return new QueryResult(Session, Session.FindReferers(target).Select(r => r.Owner).Where(o => refererType.IsInstanceOfType(o)).Distinct());
        }
    }
}

namespace DataObjects.NET.Helpers
{
    public interface IPropertyValueValidator
    {
        void Validate(DataObjects.NET.DataObject dataObject, string propertyName, object value, object[] parameters);
    }

    public class DisallowLongerThan : IPropertyValueValidator
    {
        public void Validate(DataObjects.NET.DataObject dataObject, string propertyName, object value, object[] parameters)
        {
            int max = Convert.ToInt32(parameters[0]);
            var s = value as string;
            if (s != null && s.Length > max)
                throw new ArgumentException(propertyName + " cannot be longer than " + max + " characters.");
        }
    }

    public class MatchesRegex : IPropertyValueValidator
    {
        public void Validate(DataObjects.NET.DataObject dataObject, string propertyName, object value, object[] parameters)
        {
            var s = value as string;
            if (!string.IsNullOrEmpty(s) && !Regex.IsMatch(s, (string)parameters[0]))
                throw new ArgumentException("The value of " + propertyName + " is not valid.");
        }
    }

    public class UniqueValidator : IPropertyValueValidator
    {
        public void Validate(DataObjects.NET.DataObject dataObject, string propertyName, object value, object[] parameters)
        {
            if (value == null) return;
            var type = dataObject.Type.SourceType;
            foreach (var o in dataObject.Session.AllObjects)
                if (o != dataObject && type.IsInstanceOfType(o) && Equals(o.GetProperty(propertyName), value))
                    throw new ArgumentException("The value of " + propertyName + " must be unique.");
        }
    }
}
