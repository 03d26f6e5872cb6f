/*
 * Extends the standard user with the company profile the user has selected and a flag recording
 * whether the GDPR message has been shown.
 */
using DataObjects.NET;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;

namespace Alrato.Ff.Core.Entities
{
    public abstract class UserAccount : StdUser
    {
        public abstract CompanyProfile SelectedCompanyProfile { get; set; }

        public abstract bool GdprMessageShown { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected UserAccount() { }
    }
}
