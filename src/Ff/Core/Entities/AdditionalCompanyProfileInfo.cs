using System;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Entities {
	
	/// <summary>
	/// Entity containing additional company profile information coming from the Register Form.
	/// </summary>
	public abstract class AdditionalCompanyProfileInfo:EntityBase, IDataObject, Alrato.Data.Services.ITypeBasedSecurity, ISecureObject, ISessionBoundObject{

		/// <summary>
		/// Gets or sets registered company profile
		/// </summary>
		public abstract CompanyProfile CompanyProfile { get; set; }

		/// <summary>
		/// Gets or sets industry
		/// </summary>
		[Length(50),Nullable]
		public abstract string Industry { get; set; }

		/// <summary>
		/// Gets or sets Number of invoices in a year
		/// </summary>
		[Length(10), Nullable]
		public abstract string ExpectedAmountOfInvoices { get; set; }

		/// <summary>
		/// Gets or sets Number of employees in a company
		/// </summary>
		[Length(10), Nullable]
		public abstract string NumberOfEmployees { get; set; }

		/// <summary>
		/// Gets or sets the GDPR consent date
		/// </summary>
		[Nullable]
		public abstract DateTime ConsentDate { get; set; }

		/// <summary>
		/// GDPR Consent
		/// </summary>
		public abstract bool Consent { get; set; }

		/// <summary>
		/// Gets or sets True, if print of the agreed GDPR has been uploaded, False otherwise
		/// </summary>
		public abstract bool ConsentUploaded { get; set; }

		/// <summary>
		/// Constructor for new objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(Entities.CompanyProfile companyProfile, string industry, string expectedInvoices, string numberOfEmployees) {
			// Consent and ConsentDate are left untouched by this overload, so they keep whatever
			// defaults the storage layer assigns.
			CompanyProfile = companyProfile;
			Industry = industry;
			ExpectedAmountOfInvoices = expectedInvoices;
			NumberOfEmployees = numberOfEmployees;
			// A new profile record always starts with no uploaded consent print, in both
			// overloads.
			ConsentUploaded = false;

		}
		/// <summary>
		/// Constructor for new objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnCreate(Entities.CompanyProfile companyProfile, string industry, string expectedInvoices, string numberOfEmployees, bool consent, DateTime consentDate) {
			// Use this overload when consent was given or refused at sign-up; the date is stored
			// exactly as passed.
			CompanyProfile = companyProfile;
			Industry = industry;
			ExpectedAmountOfInvoices = expectedInvoices;
			NumberOfEmployees = numberOfEmployees;
			Consent = consent;
			ConsentDate = consentDate;
			ConsentUploaded = false;

		}
		#region Constructor

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected AdditionalCompanyProfileInfo() { }

		#endregion
	}
}
