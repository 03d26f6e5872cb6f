/*
 * Base for named persistent containers whose creation, property writes and removal each demand the
 * administration permission. The name must be passed to OnCreate(string), which assigns it,
 * demands the permission and only then runs base creation; the parameterless OnCreate throws.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;

namespace Alrato.Data.Entities
{
	/// <summary>
	/// Securityaware container classes should be derived from this.
	/// </summary>
	[NotVersionized]
	public abstract class SecurityContainer : DataObject
	{
        [Length(50)]
        [Validator(typeof(DataObjects.NET.Helpers.DisallowLongerThan), 50)]
		[Indexed]
		public abstract string Name{get; set;}

		protected virtual void OnCreate(string name)
		{
			this.Name = name;

			Demand(DataObjects.NET.Security.Permissions.AdministrationPermission.Value);

			base.OnCreate();
		}

		protected override void OnSetProperty(string name, Culture culture, object value)
		{
			// Writes made while the object is being removed are not checked here; removal itself
			// is gated in OnRemove.
			if ( ! IsRemoving )
			{
				Demand(DataObjects.NET.Security.Permissions.AdministrationPermission.Value);
			}
			base.OnSetProperty (name, culture, value);
		}

		protected override void OnRemove()
		{
			Demand(DataObjects.NET.Security.Permissions.AdministrationPermission.Value);

			base.OnRemove ();
		}

		protected override void OnCreate()
		{
			throw new System.ArgumentException("Name is missing");
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
