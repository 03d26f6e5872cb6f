/*
 * Stores a named value and adds itself to an owner's collection; its name falls back to the value
 * when no name is stored.
 */
using System;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Ff.Services;
using Alrato.Ff.Core.Services;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	public abstract class CustomField : OwnedEntity
	{
		[Length(50)]
		public abstract string Value { get; set; }

		[Length(64)]
		[Nullable]
		public virtual string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				string name = (string)GetProperty("Name");
				if (!string.IsNullOrEmpty(name))
					return name;
				return Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The comparison uses the resolved name. With Value "Red" and no stored name,
				// assigning Name = "Red" writes nothing.
				if (value != Name)
					this.SetProperty("Name", value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjectCollection<CustomField> collection, string value, string name)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			if (value == null)
				throw new ArgumentNullException("value");

			// Value is set before Name, so the setter's comparison already sees the value
			// fallback.
			OnCreate(collection.Owner);
			SetProtectedProperty("Value", value);
			Name = name;
			collection.Add(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Value;
		}
	}
}
