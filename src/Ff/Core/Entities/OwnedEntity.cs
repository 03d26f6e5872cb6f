namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Runtime.CompilerServices;
	using DataObjects.NET.Attributes;
	using DataObjects.NET;
	using Alrato.Common.Exceptions;


	using Alrato.Ff.Core.Services;

	/// <summary>
	/// Represents an entity that belongs
	/// to another entity.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Entities of this type are never implicitly shared.
	/// </para>
	/// </remarks>
	public abstract class OwnedEntity : EntityBase
	{
		/// <summary>
		/// Gets the entity that owns this entity.
		/// </summary>
		/// <value>An <see cref="EntityBase"/>.</value>
		public abstract EntityBase Owner { get; }

		/// <summary>
		/// Gets or sets the number of references
		/// to this entity.
		/// </summary>
		/// <value>An <see cref="Int32"/>.</value>
		public abstract int Referers { get; set;  }

		/// <summary>
		/// Gets or sets the earliest date on which
		/// the entity can be deleted safely.
		/// </summary>
		/// <value>A <see cref="DateTime"/>.</value>
		[Nullable]
		protected abstract DateTime AllowDeletion { get; set; }



		/// <summary>
		/// Gets the parent whose security settings
		/// are used if dynamic security is activated.
		/// </summary>
		/// <value>A <see cref="DataObject"/>.</value>
		public override DataObject SecurityParent {
			// The security disabler is needed because reading Owner could itself be subject to
			// permission checks.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				IDisposable sd = this.CreateSecurityDisabler();
				try {
					// Without an owner, security falls back to the default parent rather than
					// returning null.
					return this.Owner ?? base.SecurityParent;
				}
				finally {
					// CreateSecurityDisabler may return null, hence the guard before Dispose.
					if (sd != null)
						sd.Dispose();
				}
			}
		}



		#region Validation

		#region Constructors

		/// <summary>
		/// Constructor for new instances.
		/// </summary>
		/// <exception cref="InvalidOperationException">Always.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCreate()
		{
			// The parameterless constructor is blocked so every owned entity is created with an
			// owner.
			throw new UseOfInvalidConstructorException(this.Type.SourceType);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(IDataObject owner)
		{
			// The null check runs before any property is written, so a failed call leaves Owner
			// unset.
			if (owner == null)
				throw new ArgumentNullException("owner");
			// Owner has no public setter, so it must go through SetProtectedProperty, not
			// SetProperty.
			this.SetProtectedProperty("Owner", owner);
			// A new owned entity has no referers yet, so it starts with a deletion date 5 hours
			// ahead.
			this.AllowDeletion = this.GetDeletionDelay();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected OwnedEntity() { }

		#endregion

		#region Lifecycle methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnReference(DataObject referer, string propertyName, Culture culture)
		{
			// Referers is raised for every reference IgnoreReferer does not exclude; OnDereference
			// must exclude exactly the same ones or the count drifts.
			if (!IgnoreReferer(propertyName, referer))
				Referers++;
			base.OnReference(referer, propertyName, culture);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDereference(DataObject referer, string propertyName, Culture culture)
		{
			// Mirrors OnReference; any referer counted on reference must also be discounted here.
			if (!IgnoreReferer(propertyName, referer))
				Referers--;
			base.OnDereference(referer, propertyName, culture);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPropertyChanged(string name, Culture culture, object value)
		{
			// When the count reaches 0 the deletion date is set again (now + 5 hours); any other
			// count clears it, so a referenced entity has no deletion date.
			if (name == "Referers")
				if (this.Referers == 0)
					this.AllowDeletion = this.GetDeletionDelay();
				else
					this.SetProperty("AllowDeletion", null);
			base.OnPropertyChanged(name, culture, value);
		}

		#endregion

		#endregion

		/// <summary>
		/// Gets the deletion delay.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual DateTime GetDeletionDelay()
		{
			// Uses local time; for example, created at 10:00 it may be deleted from 15:00.
			DateTime now = DateTime.Now;
			return now.AddHours(5);
		}


		/// <summary>
		/// Default counts every referer; override to exclude properties that should not keep the
		/// entity alive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual bool IgnoreReferer(string propertyName, DataObject referer)
		{
			return false;
		}
	}
}
