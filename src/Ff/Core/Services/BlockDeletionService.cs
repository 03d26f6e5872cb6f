/*
 * Blocks removal of an object while a field marked with BlockDeletionAttribute still refers to it.
 * The class watches persistent-object events, and all its handlers are virtual. Only the
 * property-set handler has a body, so subclasses override just the events they need. That handler
 * acts only when a marked field on an owner that is not itself being removed is set to null. If
 * the object the field currently refers to is being removed, it throws ObjectIsInUseException
 * instead of letting the reference be cleared.
 */
using System;
using DataObjects.NET;
using System.Reflection;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using DataObjects.NET.Attributes;

namespace Alrato.Ff.Core.Services {
	public abstract class BlockDeletionService : DataService, IDataObjectEventWatcher {
		#region IDataObjectEventWatcher Members

		/// <summary>
		/// Every handler carries TransactionMode.Disabled, so none is wrapped in an automatic
		/// transaction of its own.
		/// </summary>
		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectCreated(DataObject dataObject) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectPersisted(DataObject dataObject) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectRemove(DataObject dataObject) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectBeforeReload(DataObject dataObject, ref bool skipReload) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectLoad(DataObject dataObject, bool reload) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectSerializeIdentity(DataObject dataObject, DataObjects.NET.Serialization.Serializer serializer, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectDeserializeIdentity(DataObject dataObject, ref DataObject deserializationResult, DataObjects.NET.Serialization.Serializer serializer, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectSerializing(DataObject dataObject, DataObjects.NET.Serialization.Serializer serializer, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, System.Collections.Hashtable fields) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectDeserializing(DataObject dataObject, DataObjects.NET.Serialization.Serializer serializer, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, System.Collections.Hashtable fields) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectPropertyDeserializationError(DataObject dataObject, DataObjects.NET.Serialization.Serializer serializer, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, string propertyName, DataObjects.NET.Culture culture, Exception exception) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectDeserialized(DataObject dataObject, DataObjects.NET.Serialization.Serializer serializer) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectGraphDeserialized(DataObject dataObject, DataObjects.NET.Serialization.Serializer serializer) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectGetProperty(DataObject dataObject, string name, DataObjects.NET.Culture culture, object value) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectSetProperty(DataObject dataObject, string name, DataObjects.NET.Culture culture, object value) {
			// Three checks gate the work: only null assignments count, only on fields whose
			// metadata has BlockDeletionAttribute, and only when the owner is not being removed,
			// since an owner being removed may drop its references. The null test comes first, so
			// ordinary assignments skip the metadata lookup.
			if ( value == null && dataObject.Type.Fields[name].GetAttribute(typeof(BlockDeletionAttribute)) != null && !dataObject.IsRemoving ) {
				// Security checks are off only for the read below and return when the disabler is
				// disposed, so the guard works even if the current user may not read this field.
				using ( this.CreateSecurityDisabler() ) {
					// Reads what the field holds at the time of the call; the as cast turns an
					// empty reference or a non-object value into null, and both pass without
					// error.
					DataObject propertyValue = dataObject.GetProperty(name) as DataObject;
					// Example: A's marked field refers to B, and B is being removed; setting that
					// field to null arrives here with B still held, B.IsRemoving is true, and the
					// exception carries B.
					if ( propertyValue != null && propertyValue.IsRemoving )
						throw new ObjectIsInUseException(propertyValue);
				}
			}
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectPropertyChanged(DataObject dataObject, string name, DataObjects.NET.Culture culture, object value) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectPropertyContentChanging(DataObject dataObject, string name, DataObjects.NET.Culture culture, object value) {
		}

		[ Transactional(TransactionMode.Disabled) ]
		public virtual void OnDataObjectPropertyContentChanged(DataObject dataObject, string name, DataObjects.NET.Culture culture, object value) {
		}

		#endregion
	}
}
