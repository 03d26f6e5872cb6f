/*
 * Represents a named text value that belongs to an owner through a collection of custom fields.
 * Creation checks its arguments, takes its owner from the collection, stores the value and name,
 * and only then adds itself to that collection. When no name is stored, the name reads as the
 * value.
 */
namespace Alrato.Ff.Core.Entities {
	using System;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using Alrato.Ff.Core;
	using Alrato.Data;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Core.Entities;
	using Alrato.Data.Entities;
	
	/// <summary>Doc comment for <see cref="CustomField"/></summary>
	public abstract class CustomField : OwnedEntity {
		#region Type fields
		#endregion
		#region Fields
		#endregion



		#region Constructors
		// Generator:SpecialMembers
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjectCollection<CustomField> collection, string value, string name) {
			// Both checks run before any state is set, so bad arguments leave nothing half-built.
			if (collection == null) {
				throw new ArgumentNullException("collection");
			}
			if (value == null) {
				throw new ArgumentNullException("value");
			}
			// The owner comes from the collection rather than being passed separately, which keeps
			// it matching the collection the field joins.
			base.OnCreate(collection.Owner);
			// Written through SetProtectedProperty instead of the Value setter; name may be null,
			// which makes Name read as Value.
			SetProtectedProperty("Value", value);
			Name = name;
			// Added last, after the owner, value and name are set.
			collection.Add(this);
		}
		#endregion
		#region Events
		#endregion



		#region Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			return Value;
		}
		#endregion

		#region Object properties
		[Length(50)]
		// Auto=Value
		// Generator:IUseFieldGenerator
		public abstract string Value {
			get; set;
		}

		[Length(64)]
		[Nullable]
		// Auto=Name
		// Generator:IUseFieldGenerator
		public virtual string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// A null or empty stored name falls back to Value, e.g. stored "" with Value "Red"
				// reads as "Red".
				string result = (string)GetProperty("Name");
				if (!string.IsNullOrEmpty(result)) {
					return result;
				}
				// Add your custom code here
				return Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Compares with the effective Name, so assigning a text equal to the fallback
				// Value while no name is stored writes nothing.
				if (value != Name)
					SetProperty("Name", (object)value);
			}
		}
		#endregion		
	}

}
