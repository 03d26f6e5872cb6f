using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Serialization;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using Alrato.Data.Permissions;

namespace Alrato.Data.Services
{
	/// <summary>
	/// Security service that can be applied to data services derived from <see cref="TypeBasedSecurityService"/>.
	/// </summary>
	public abstract class TypeBasedSecurityService : DataService, IDataObjectEventWatcher
	{
		#region IDataObjectEventWatcher Members

		/// <summary>
		/// Method called before <see cref="DataObject"/> instance was created. Calling this method
		/// does not guarantee creation - any threre routine or later system error can abort creation
		/// process. Also note that calling <see cref="DataObject.Remove()"/> from inside of the creation/connect process
		/// does not gaurantee removal - it can be reanimated if created again.
		/// </summary>
		/// <param name="dataObject">Data object that is about to be 
		/// created (instantiated).</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectCreated(DataObject dataObject)
		{
			// Only objects that implement ITypeBasedSecurity are checked, so every other
			// DataObject is created with no per-type demand. The creation demand is made against
			// the object's own SourceType. A subclass therefore needs its own create permission,
			// and a grant on its base type does not carry over.
			if (dataObject is ITypeBasedSecurity) {
				// When the session has security turned off, no permission is demanded at all.
				// Every hook in this class that checks permissions keeps this same two-step gate:
				// the interface test first, then the session flag.
				if (Session.IsSecurityEnabled) {
					// A failed Demand throws out of this handler. Because the handler runs inside
					// a required transaction, the throw makes the creation fail rather than just
					// leaving it unchecked.
					dataObject.Demand(
					GenericPermission.GetPermission(
					typeof(GenericCreatePermission<>), dataObject.Type.SourceType));
				}
			}
		}

		/// <summary>
		/// Method called when property of <see cref="DataObject"/> is changed.
		/// </summary>
		/// <param name="dataObject">The data object that is currently in process of property change.</param>
		/// <param name="name">The name of the property that is changed currently.</param>
		/// <param name="culture">The culture of a property that is changed.</param>
		/// <param name="value">The new value of the property.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectSetProperty(DataObject dataObject, string name,
		  Culture culture, object value)
		{
			// This is the same change check as in OnDataObjectPropertyContentChanging. A single
			// write can run both handlers, so the change permission may be demanded twice for one
			// assignment.
			if (dataObject is ITypeBasedSecurity) {
				if (Session.IsSecurityEnabled) {
					// The field is looked up by name in the type's field collection. A property
					// marked with IgnoreTypeBasedSecurityAttribute skips the check entirely, so
					// that it can be set even by a user who has no change permission on the type.
					if (dataObject.Type.Fields[name].GetAttribute(
						typeof (IgnoreTypeBasedSecurityAttribute)) == null)
						dataObject.Demand(
						GenericPermission.GetPermission(
						typeof(GenericChangePermission<>), dataObject.Type.SourceType));
				}
			}
		}

