/*
 * Extends the standard security user with the company profile the user has selected and a flag
 * recording whether the GDPR message was shown.
 */
using System.Runtime.CompilerServices;
using DataObjects.NET.Security;

namespace Alrato.Ff.Core.Entities
{
    public abstract class UserAccount : StdUser
    {
        #region Generated Properties
        public abstract CompanyProfile SelectedCompanyProfile { get; set; }
        public abstract bool GdprMessageShown { get; set; }
        #endregion
    }
}
