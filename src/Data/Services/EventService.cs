/*
 * Turns DataObjects.NET transaction and data-object callbacks into static application events.
 * Cancelable "before" events run at once, while "after" change notifications are buffered per
 * transaction and delivered as one AfterChanges batch after the outermost commit. A buffer is
 * created when a transaction begins, moved on commit and discarded on rollback. FlushEvents
 * delivers the batch and any queued after-commit handlers inside its own transaction controller,
 * and repeats while work remains. A static registry, keyed by event name, holds listeners for
 * custom events, each run at once or queued until commit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Serialization;
using DataObject = DataObjects.NET.DataObject;
using Alrato.Data.Entities;
using Alrato.Data.Exceptions;

namespace Alrato.Data.Services
{
	/// <summary>
	/// Implements both watcher interfaces, so the same instance sees transaction boundaries and
	/// object changes and can route each change into the buffer of the active transaction.
	/// </summary>
	public abstract class EventService : DataObjects.NET.DataService, ITransactionEventWatcher, IDataObjectEventWatcher 
	{

        #region Events

        /// <summary>
	    /// Notification event for errors in one of the delegates of the other events in this class.
	    /// </summary>
		public static event ExceptionEventHandler Error;

        public static event CancelableChangeEventHandler BeforeCreated;

		public static event CancelableChangeEventHandler BeforeChanged;

		public static event CancelableChangeEventHandler BeforeDeleted;

		public static event BatchEventsHandler AfterChanges;

		#endregion

		#region Private members
		/// <summary>
		/// Base buffer of queued custom-event handlers, used when no per-transaction list exists;
		/// OnTransactionCommit always moves committed lists here.
		/// </summary>
		private readonly List<EventInstance> eventsAfterCommit = new List<EventInstance>();
		/// <summary>
		/// One queued-handler list per open transaction, created in OnTransactionBegin and removed
		/// on commit or rollback.
		/// </summary>
		private readonly Dictionary<Transaction, List<EventInstance>> eventsAfterCommitPrTransaction = new Dictionary<Transaction, List<EventInstance>>();
		/// <summary>
		/// Base buffer of change notifications, used when the session has no transaction or that
		/// transaction has no entry of its own.
		/// </summary>
		private readonly ChangeEventArgsCollection eventsCol = new ChangeEventArgsCollection();
		private readonly Dictionary<Transaction, ChangeEventArgsCollection> eventsColPrTransaction = new Dictionary<Transaction, ChangeEventArgsCollection>();
		/// <summary>
		/// Objects whose BeforeChanged handlers are running, so a property set made by such a
		/// handler does not raise BeforeChanged again for the same object.
		/// </summary>
		private readonly List<DataObject> inBeforeEvent = new List<DataObject>();
		/// <summary>
		/// Objects seen in a property set while still being created; their later property changes
		/// raise no Change events until FlushEvents clears this list.
		/// </summary>
		private readonly List<DataObject> newlyCreated = new List<DataObject>();
		/// <summary>
		/// One entry per object, holding the value read in the most recent OnDataObjectSetProperty,
		/// so it is overwritten by each later set.
		/// </summary>
		private readonly Dictionary<DataObject, object> oldValue = new Dictionary<DataObject, object>();
		private static int registeredEvents;
		private static List<Type> skipTypes;
		private bool disabled;
		/// <summary>
		/// True while FlushEvents runs, so transactions committed by handlers during a flush do not
		/// start a nested flush.
		/// </summary>
		private bool isFlushingEvents;
		private static readonly Dictionary<string, List<EventListener>> registeredEventListeners = new Dictionary<string, List<EventListener>>();

		[Transactional(TransactionMode.NotAllowed)]
		private ChangeEventArgsCollection EventsCol
		{
			// Picks the buffer of the session's current transaction if one was registered in
			// OnTransactionBegin, otherwise the base buffer.
			get
			{
			    var session = this.Session;
                if (session.Transaction != null && eventsColPrTransaction.ContainsKey(session.Transaction))
					return eventsColPrTransaction[session.Transaction];
				else
					return eventsCol;
			}
		}

		[Transactional(TransactionMode.NotAllowed)]
		private List<EventInstance> EventsAfterCommit
		{
			get
			{
                var session = this.Session;
                if (session.Transaction != null && eventsAfterCommitPrTransaction.ContainsKey(session.Transaction))
					return eventsAfterCommitPrTransaction[session.Transaction];
				else
					return eventsAfterCommit;
			}
		}

		#endregion

		#region Constructors and destructors
		protected EventService()
		{
		}
		#endregion

        #region Static properties

        public static List<Type> SkipTypes
        {
            get {
                // Built lazily on first use; callers may add types to the returned list, since
                // SkipType reads this same list.
                if (skipTypes == null)
                {
                    skipTypes = new List<Type>();
                    skipTypes.Add(typeof(QueryNavigator));
                    skipTypes.Add(typeof(Alrato.Data.Entities.Query));
                    skipTypes.Add(typeof(TransactionInfo));
                }
                return skipTypes;
            }
        }

		/// <summary>
		/// Number of listeners across all event names, raised only when a new listener is added and
		/// lowered only when one is actually removed.
		/// </summary>
		public static int RegisteredEvents
		{
			get { return registeredEvents; }
		}

        public static Dictionary<string, List<EventListener>> RegisteredEventListeners
		{
			get { return registeredEventListeners; }
		}
		#endregion

		#region EventService Instance Properties
		[Transactional(TransactionMode.NotAllowed)]
		public bool Disabled
		{
			get { return disabled; }
			set { disabled = value; }
		}
		#endregion
 
		#region ITransactionEventWatcher Members

		/// <summary>
		/// Moves the committing transaction's buffered changes into whatever collection EventsCol
		/// resolves to at this point, and its queued handlers into the base list.
		/// </summary>
		[Transactional(TransactionMode.NotAllowed)]
		public void OnTransactionCommit(Transaction transaction)
		{
			if(eventsColPrTransaction.ContainsKey(transaction))
			{
				EventsCol.AddRange(eventsColPrTransaction[transaction]);
				eventsColPrTransaction.Remove(transaction);
			}
			if(eventsAfterCommitPrTransaction.ContainsKey(transaction))
			{
				eventsAfterCommit.AddRange(eventsAfterCommitPrTransaction[transaction]);
				eventsAfterCommitPrTransaction.Remove(transaction);
			}
			// Delivery happens only after the outermost commit; the flag stops a commit made by a
			// handler during a flush from flushing recursively.
			if(transaction.IsOutermost && !isFlushingEvents)
				FlushEvents();
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnTransactionBegin(Transaction transaction)
		{
			// Dictionary.Add throws if the same transaction begins twice without an intervening
			// commit or rollback.
			eventsColPrTransaction.Add(transaction, new ChangeEventArgsCollection());
			eventsAfterCommitPrTransaction.Add(transaction, new List<EventInstance>());
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnTransactionRollback(Transaction transaction)
		{
			// Buffered events of a rolled-back transaction are simply discarded, so its changes
			// are never reported.
			if(eventsColPrTransaction.ContainsKey(transaction))
				eventsColPrTransaction.Remove(transaction);
			if(eventsAfterCommitPrTransaction.ContainsKey(transaction))
				eventsAfterCommitPrTransaction.Remove(transaction);
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnBeforeTransactionCommit(Transaction transaction)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnBeforeTransactionRollback(Transaction transaction)
		{
		}
		#endregion

		#region IDataObjectEventWatcher Members

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectCreated(DataObject dataObject)
		{
			// Skips work when no Before or After event has subscribers, when this instance is
			// disabled, or when the object's type is listed in SkipTypes.
			if (!IsInstanceEnabled || SkipType(dataObject.Type.SourceType)) return;
			if (BeforeCreated != null)
			{
				var e = new CancelableAutoChangeEventArgs(ChangeType.Create, dataObject);
				// Passing true makes a handler owned by a Control run synchronously on the UI
				// thread, so its Cancel flag is set before it is read on the next line.
				InvokeEvent(BeforeCreated, new object[] { e }, true);
				if (e.Cancel) throw new ChangeCanceledException("The creation was canceled on the BeforeCreated event");
			}
			SingleEvent(new AutoChangeEventArgs(ChangeType.Create, dataObject));
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectPropertyChanged(DataObject dataObject, string name, Culture culture, object value)
		{
			// Only reports a change if OnDataObjectSetProperty recorded an old value for this
			// object, because the notification pairs that old value with the new one.
			if (!IsInstanceEnabled || SkipType(dataObject.Type.SourceType) || !oldValue.ContainsKey(dataObject)) return;
			if (dataObject.IsRemoving || dataObject.State == DataObjectState.Removed) return;
			if (!newlyCreated.Contains(dataObject))
				SingleEvent(new AutoChangeEventArgs(ChangeType.Change, dataObject, name, oldValue[dataObject], value));
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectRemove(DataObject dataObject)
		{
			if (!IsInstanceEnabled || SkipType(dataObject.Type.SourceType)) return;
			if (BeforeDeleted != null)
			{
				var e = new CancelableAutoChangeEventArgs(ChangeType.Delete, dataObject);
				InvokeEvent(BeforeDeleted, new object[] { e }, true);
				if (e.Cancel) throw new ChangeCanceledException(string.Format("The deletion of \"{0}\" was canceled on the BeforeDelete event", dataObject));
			}
			SingleEvent(new AutoChangeEventArgs(ChangeType.Delete, dataObject));
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectSetProperty(DataObject dataObject, string name, Culture culture, object value)
		{
			// Property sets on objects being removed, or already tracked as newly created, are
			// ignored entirely.
			if (!IsInstanceEnabled || newlyCreated.Contains(dataObject) || SkipType(dataObject.Type.SourceType) || dataObject.IsRemoving || dataObject.State == DataObjectState.Removed) return;
			// The first set on an object still being created only marks it as new, so its initial
			// values produce neither BeforeChanged nor a Change event.
			if (dataObject.IsCreating && !newlyCreated.Contains(dataObject))
			{
				newlyCreated.Add(dataObject);
				return;
			}
			// Reads the current value before the set takes effect; this is the value later
			// reported as the old value by OnDataObjectPropertyChanged.
			var info = dataObject.GetProperty(name, culture);
			oldValue[dataObject] = info;
			if (BeforeChanged != null && !inBeforeEvent.Contains(dataObject))
			{
				inBeforeEvent.Add(dataObject);
				try
				{
					var e = new CancelableAutoChangeEventArgs(ChangeType.Change, dataObject, name, info, value);
					InvokeEvent(BeforeChanged, new object[] { e }, true);
					if (e.Cancel) throw new ChangeCanceledException("The change was canceled on the BeforeChanged event");
				}
				finally
				{
					// The guard is removed in finally, so a canceled change or a thrown exception
					// does not leave the object blocked from future BeforeChanged events.
					inBeforeEvent.Remove(dataObject);
				}
			}
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectPersisted(DataObject dataObject)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectLoad(DataObject dataObject, bool reload)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectPropertyDeserializationError(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, string propertyName, Culture culture, Exception exception)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectDeserialized(DataObject dataObject, Serializer serializer)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectGetProperty(DataObject dataObject, string name, Culture culture, object value)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectGraphDeserialized(DataObject dataObject, Serializer serializer)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectPropertyContentChanged(DataObject dataObject, string name, Culture culture, object value)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectPropertyContentChanging(DataObject dataObject, string name, Culture culture, object value)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectSerializeIdentity(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectDeserializing(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, Hashtable fields)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectSerializing(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, Hashtable fields)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectBeforeReload(DataObject dataObject, ref bool skipReload)
		{
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void OnDataObjectDeserializeIdentity(DataObject dataObject, ref DataObject deserializationResult, Serializer serializer, SerializationInfo info, StreamingContext context)
		{
		}
		#endregion

		#region EventService Methods

		[Transactional(TransactionMode.NotAllowed)]
		public virtual void FlushEvents()
		{
		    var session = Session;
			// Copies the after-commit list and then clears it, so handlers that queue new work
			// during this flush fill an empty list that the repeated flush then picks up.
			var eventsAfter = new List<EventInstance>(EventsAfterCommit);
			EventsAfterCommit.Clear();
			var eventsCol = EventsCol;
			if (eventsCol.Count > 0 || eventsAfter.Count > 0)
			{
				isFlushingEvents = true;
				bool more = false;
				// Handlers run inside a transaction of their own; changes they make are buffered
				// and committed here instead of being raised one by one.
				var controller = session.CreateTransactionController();
				try
				{
					if (AfterChanges != null)
					{
						// Walks backwards so RemoveAt does not shift entries not yet visited.
						// Non-delete events for objects that are missing or removed are dropped,
						// and surviving objects get their version refreshed.
						for (int i = eventsCol.Count - 1; i >= 0; i--)
						{
						    var eventArg = eventsCol[i];
                            var dataObject = eventArg.DataObject;
                            if ((dataObject == null || dataObject.State == DataObjectState.Removed) && eventArg.ChangeType != ChangeType.Delete)
								eventsCol.RemoveAt(i);
							else if (dataObject.State != DataObjectState.Removed)
								eventArg.UpdateVersionID();
						}
						if (eventsCol.Count > 0)
						{
							InvokeEvent(AfterChanges, new object[] { new BatchEventsArgs(new ChangeEventArgsCollection(eventsCol), session) }, false);
							more = true;
						}
					}
					foreach (var eventInstance in eventsAfter)
					{
						InvokeEvent(eventInstance.Handler, eventInstance.Parameters, false);
						more = true;
					}
					controller.Commit();
				}
				catch (Exception)
				{
					// If anything fails, the handler transaction is rolled back and the exception
					// rethrown; the finally block still clears the buffers.
					controller.Rollback();
					throw;
				}
				finally
				{
					// Clears the collection captured before the flush, together with the
					// newly-created tracking, whether or not the handlers succeeded.
					eventsCol.Clear();
					newlyCreated.Clear();
					isFlushingEvents = false;
				}
				// Repeats while handlers ran, because they may have queued further changes or
				// after-commit handlers; the recursion stops once both buffers are found empty.
				if (more)
					FlushEvents();
			}
		}

		private void InvokeEvent(Delegate eventHandler, object[] parameters, bool waitForAnswer)
		{
			if (eventHandler == null) return;
			// Each subscriber is invoked separately, so one failing handler does not keep the rest
			// from running.
			foreach (Delegate handler in eventHandler.GetInvocationList())
			{
				var control = handler.Target as Control;
				try
				{
					// A handler whose target is a Control needing marshaling runs on its thread,
					// blocking with Invoke when the caller needs the result, otherwise queued with
					// BeginInvoke. Any other handler runs on the calling thread.
					if (control != null && control.InvokeRequired)
						if (waitForAnswer)
							control.Invoke(handler, parameters);
						else control.BeginInvoke(handler, parameters);
					else handler.DynamicInvoke(parameters);
				}
				catch (Exception e)
				{
					// DynamicInvoke wraps handler exceptions in an inner exception, so that inner
					// one is reported when present; with no Error subscriber the failure is
					// silently dropped.
					if (Error != null)
						Error(this, new ExceptionEventArgs((e.InnerException ?? e), string.Format("Invocation of {0} on {1} failed ({2}).", handler.Method.Name, handler.Target, eventHandler)));
				}
			}
		}

		[Transactional(TransactionMode.NotAllowed)]
		protected virtual void SingleEvent(ChangeEventArgs e)
		{
			//skip all edits on object in the removing process
			if (e.DataObject.IsRemoving && e.ChangeType != ChangeType.Delete) return;

		    // ReSharper disable PossibleNullReferenceException
		    if (this.Session.Transaction != null)
				EventsCol.Add(e);
			else
				InvokeEvent(AfterChanges, new object[] { new BatchEventsArgs(new ChangeEventArgsCollection(new List<ChangeEventArgs> { e }), Session) }, false);
            // ReSharper restore PossibleNullReferenceException
		}

        /// <summary>
        /// Matches the exact type or any subclass of a listed type, so skipping a base class also
        /// skips every type derived from it.
        /// </summary>
        public static bool SkipType(Type type)
        {
            foreach (var skipType in SkipTypes)
            {
                if (type == skipType || type.IsSubclassOf(skipType))
                    return true;
            }
            return false;
        }

		#region Custom events for UI

		/// <summary>
		/// Gets a list of eventlisteners registered for a custom event
		/// </summary>
		/// <param name="eventName">The name of the event</param>
		/// <returns>A list of listeners</returns>
		public static List<EventListener> GetEventListeners(string eventName)
		{
			// An unknown name gets an empty list stored for it, so every caller receives the live
			// list that Register and Unregister modify.
			lock (registeredEventListeners)
			{
				if (!registeredEventListeners.ContainsKey(eventName))
					registeredEventListeners.Add(eventName, new List<EventListener>());
				return registeredEventListeners[eventName];
			}
		}

		/// <summary>
		/// Registers an EventListener for a custom event
		/// </summary>
		/// <param name="eventName">The name of the event</param>
		/// <param name="handler">The handler</param>
		/// <param name="invokeAfterCommit">If the event should be invoked after commit of outer most transaction</param>
		public static void RegisterEventListener(string eventName, Delegate handler, bool invokeAfterCommit)
		{
			// Monitor locks are reentrant, so the nested lock taken by GetEventListeners on the
			// same object does not deadlock.
			lock (registeredEventListeners)
			{
				var list = GetEventListeners(eventName);
				var listener = new EventListener(handler, invokeAfterCommit);
				// Equality is defined by EventListener.Equals, so the same delegate registered
				// once with and once without invokeAfterCommit counts as two listeners.
				if (!list.Contains(listener))
				{
					list.Add(listener);
					registeredEvents++;
				}
			}
		}

		/// <summary>
		/// Unregister a EventListener
		/// </summary>
		/// <param name="eventName">The name of the event</param>
		/// <param name="handler">The handler</param>
		/// <param name="invokeAfterCommit">If the event is invoked after commit of outer most transaction</param>
		public static void UnregisterEventListener(string eventName, Delegate handler, bool invokeAfterCommit)
		{
			lock (registeredEventListeners)
			{
				var list = GetEventListeners(eventName);
				var listener = new EventListener(handler, invokeAfterCommit);
				if (list.Contains(listener))
				{
					list.Remove(listener);
					registeredEvents--;
				}
			}
		}

		/// <summary>
		/// Raises a custom event
		/// </summary>
		public virtual void RaiseEvent(string eventName, params object[] parameters)
		{
			// Listeners without the after-commit flag are called directly with DynamicInvoke,
			// bypassing InvokeEvent, so there is no Control marshaling and exceptions reach the
			// caller.
			foreach (EventListener listener in GetEventListeners(eventName))
			{
				if (listener.InvokeAfterCommit)
				    FireEventAfterCommit(listener.Handler, parameters);
				else
                    listener.Handler.DynamicInvoke(parameters);
			}
		}

        /// <summary>
		/// Raises an event after commit of outer most transaction
		/// </summary>
		/// <remarks>
		/// If no transaction is in process the event will be fired right away, otherwise it will wait for commit.
		/// </remarks>
		/// <param name="handler">The target handler to be invoked</param>
		/// <param name="parameters">The parameters for the invokation</param>
		public virtual void FireEventAfterCommit(Delegate handler, params object[] parameters)
		{
		    // Inside a transaction the handler is queued until FlushEvents runs after the
		    // outermost commit; without one it runs at once on the calling thread.
		    var session = Session;
			if (session.Transaction != null)
				EventsAfterCommit.Add(new EventInstance(handler, parameters));
			else
				handler.DynamicInvoke(parameters);
		}

		/// <summary>
		/// Pairs a delegate with its arguments so it can be invoked later from FlushEvents.
		/// </summary>
		private class EventInstance
		{
			private readonly Delegate handler;
			private readonly object[] parameters;
			public EventInstance(Delegate handler, object[] parameters)
			{
				this.parameters = parameters;
				this.handler = handler;
			}
			public Delegate Handler { get { return handler; } }
			public object[] Parameters { get { return parameters; } }
		}

		/// <summary>
		/// Value-like entry in the custom-event registry, compared by handler delegate and timing
		/// flag so Register and Unregister can find an equal instance.
		/// </summary>
		public class EventListener
		{
			private readonly Delegate handler;
			private readonly bool invokeAfterCommit;

			public EventListener(Delegate handler, bool invokeAfterCommit)
			{
				this.handler = handler;
				this.invokeAfterCommit = invokeAfterCommit;
			}

			public bool InvokeAfterCommit
			{
				get { return invokeAfterCommit; }
			}

			public Delegate Handler
			{
				get { return handler; }
			}

			public override bool Equals(object obj)
			{
				if (obj.GetType() != this.GetType()) return false;
				// Delegate equality compares target and method, so a freshly built delegate for
				// the same method on the same object matches a registered one.
				return (((EventListener)obj).invokeAfterCommit == this.invokeAfterCommit && ((EventListener)obj).handler == this.handler);
			}

			public override int GetHashCode()
			{
				// Negating the hash for after-commit listeners keeps it consistent with Equals,
				// which also distinguishes the flag.
				return this.handler.GetHashCode() * (this.invokeAfterCommit ? -1 : 1);
			}
		}
		#endregion
		#endregion

		#region IChangeEvent Members

		[Transactional(TransactionMode.NotAllowed)]
		public void CreatedEvent(DataObject obj)
		{
			// Manual notifications are plain ChangeEventArgs and skip both the IsInstanceEnabled
			// and SkipType checks used by the automatic callbacks, though SingleEvent still
			// applies its removing-object filter.
			SingleEvent(new ChangeEventArgs(ChangeType.Create, obj));
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void ChangedEvent(DataObject obj)
		{
			SingleEvent(new ChangeEventArgs(ChangeType.Change, obj));
		}

		[Transactional(TransactionMode.NotAllowed)]
		public void DeletedEvent(DataObject obj)
		{
			SingleEvent(new ChangeEventArgs(ChangeType.Delete, obj));
		}

		#endregion
		
		#region IEventFunctions Members

		public static bool IsEnabled
		{
			get
			{
                // Only the four change events count; subscribers to Error or registered custom
                // listeners do not enable automatic change tracking.
                return BeforeCreated != null ||
                    BeforeChanged != null ||
                    BeforeDeleted != null ||
                    AfterChanges != null;
			}
		}

		[Transactional(TransactionMode.NotAllowed)]
		public bool IsInstanceEnabled
		{
			get
			{
			    // Requires both at least one static subscriber and this instance not being
			    // disabled.
			    return IsEnabled && !disabled;
			}
		}
		#endregion

	}
}
