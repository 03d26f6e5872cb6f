/*
 * A persisted license for a company profile. It holds a validity window, trial and requesting
 * flags, an identifier and a key, all set once at creation through protected properties. Validate
 * asks OnlineService whether the key fits the profile's license identifier and stores the answer
 * in IsValid. IsValidNowOrLater and IsValidNow call Validate before comparing dates with today.
 * CompareTo ranks the better license higher, and LicenseCreated is raised after the creating
 * transaction commits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Data.Services;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
    public abstract class License : EntityBase, IDataObject, ITypeBasedSecurity, ISessionBoundObject, IComparable<License>, ISecureObject
    {
        public abstract CompanyProfile CompanyProfile { get; }

        [Indexed]
        public abstract DateTime ValidFrom { get; }

        [Indexed]
        public abstract DateTime ValidTo { get; }

        public abstract bool Trial { get; }

        public abstract bool Requesting { get; }

        [Length(110)]
        public abstract string UniqueIdentifier { get; }

        [Length(23), Indexed]
        public abstract string Key { get; }

        [Indexed]
        public abstract bool IsValid { get; }

        /// <summary>
        /// Uses the owning company profile for security, or the base parent when there is none. The
        /// disabler lets the profile be read without a permission check.
        /// </summary>
        public override DataObject SecurityParent
        {
            get
            {
                using (CreateSecurityDisabler())
                    return CompanyProfile ?? base.SecurityParent;
            }
        }

        /// <summary>
        /// The event is static, so handlers see licenses created in any session. It fires only
        /// after commit; see OnCreated.
        /// </summary>
        public static event EventHandler LicenseCreated;

        /// <summary>
        /// True only when the license validates, has not expired and has already started. Example:
        /// a valid key with ValidFrom tomorrow and ValidTo next month gives false here but true
        /// from IsValidNowOrLater.
        /// </summary>
        public virtual bool IsValidNow()
        {
            if (IsValidNowOrLater())
                return ValidFrom <= DateTime.Today;
            return false;
        }

        public virtual bool IsValidNowOrLater()
        {
            // Each call repeats the online check and rewrites IsValid before the flag is read.
            Validate();
            if (IsValid)
                return ValidTo >= DateTime.Today;
            return false;
        }

        protected override void OnCreate()
        {
            throw new Exception("License.OnCreate() - use overload");
        }

        /// <summary>
        /// Requires a non-null profile, a non-null key (ToUpper is called on it) and administration
        /// permission. Validate runs last because it reads Key and CompanyProfile, which must be
        /// set first.
        /// </summary>
        protected virtual void OnCreate(CompanyProfile companyProfile, DateTime validFrom, DateTime validTo, bool trial, bool requesting,
            string uniqueIdentifier, string key)
        {
            if (companyProfile == null)
                throw new ArgumentNullException("companyProfile");
            Demand(DataObjects.NET.Security.Permissions.AdministrationPermission.Value);
            SetProtectedProperty("CompanyProfile", companyProfile);
            SetProtectedProperty("ValidFrom", validFrom);
            SetProtectedProperty("ValidTo", validTo);
            SetProtectedProperty("Trial", trial);
            SetProtectedProperty("Requesting", requesting);
            SetProtectedProperty("UniqueIdentifier", uniqueIdentifier);
            SetProtectedProperty("Key", key.ToUpper());
            Validate();
        }

        protected override void OnCreated()
        {
            // The event is queued with EventService to fire after commit, and only if a handler is
            // subscribed at this moment.
            if (LicenseCreated != null)
                Session.GetService<EventService>().FireEventAfterCommit(LicenseCreated, this, new EventArgs());
            base.OnCreated();
        }

        /// <summary>
        /// The online check runs with security disabled, and its result overwrites the stored
        /// IsValid flag.
        /// </summary>
        public virtual void Validate()
        {
            using (CreateSecurityDisabler())
            {
                var onlineService = Session.GetService<OnlineService>();
                SetProtectedProperty("IsValid", onlineService.IsLicenseKeyValid(Key, CompanyProfile.GetLicenseIdentifier()));
            }
        }

        /// <summary>
        /// Returns 1 when this license ranks above the other: a non-trial beats a trial, and one
        /// valid now beats one that is not. The first test wins, so a trial license that is valid
        /// now, compared with an invalid non-trial one, still returns 1. The argument must not be
        /// null.
        /// </summary>
        public virtual int CompareTo(License license)
        {
            if ((license.Trial && !Trial) || (!license.IsValidNow() && IsValidNow()))
                return 1;
            if ((!license.Trial && Trial) || (license.IsValidNow() && !IsValidNow()))
                return -1;
            // Here both licenses have the same trial flag. Two licenses invalid now compare equal;
            // otherwise the later ValidTo ranks higher. Each IsValidNow call repeats the online
            // check.
            if (!license.IsValidNow() && !IsValidNow())
                return 0;
            return ValidTo.CompareTo(license.ValidTo);
        }
    }
}
