/*
 * Owned unit entity identified by a required text code and an optional translatable name. OnCreate
 * sets the code once through SetProtectedProperty, because Code has no setter, and then adds the
 * unit to the owner's collection.
 */
using System;
using Alrato.Common;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// The 'code' in Unit is actually a text and not a number.
    /// The name (if present) is the unit's description; when it is empty the code is used instead.
    /// </summary>
    public abstract class Unit : OwnedEntity
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(DataObjectCollection<Unit> collection, string code, string name)
        {
            if(collection == null)
                throw new ArgumentNullException("collection");
            // An empty code is rejected as well, with the same ArgumentNullException used for
            // null.
            if(string.IsNullOrEmpty(code))
                throw new ArgumentNullException("code");

            base.OnCreate(((DataObjectCollection) collection).Owner);
            SetProtectedProperty("Code", code);
            // Code must already be set at this point, because the Name setter reads the Name
            // getter, which falls back to Code.
            Name = name;
            collection.Add(this);
        }

        [Length(50)]
        public abstract string Code { get;}

        [Translatable, Length(64), Nullable]
        public virtual string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string name = (string)GetProperty("Name");
                return string.IsNullOrEmpty(name) ? Code : name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Compares against the effective name. For example, with Code kg and no stored
                // name, setting Name to kg writes nothing and the stored value stays null, while
                // setting it to kilogram stores kilogram.
                if(value != Name)
                    SetProperty("Name", value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Code;
        }
    }
}
