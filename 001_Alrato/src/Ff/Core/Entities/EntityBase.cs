/*
 * Base for the persistent entities in this namespace, stored in a shared ancestor table. It keeps
 * contained sub-objects paired with OwnedEntity.Owner and exposes session services through
 * non-persistent, non-transactional accessors. It also guards properties that have no public
 * setter. Such properties can only be changed through SetProtectedProperty, which raises a counter
 * that OnSetProperty checks before allowing the write. Translatable string properties fall back to
 * the domain's default culture.
 */
using System;
using System.Linq;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Data.Entities;
using System.Reflection;
using Alrato.Data.Globalization;
using System.Runtime.CompilerServices;
using Alrato.Common.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    [ShareAncestorTable]
    public abstract class EntityBase : DataObject
    {
        /// <summary>
        /// This is a counter rather than a flag, so nested protected sets stay allowed until the
        /// outermost SetProtectedProperty call has returned.
        /// </summary>
        private int allowSetReadOnlyFields = 0;

        /// <summary>
        /// Paired with OwnedEntity.Owner, so this collection and each sub-object's Owner describe
        /// the same relation.
        /// </summary>
        [Contained]
        [PairTo(typeof(OwnedEntity), "Owner")]
        public abstract DataObjectCollection<OwnedEntity> SubObjects { get; }

        [Transactional(TransactionMode.Ignored)]
        [NotPersistent]
        protected CreationService Create
        {
            // Each access asks the session for the service anew, and nothing is cached on the
            // entity.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<CreationService>(); }
        }

        [Transactional(TransactionMode.Ignored)]
        [NotPersistent]
        protected LookupService Lookup 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<LookupService>(); }
        }

        [NotPersistent]
        [Transactional(TransactionMode.Ignored)]
        protected OnlineService OnlineService 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<OnlineService>(); }
        }

        [Transactional(TransactionMode.Ignored)]
        [NotPersistent]
        protected VatService VatService
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<VatService>(); }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string GetTranslatableProperty(string name)
        {
            // A value in the current culture wins; only when it is null is the default culture's
            // value read. The cast throws if the stored value is not a string.
            return (string)(GetProperty(name) ?? GetProperty(name, GetDefaultCulture()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Culture GetDefaultCulture()
        {
            return Session.Domain.Cultures.DefaultCulture;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        protected void SetProtectedProperty(string name, object value)
        {
            // The decrement sits in finally, so a failing SetProperty cannot leave the counter
            // raised and disable the guard for later public sets.
            ++allowSetReadOnlyFields;
            try
            {
                SetProperty(name, value);
            }
            finally
            {
                --allowSetReadOnlyFields;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.Ignored)]
        protected void SetProtectedProperty(string name, Culture culture, object value)
        {
            ++allowSetReadOnlyFields;
            try
            {
                SetProperty(name, culture, value);
            }
            finally
            {
                --allowSetReadOnlyFields;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSetProperty(string name, Culture culture, object value)
        {
            base.OnSetProperty(name, culture, value);

            // Reflection runs on the entity's source type. A name with no matching CLR property
            // gives null and skips the check.
            PropertyInfo prop = Type.SourceType.GetProperty(name);
            //Wurde die Eigenschaft als abstrachte Eigenschaft angelegt, wird angenommen, das 
            //Set/Get zuzulassen sind und man muss daher hier in der OnSet-Routine nichts prüfen.
            if (!IsCreating
                && !IsRemoving
                && allowSetReadOnlyFields <= 0
                && prop != null
                && !prop.CanWrite)
            {
                // One case passes without protection: setting the property to null while its
                // current target object is being removed, so a removal can clear references to
                // itself.
                DataObject dataObject = GetProperty(name, culture) as DataObject;
                if (dataObject == null || !dataObject.IsRemoving || value != null)
                    throw new InvalidOperationException(
                        name + " cannot be changed using public method SetProperty. Use SetProtectedProperty instead.");
            }
        }
    }
}
