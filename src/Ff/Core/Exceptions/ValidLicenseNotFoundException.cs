/*
 * Reports that a company profile has no valid license and names the profile in a localized
 * message; the profile must not be null, because its Name is read.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using System;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ValidLicenseNotFoundException : UserMessageException
    {
        public ValidLicenseNotFoundException(CompanyProfile companyProfile)
            : base(string.Format(Strings.ValidLicenseNotFound, companyProfile.Name))
        {
        }
    }

}
