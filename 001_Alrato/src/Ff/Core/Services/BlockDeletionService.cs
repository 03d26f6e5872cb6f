/*
 * Blocks clearing a reference to an object that is part-way through being removed, using
 * DataObjects.NET's data-object event hooks. Every handler here is an empty virtual method that a
 * subclass may override, except OnDataObjectSetProperty. That handler acts only when null is being
 * assigned to a field carrying BlockDeletionAttribute. If the object the field still points at is
 * being removed, it throws ObjectIsInUseException, which stops that assignment.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Serialization;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Services
{
    public abstract class BlockDeletionService : DataService, IDataObjectEventWatcher
    {
        #region IDataObjectEventWatcher Members

        /// <summary>
        /// Like every handler in this class except OnDataObjectSetProperty, this one has an empty
        /// body. Each carries TransactionMode.Never, so overrides must not assume the attribute
        /// supplies a transaction.
        /// </summary>
        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectCreated(DataObject dataObject)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectPersisted(DataObject dataObject)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectRemove(DataObject dataObject)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectBeforeReload(DataObject dataObject, ref bool skipReload)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectLoad(DataObject dataObject, bool reload)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectSerializeIdentity(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectDeserializeIdentity(DataObject dataObject, ref DataObject deserializationResult, Serializer serializer, SerializationInfo info, StreamingContext context)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectSerializing(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, Hashtable fields)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectDeserializing(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, Hashtable fields)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectPropertyDeserializationError(DataObject dataObject, Serializer serializer, SerializationInfo info, StreamingContext context, string propertyName, Culture culture, Exception exception)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectDeserialized(DataObject dataObject, Serializer serializer)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectGraphDeserialized(DataObject dataObject, Serializer serializer)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectGetProperty(DataObject dataObject, string name, Culture culture, object value)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectSetProperty(DataObject dataObject, string name, Culture culture, object value)
        {
            // All three conditions must hold: the field is being cleared, the field is marked with
            // BlockDeletionAttribute, and the owning object is not itself being removed. Because
            // of the last condition, removing the owner still lets its own marked references be
            // cleared.
            if (value == null &&
                dataObject.Type.Fields[name].GetAttribute(typeof (BlockDeletionAttribute)) != null &&
                !dataObject.IsRemoving)
            {
                // Disables security checks so that reading the old value cannot be refused by
                // permissions; disabling ends when the using block exits.
                using (var sudo = CreateSecurityDisabler())
                {
                    // Reads the object the field still refers to, before the null is stored. The
                    // "as" cast turns a non-DataObject value into null, so such a value passes
                    // through.
                    var current = dataObject.GetProperty(name) as DataObject;
                    // Example: B is being removed, and A's marked field points at B. Setting that
                    // field to null reaches here and throws, so the clearing fails while A still
                    // uses B. A null current value, or one not being removed, lets the set go
                    // ahead.
                    if (current != null && current.IsRemoving)
                    {
                        throw new ObjectIsInUseException(current);
                    }
                }
            }
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectPropertyChanged(DataObject dataObject, string name, Culture culture, object value)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectPropertyContentChanging(DataObject dataObject, string name, Culture culture, object value)
        {
        }

        [Transactional(TransactionMode.Never)]
        public virtual void OnDataObjectPropertyContentChanged(DataObject dataObject, string name, Culture culture, object value)
        {
        }

        #endregion
    }
}
