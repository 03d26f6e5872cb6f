/*
 * An entity that must belong to an EntityBase owner. It takes its security parent from that owner
 * and counts how many other objects reference it. Each counted reference or dereference changes
 * Referers. OnPropertyChanged then keeps AllowDeletion consistent: it is cleared while references
 * exist and set five hours ahead once the count reaches zero. Subclasses can exclude specific
 * references from counting through IgnoreReferer.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Services;
using Alrato.Data.Entities;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Alrato.Common.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    public abstract class OwnedEntity : EntityBase
    {
        public abstract EntityBase Owner { get; }

        public override DataObject SecurityParent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                DataObject parent;
                // Security checks are off while Owner is read, so resolving the parent is not
                // itself blocked. Without an owner the base security parent is used.
                using (CreateSecurityDisabler())
                    parent = Owner ?? base.SecurityParent;

                return parent;
            }
        }

        public abstract int Referers { get; set; }

        [Nullable]
        protected abstract DateTime AllowDeletion { get; set; }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCreate()
        {
            // Creation without an owner is rejected; subclasses must use the OnCreate overload
            // that takes one.
            throw new UseOfInvalidConstructorException(Type.SourceType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(IDataObject owner)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            // Owner has no public setter, so a plain SetProperty would fail EntityBase's read-only
            // check.
            SetProtectedProperty("Owner", owner);
            // A new object has no referers yet, so it gets a deletion time straight away.
            AllowDeletion = this.GetDeletionDelay();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReference(DataObject referer, string propertyName, Culture culture)
        {
            if (!IgnoreReferer(propertyName, referer))
                Referers++;

            base.OnReference(referer, propertyName, culture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDereference(DataObject referer, string propertyName, Culture culture)
        {
            // IgnoreReferer is applied the same way on both sides, so the count stays balanced for
            // ignored references.
            if (!IgnoreReferer(propertyName, referer))
                --Referers;

            base.OnDereference(referer, propertyName, culture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPropertyChanged(string name, Culture culture, object value)
        {
            // For example, Referers dropping from 1 to 0 sets AllowDeletion to now plus five
            // hours, and rising from 0 to 1 clears it to null.
            if (name == "Referers")
            {
                if (Referers == 0)
                    AllowDeletion = GetDeletionDelay();
                else
                    SetProperty("AllowDeletion", null);
            }

            base.OnPropertyChanged(name, culture, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DateTime GetDeletionDelay()
        {
            // The deadline is based on local time, not UTC.
            return DateTime.Now.AddHours( 5.0 );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool IgnoreReferer(string propertyName, DataObject referer)
        {
            return false;
        }
    }
}
