/*
 * Defines a persisted phone number that has a name and a number, each limited to 50 characters. It
 * is created only through OnCreate, which checks its arguments and takes its owner from the target
 * collection. It then fills both fields and adds itself to that collection, so creation and
 * attachment happen in one step.
 */
using System;
using DataObjects.NET;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities
{
	[DataObjects.NET.Attributes.DataObjectClass]
    [Faktus(typeof(Entities.Strings), "PhoneNumber")]
    public abstract class PhoneNumber : OwnedEntity
	{
        [DataObjects.NET.Attributes.LengthAttribute(50)]
        [DataObjects.NET.Attributes.Field]
        [DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.PhoneNumber_Name, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
        [Faktus(typeof(Entities.Strings), "PhoneNumber_Name")]
        public abstract string Name 
        { 
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.PhoneNumber_Name)]
            get; 
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.PhoneNumber_Name)]
            set; 
        }
        
        [DataObjects.NET.Attributes.LengthAttribute(50)]
		[DataObjects.NET.Attributes.Field]
		[DataObjects.NET.Attributes.PropertyAccessor(ContractConstants.PhoneNumber_Number, DataObjects.NET.Attributes.AccessLevel.NoDirectWrite)]
        [Faktus(typeof(Entities.Strings), "PhoneNumber_Number")]
        public abstract string Number 
        {
            [DataObjects.NET.Attributes.FieldAccessor(ContractConstants.PhoneNumber_Number)]
			get; 
			[DataObjects.NET.Attributes.FieldAccessor(ContractConstants.PhoneNumber_Number)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(DataObjectCollection<PhoneNumber> collection, string name, string number)
		{
			// All three arguments are checked before anything is assigned, so a null argument
			// leaves the new object without an owner, name or number.
			if (collection == null) throw new ArgumentNullException("collection");
			if (name == null) throw new ArgumentNullException("name");
			if (number == null) throw new ArgumentNullException("number");

			// The owner passed to the base initialiser is the collection's owner, so the number
			// always belongs to the same owner as the collection it joins at the end.
			OnCreate(collection.Owner);
			Name = name;
			Number = number;
			// The number is added only after Name and Number are set, so it never sits in the
			// collection with empty fields.
			collection.Add(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// A null Name or Number concatenates as empty text, so a number without a name renders
			// as ": 555" instead of throwing.
			return Name + ": " + Number;
		}
	}
}
