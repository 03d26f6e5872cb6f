/*
 * Persistent VAT zone that belongs to a country, carries a GUID, a custom flag and a translatable
 * name, and contains VAT code references paired back to it through their Zone. It can only be
 * created through the OnCreate overload that takes these values. Finding the code for a group and
 * date is delegated to VatService, and the zone's security parent is its country.
 */
using System;
using Alrato.Common;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Common.Exceptions;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    public abstract class VatZone : EntityBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnCreate()
        {
            // The parameterless creation path throws, so a zone cannot be made without a country,
            // name and GUID.
            throw new UseOfInvalidConstructorException(Type.SourceType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(Country country, string name, Guid guid, bool isCustom)
        {
            if(country == null)
                throw new ArgumentNullException("country");
            // Only null is rejected; an empty name passes.
            if(name == null)
                throw new ArgumentNullException("name");

            SetProtectedProperty("Country", country);
            SetProtectedProperty("Guid", guid);
            SetProtectedProperty("IsCustom", isCustom);
            Name = name;
            // Runs the EntityBase creation after the properties are set. Calling OnCreate without
            // base would reach the throwing override above.
            base.OnCreate();
        }

        [Translatable, Length(50), Nullable]
        public virtual string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetTranslatableProperty("Name"); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetProperty("Name", value); }
        }

        /// <summary>
        /// Stored with the GUID SQL type when the driver is Firebird.
        /// </summary>
        [SqlType(SqlType.Guid, DriverTypes = "Firebird")]
        public abstract Guid Guid { get; }

        public abstract Country Country { get;}

        public abstract bool IsCustom { get; }

        [PairTo(typeof(VatCodeReference), "Zone"), ItemType(typeof(VatCodeReference)), Contained(true)]
        public abstract DataObjectCollection<VatCodeReference> Codes { get;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual VatCode GetCode(VatGroup group, DateTime date, bool suppressNoVatCodeDefinedException)
        {
            // Passes this zone to VatService together with the group, date and suppression flag;
            // the result comes from there.
            return VatService.GetCode(this, group, date, suppressNoVatCodeDefinedException);
        }

        public override DataObject SecurityParent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Security checks are off while Country is read. When no country is set, the
                // SecurityService country container is used as the parent.
                using(CreateSecurityDisabler())
                    return (DataObject)Country ?? Session.GetService<Services.SecurityService>().CountryContainer;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Name;
        }
    }
}
