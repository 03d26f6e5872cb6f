/*
 * Reports that a company profile has no valid license; companyProfile must not be null, since its
 * Name is read for the message.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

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
