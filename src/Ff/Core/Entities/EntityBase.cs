namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.Security;
	using Alrato.Data.Entities;

	using System.Linq;


	using Alrato.Common;
	using Alrato.Common.Exceptions;
	using Alrato.Data.Services;
	using Alrato.Ff.Core.Services;
	


	/// <summary>
	/// Provides core entity functionality.
	/// </summary>
	[ShareAncestorTable]
	public abstract class EntityBase : DataObject
	{
		/// <summary>
		/// Nesting counter rather than a flag, so nested SetProtectedProperty calls do not
		/// re-enable the read-only check early; OnSetProperty treats any value above zero as
		/// permission.
		/// </summary>
		private int allowSetReadOnlyFields = 0;


		#region Structural definitions

		/// <summary>
		/// Gets the collection of entities owned
		/// by this entity.
		/// </summary>
		/// <value>A <see cref="DataObjectCollection{T}"/>.</value>
		/// <remarks><para>Override in derived classes.</para></remarks>
		[Contained]
		[PairTo(typeof(OwnedEntity), "Owner")]
		public abstract DataObjectCollection<OwnedEntity> SubObjects { get; }

		


		/// <summary>
		/// Gets the creation service.
		/// </summary>
		[NotPersistent, Transactional(TransactionMode.No)]
		protected CreationService Create {
			// Resolved from the session on every access and never cached, so the entity always
			// uses the service of the session it currently belongs to.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.Session.GetService<CreationService>(); }
		}

		/// <summary>
		/// Gets the lookup service.
		/// </summary>
		[NotPersistent, Transactional(TransactionMode.No)]
		protected LookupService Lookup {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.Session.GetService<LookupService>(); }
		}

		/// <summary>
		/// Gets the online service.
		/// </summary>
		[NotPersistent, Transactional(TransactionMode.No)]
		protected OnlineService OnlineService {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.Session.GetService<OnlineService>(); }
		}

		/// <summary>
		/// Gets the VAT service.
		/// </summary>
		[NotPersistent, Transactional(TransactionMode.No)]
		protected VatService VatService {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.Session.GetService<VatService>(); }
		}




		#endregion



		#region Property operations
		

		/// <summary>
		/// Gets the translated value of a specified
		/// entity property.
		/// </summary>
		/// <param name="name">Name of the translatable property.</param>
		/// <returns>The property value, in the user culture,
		/// or the value for the default culture of
		/// there is no user culture version.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetTranslatableProperty(string name)
		{
			// The single-argument overload reads the value for the session culture; only a null
			// result falls back to the default culture, so an empty string is returned as is.
			object result = this.GetProperty(name);
			if (result == null)
				result = this.GetProperty(name, this.GetDefaultCulture());
			// Throws InvalidCastException if the named property does not hold a string.
			return (string) result;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Culture GetDefaultCulture()
		{
			return Session.Domain.Cultures.DefaultCulture;
		}



		/// <summary>
		/// Sets the value of a protected field.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <param name="value">New property value.</param>
		/// <seealso cref="SetProtectedProperty(string,Culture,object)"/>
		/// <remarks>
		/// <para>
		/// Temporarily disables the read-only check of <see cref="Alrato.Ff.Core.Entities.EntityBase.OnSetProperty(string,Culture,object)"/>
		/// </para>
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DataObjects.NET.Attributes.Transactional(TransactionMode.No)]
		protected void SetProtectedProperty(string name, object value)
		{
			// Increment before the try and decrement in finally, so the counter returns to its
			// previous value even when SetProperty throws.
			this.allowSetReadOnlyFields++;
			try {
				this.SetProperty(name, value);
			}
			finally {
				this.allowSetReadOnlyFields--;
			}
		}


		
		/// <summary>
		/// Sets the value of a protected field.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <param name="culture">Culture.</param>
		/// <param name="value">New property value.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DataObjects.NET.Attributes.Transactional(TransactionMode.No)]
		protected void SetProtectedProperty(string name, Culture culture, object value)
		{
			// Same counter discipline as the culture-less overload.
			this.allowSetReadOnlyFields++;
			try {
				this.SetProperty(name, culture, value);
			}
			finally {
				this.allowSetReadOnlyFields--;
			}
		}

		
		/// <summary>
		/// Delegate for <see cref="DataObject.SetProperty(string,object)"/> events.
		/// </summary>
		/// <param name="name">Name of the changed property.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="value">New property value (including derefencing on <see langword="null"/>).</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// The base handler runs first, so its own checks apply before the read-only rule.
			base.OnSetProperty(name, culture, value);
			// Only properties declared on the source type count; a name not found there (pi null)
			// is never blocked.
			PropertyInfo pi = this.Type.SourceType.GetProperty(name);
			// A property without a public setter may only be written while creating, while
			// removing, or inside SetProtectedProperty.
			if (!this.IsCreating && !IsRemoving && allowSetReadOnlyFields <= 0 && pi != null && !pi.CanWrite) {
				DataObject owned = GetProperty(name, culture) as DataObject;
				// Clearing a getter-only reference is tolerated only when the referenced object is
				// itself being removed and the new value is null.
				if (owned != null && owned.IsRemoving && value == null)
					// Removing an owned entity => it will be detached, which properly zeros this property.
					return;
				throw new InvalidOperationException(name + " cannot be changed using public method SetProperty. Use SetProtectedProperty instead.");
			}
		}



		#endregion

		#region Constructor

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected EntityBase() { }

		#endregion

	}
}