		/// <summary>
		/// Method called before <see cref="DataObject"/> property is changed.
		/// </summary>
		/// <param name="dataObject">The data object that is currently in process of property change.</param>
		/// <param name="name">The name of the property that's change is started.</param>
		/// <param name="culture">The culture of a property that is changed.</param>
		/// <param name="value">The new value of the property.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectPropertyContentChanging(DataObject dataObject,
		  string name, Culture culture, object value)
		{
			// Content changes are checked just like plain property sets. Without this check, a
			// collection-valued or structured property could be altered in place and get past the
			// change permission.
			if (dataObject is ITypeBasedSecurity) {
				if (Session.IsSecurityEnabled) {
					// Fields that carry IgnoreTypeBasedSecurityAttribute are exempt in this
					// handler too. Exemptions stay consistent because all three property hooks
					// read the same attribute.
					if (dataObject.Type.Fields[name].GetAttribute(
						typeof (IgnoreTypeBasedSecurityAttribute)) == null)
						dataObject.Demand(
						GenericPermission.GetPermission(
						typeof(GenericChangePermission<>), dataObject.Type.SourceType));
				}
			}
		}

		/// <summary>
		/// Method called before <see cref="DataObject"/> instance is removed. Calling this method
		/// does not guarantee removal - any threre routine or later system error can abort
		/// removal process. Also note that calling this method removal
		/// does not gaurantee removal - it can be reanimated if created again.
		/// </summary>
		/// <param name="dataObject">The data object that is about to be
		/// removed (removed from cache).</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectRemove(DataObject dataObject)
		{
			// Removal demands a delete permission for the object's SourceType. As with creation,
			// no check runs when the object is not ITypeBasedSecurity or when session security is
			// off.
			if (dataObject is ITypeBasedSecurity) {
				if (Session.IsSecurityEnabled) {
					dataObject.Demand(
					GenericPermission.GetPermission(
					typeof(GenericDeletePermission<>), dataObject.Type.SourceType));
				}
			}
		}


		/// <summary>
		/// Occurs when a <see cref="DataObject"/> instance's property is about to be read.
		/// </summary>
		/// <param name="dataObject">The <see cref="DataObject"/> whose property is about to be read.</param>
		/// <param name="name">The name of the property to be read.</param>
		/// <param name="culture">Culture of a property that is read.</param>
		/// <param name="value">Value of a property</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectGetProperty(DataObject dataObject, string name,
		  Culture culture, object value)
		{
			// Read checks run on every property get. Marking fields such as identifiers or display
			// names with IgnoreTypeBasedSecurityAttribute lets them be read without read
			// permission on the type.
			if (dataObject is ITypeBasedSecurity) {
				if (Session.IsSecurityEnabled) {
					// If the name passed in is not a field of the object's type, this lookup is
					// where the failure shows up. No permission is demanded before that point.
					if (dataObject.Type.Fields[name].GetAttribute(
						typeof (IgnoreTypeBasedSecurityAttribute)) == null)
						dataObject.Demand(
							GenericPermission.GetPermission(
							typeof(GenericReadPermission<>), dataObject.Type.SourceType));
				}
			}

		}

		/// <summary>
		/// Method called after <see cref="DataObject"/> instance was changed.
		/// </summary>
		/// <param name="dataObject">Data object that is just change the property.</param>
		/// <param name="name">The name of the property that is just changed.</param>
		/// <param name="culture">The culture of a property that is changed.</param>
		/// <param name="value">The new value of the property.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectPropertyChanged(DataObject dataObject, string name,
		  Culture culture, object value)
		{
		}

		/// <summary>
		/// Method called after <see cref="DataObject"/> instance was changed.
		/// The value can be a reference to internal object, so should not be modified.
		/// </summary>
		/// <param name="dataObject">Data object that is just change the property.</param>
		/// <param name="name">The name of the property that is just changed.</param>
		/// <param name="culture">The culture of a property that is changed.</param>
		/// <param name="value">The new value of the property.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectPropertyContentChanged(DataObject dataObject, string name,
		  Culture culture, object value)
		{
		}



		/// <summary>
		/// Method called before <see cref="DataObject"/> instance reload or refresh. 
		/// </summary>
		/// <param name="dataObject">Data object that is to be reloaded.</param>
		/// <param name="skipReload">Reload operation can be skipped. Set to true
		/// to skip reload procedure.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectBeforeReload(DataObject dataObject, ref bool skipReload)
		{
		}

		/// <summary>
		/// Method called when <see cref="DataObject"/> instance is deserialized.
		/// </summary>
		/// <param name="dataObject">Data object that is being deserialized.</param>
		/// <param name="serializer">Serializer by which deserialization is ocured.</param>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context of serialization.</param>
		/// <param name="deserializationResult">Specific deserialization result object. 
		/// If provided, deserialization of <see cref="DataObject"/> will use that object
		/// and maintain identity of an object in graph, but
		/// it is unknown if deserialization will proceed fully.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectDeserializeIdentity(DataObject dataObject,
		  ref DataObject deserializationResult, Serializer serializer,
		  SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Method called when <see cref="DataObject"/> instance is deserialized.
		/// Value <see cref="DeserializedEvents.OnDataObjectDeserialized"/> of
		/// <see cref="EventProcessor"/> of <see cref="Serializer"/>
		/// has to be set for this event to fire.
		/// </summary>
		/// <param name="dataObject">Data object that is being deserialized.</param>
		/// <param name="serializer">Serializer by which deserialization is ocured.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectDeserialized(DataObject dataObject, Serializer serializer)
		{
		}

		/// <summary>
		/// Method called when <see cref="DataObject"/> instance is deserializing.
		/// </summary>
		/// <param name="dataObject">Data object that is being deserialized.</param>
		/// <param name="serializer">Serializer by which deserialization is ocured.</param>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context of serialization.</param>
		/// <param name="fields">A set of serialized fields.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectDeserializing(DataObject dataObject, 
			Serializer serializer, SerializationInfo info, StreamingContext context, 
			Hashtable fields)
		{
		}

		/// <summary>
		/// Method called when all <see cref="DataObject"/> graph is deserialized.
		/// Value <see cref="DeserializedEvents.OnDataObjectGraphDeserialized"/> of
		/// <see cref="EventProcessor"/> of <see cref="Serializer"/>
		/// has to be set for this event to fire.
		/// </summary>
		/// <param name="dataObject">Data object that is being deserialized.</param>
		/// <param name="serializer">Serializer by which deserialization is ocured.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectGraphDeserialized(DataObject dataObject, Serializer serializer)
		{
		}

		/// <summary>
		/// Method called when <see cref="DataObject"/> instance is loaded from <see cref="Domain"/>. 
		/// Also called when object is refreshed or reloaded.
		/// </summary>
		/// <param name="dataObject">Data object that is just loaded from DataObject.NET <see cref="Domain"/>.</param>
		/// <param name="reload">True if object is already in memory and load is called by <see cref="DataObject.Refresh()"/>
		/// or <see cref="DataObject.Reload()"/> methods.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectLoad(DataObject dataObject, bool reload)
		{
		}

		/// <summary>
		/// Method called When <see cref="DataObject"/> instance is persisted to 
		/// the domain or persistent store.
		/// </summary>
		/// <param name="dataObject">Dataobject that is persisted.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectPersisted(DataObject dataObject)
		{
		}

		/// <summary>
		/// Method called when deserialization error of protected property of <see cref="DataObject"/> instance
		/// is occurred unknown reason. Graph deserialization in default
		/// <see cref="DeserializedEvents"/> does not raise error but calls handler <see cref="DataObject.OnDeserializationError"/>.
		/// This method circumvents underline behaviour and allows to handle still unknown error. 
		/// </summary>
		/// <param name="dataObject">Data object that contains serialized property.</param>
		/// <param name="serializer">Serializer by which deserialization is ocured.</param>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context of serialization.</param>
		/// <param name="propertyName">The name of property which raised exception.</param>
		/// <param name="culture">Culture of a property if ant.</param>
		/// <param name="exception">Exception being raised.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectPropertyDeserializationError(DataObject dataObject, 
			Serializer serializer, SerializationInfo info, StreamingContext context, string propertyName,
			Culture culture, Exception exception)
		{
		}

		/// <summary>
		/// Method called when <see cref="DataObject"/> instance is serialized.
		/// </summary>
		/// <param name="dataObject">Data object that is being serialized.</param>
		/// <param name="serializer">Serializer by which serialization is ocured.</param>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization streaming context.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectSerializeIdentity(DataObject dataObject,
		  Serializer serializer, SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Method called when <see cref="DataObject"/> instance is serializing.
		/// </summary>
		/// <param name="dataObject">Data object that is being serialized.</param>
		/// <param name="serializer">Serializer by which serialization is ocured.</param>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization streaming context.</param>
		/// <param name="fields">A set of fields that will be serialized.</param>
		[TransactionalAttribute(TransactionMode.Required)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnDataObjectSerializing(DataObject dataObject, 
			Serializer serializer, SerializationInfo info, StreamingContext context, 
			Hashtable fields)
		{
		}

		/// <summary>
		/// Attribute that signifies that no type based security should be applied to its property.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property)]
		[Serializable]
		sealed public class IgnoreTypeBasedSecurityAttribute : Attribute
		{
		}

		#endregion
	}
}
