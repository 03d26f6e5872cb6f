/*
 * Holds optional company profile details and consent state as persistent fields with length
 * limits. Two OnCreate overloads fill them when the entity is created, and only the second one
 * sets Consent and ConsentDate.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Reporting;
using System.Data.SqlTypes;
using Alrato.Ff.Localization;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
    public abstract class AdditionalCompanyProfileInfo : EntityBase
    {
        public abstract CompanyProfile CompanyProfile {get; set;}

        [Nullable, Length(50)]
        public abstract string Industry { get; set; }

        /// <summary>
        /// Stored as text of at most 10 characters, not as a number, so callers pass whatever range
        /// or label they want kept.
        /// </summary>
        [Length(10)]
        [Nullable]
        public abstract string ExpectedAmountOfInvoices { get; set; }
        
        [Nullable]
        [Length(10)]
        public abstract string NumberOfEmployees { get; set; }
        
        /// <summary>
        /// The first OnCreate overload never writes this field, so it stays empty for profiles
        /// created without consent data.
        /// </summary>
        [Nullable]
        public abstract DateTime ConsentDate { get; set; }

        public abstract bool Consent{ get; set; }

        public abstract bool ConsentUploaded { get; set; }
        

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfile companyProfile, string industry, string expectedInvoices, string numberOfEmployees)
        {
            CompanyProfile = companyProfile;
            Industry = industry;
            ExpectedAmountOfInvoices = expectedInvoices;
            NumberOfEmployees = numberOfEmployees;
            // Both overloads start with ConsentUploaded false, so it only becomes true through a
            // later explicit set.
            ConsentUploaded = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCreate(CompanyProfile companyProfile, string industry, string expectedInvoices, string numberOfEmployees, bool consent, DateTime consentDate)
        {
            CompanyProfile = companyProfile;
            Industry = industry;
            ExpectedAmountOfInvoices = expectedInvoices;
            NumberOfEmployees = numberOfEmployees;
            Consent = consent;
            ConsentDate = consentDate;
            ConsentUploaded = false;
        }
        
    }
}
