/*
 * Event argument types carry notifications about changes to DataObjects. ChangeEventArgs copies
 * the change kind, object, ID, type and session when it is constructed, and also reads the
 * object's version then. AutoChangeEventArgs adds an optional property name with old and new
 * values. CancelableAutoChangeEventArgs adds a settable Cancel flag on top of that.
 * BatchEventsArgs bundles a ChangeEventArgsCollection with a session and the thread that built it,
 * so a handler can process a group of changes together.
 */
using System;
using DataObjects.NET;

namespace Alrato.Data
{
	/// <summary>
	/// The constructor dereferences obj, so obj must not be null; everything except VersionID is
	/// fixed once built.
	/// </summary>
	public class ChangeEventArgs : EventArgs
	{
		private readonly ChangeType _ChangeType;
		private readonly DataObject _DataObject;
		private readonly long _DataObjectID;
		private readonly DataObjects.NET.ObjectModel.Type _DataObjectType;
        private readonly Session session;

        private int _VersionID;

		public ChangeEventArgs(ChangeType type, DataObject obj)
		{
			_ChangeType = type;
			_DataObject = obj;
			_DataObjectType = obj.Type;
			_DataObjectID = obj.ID;
            session = obj.Session;

            // VersionID holds the object's version as of construction or the last UpdateVersionID
            // call; it does not track later changes by itself.
            UpdateVersionID();
		}
        
        public long DataObjectID { get { return _DataObjectID; } }
        internal DataObject DataObject { get { return _DataObject; } }
        public Session Session { get { return session; } }
		public DataObjects.NET.ObjectModel.Type DataObjectType { get { return _DataObjectType; } }
        public ChangeType ChangeType { get { return _ChangeType; } }
        public int VersionID { get { return _VersionID; } }

        /// <summary>
        /// False here and true in AutoChangeEventArgs, so handlers can tell the kinds apart without
        /// a type test.
        /// </summary>
        public virtual bool IsAutoEvent { get { return false; } }

        internal void UpdateVersionID()
        {
            _VersionID = _DataObject.VersionID;
        }
    }
    public class AutoChangeEventArgs : ChangeEventArgs
    {
        /// <summary>
        /// The two-argument constructor leaves this as an empty string, while the five-argument one
        /// may store null.
        /// </summary>
        private readonly string _Property = "";
        /// <summary>
        /// Unlike the readonly fields, these two can be rewritten from inside the assembly after
        /// construction.
        /// </summary>
        internal object _OldValue;
        internal object _NewValue;
        public AutoChangeEventArgs(ChangeType type, DataObject obj, string Property, object OldValue, object NewValue)
            : base(type, obj)
        {
            _Property = Property;
            _OldValue = OldValue;
            _NewValue = NewValue;
        }
        public AutoChangeEventArgs(ChangeType type, DataObject obj)
            : base(type, obj) { }

        public string Property { get { return _Property; } }
        public object OldValue { get { return _OldValue; } }
        public object NewValue { get { return _NewValue; } }

        public override bool IsAutoEvent
        {
            get
            {
                return true;
            }
        }
    }
	public class BatchEventsArgs : EventArgs
	{
        
        private readonly ChangeEventArgsCollection events;
        private readonly Session session;
        /// <summary>
        /// The creating thread is recorded so that QueryNavigatorManager.EventService_AfterChanges
        /// can ignore batches delivered on another thread.
        /// </summary>
        private readonly System.Threading.Thread thread;
        
        public BatchEventsArgs(ChangeEventArgsCollection events, Session session)
		{
			this.events = events;
			this.session = session;
            this.thread = System.Threading.Thread.CurrentThread;
		}

		public ChangeEventArgsCollection Events { get { return events; } }
		public Session Session  { get { return session; } }
        public System.Threading.Thread Thread { get { return thread; } }
    }
    public class CancelableAutoChangeEventArgs : AutoChangeEventArgs
    {
        private bool cancel;

        public CancelableAutoChangeEventArgs(ChangeType type, DataObject obj, string Property, object OldValue, object NewValue)
            : base(type, obj, Property, OldValue, NewValue)
        {
        }
        public CancelableAutoChangeEventArgs(ChangeType type, DataObject obj)
            : base(type, obj) { }

        /// <summary>
        /// A plain flag that defaults to false; handlers set it to true.
        /// </summary>
        public bool Cancel { get { return cancel; } set { cancel = value; } }
    }
    public class ChangeCanceledException : Exception
    {
        public ChangeCanceledException() : base() { }
        public ChangeCanceledException(string message) : base(message) { }
        public ChangeCanceledException(string message, Exception innerException): base(message, innerException) { }
    }
	public class ChangeEventArgsCollection : System.Collections.CollectionBase
	{
		public ChangeEventArgsCollection() {}
		public ChangeEventArgsCollection(System.Collections.IEnumerable initialContent)
		{
			// Each item is cast, so a non-ChangeEventArgs item in initialContent throws during the
			// loop.
			foreach (ChangeEventArgs item in initialContent)
				Add(item);
		}
		public ChangeEventArgs this[int index]
		{ 
			// Uses "as", so an item of another type reads back as null instead of throwing.
			get { return List[index] as ChangeEventArgs; }
			set { List[index] = value; } 
		}
		public void Add(ChangeEventArgs e)
		{
			List.Add( e );
		} 
		/// <summary>
		/// Appends without de-duplicating, so the same instance can appear twice.
		/// </summary>
		internal void AddRange(ChangeEventArgsCollection EventsCol)
		{
			foreach (ChangeEventArgs E in EventsCol)
				List.Add(E);
		}
	}
}
