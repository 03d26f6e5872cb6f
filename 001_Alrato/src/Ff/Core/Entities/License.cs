using System;
using System.Linq;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Ff.Core.Services;
using Alrato.Data.Entities;
using Alrato.Data.Services;

namespace Alrato.Ff.Core.Entities
{
	public abstract class License : EntityBase, IComparable<License>
	{
		public static event EventHandler LicenseCreated;

		public abstract CompanyProfile CompanyProfile { get; }

		/// <summary>
		/// Date range for which the license is ok to work in.
		/// </summary>
		[Indexed]
		public abstract DateTime ValidFrom { get; }
		/// <summary>
		/// Date range for which the license is ok to work in.
		/// </summary>
		[Indexed]
		public abstract DateTime ValidTo { get; }
		public abstract bool Trial { get; }
		public abstract bool Requesting { get; }
		[Length(110)]
		public abstract string UniqueIdentifier { get; }
		[Length(23)]
		[Indexed]
		public abstract string Key { get; }
		[Indexed]
		public abstract bool IsValid { get; }

		public override DataObject SecurityParent
		{
			get
			{
				using (CreateSecurityDisabler())
				{
					// Falls back to the default parent when no company profile is set.
					return CompanyProfile ?? base.SecurityParent;
				}
			}
		}

		public virtual bool IsValidNow()
		{
			// Valid now means valid, not expired, and already started; a licence that starts
			// tomorrow is valid later but not now.
			return IsValidNowOrLater() && ValidFrom <= DateTime.Today;
		}

		public virtual bool IsValidNowOrLater()
		{
			// IsValid is refreshed from the online service on every check, so this call may
			// contact it.
			Validate();
			// Comparison is by date only; a licence with ValidTo equal to today still counts as
			// valid.
			return IsValid && ValidTo >= DateTime.Today;
		}

		protected override void OnCreate() // Overriden to involve only the overload OnCreate method
		{
			throw new Exception("License.OnCreate() - use overload");
		}

		protected virtual void OnCreate(CompanyProfile companyProfile, DateTime validFrom, DateTime validTo, bool trial, bool requesting,
		                                string uniqueIdentifier, string key)
		{
			// Checked first because Validate later reads the profile's licence identifier.
			if (companyProfile == null) throw new ArgumentNullException("companyProfile");

			// Only administrators may create licences.
			Demand(Permissions.AdministrationPermission.Value);
			SetProtectedProperty("CompanyProfile", companyProfile);
			SetProtectedProperty("ValidFrom", validFrom);
			SetProtectedProperty("ValidTo", validTo);
			SetProtectedProperty("Trial", trial);
			SetProtectedProperty("Requesting", requesting);
			SetProtectedProperty("UniqueIdentifier", uniqueIdentifier);
			// The key is stored in upper case, so a null key fails here.
			SetProtectedProperty("Key", key.ToUpper());

			Validate();
		}

		protected override void OnCreated()
		{
			if (LicenseCreated != null)
				Session.GetService<EventService>().FireEventAfterCommit(LicenseCreated, this, new EventArgs());

			base.OnCreated();
		}

		// Always call this to set the IsValid property to the proper value.
		public virtual void Validate()
		{
			// Writing IsValid is a protected write, done with security disabled so any reader can
			// refresh it.
			using (CreateSecurityDisabler())
			{
				var onlineService = Session.GetService<OnlineService>();
				SetProtectedProperty("IsValid", onlineService.IsLicenseKeyValid(Key, CompanyProfile.GetLicenseIdentifier()));
			}
		}

		public virtual int CompareTo(License license)
		{
			// A non-trial licence ranks above a trial, and one valid now ranks above one that is
			// not; a null argument throws.
			if (license.Trial && !Trial || !license.IsValidNow() && IsValidNow())
				return 1;
			if (!license.Trial && Trial || license.IsValidNow() && !IsValidNow())
				return -1;
			// We are here if trial/live licenses from both sides have the same status
			if (!license.IsValidNow() && !IsValidNow())
				return 0;
			// With equal status, the later expiry ranks higher: ValidTo of the 31st is greater
			// than one of the 30th.
			return ValidTo.CompareTo(license.ValidTo);
		}
	}
}
