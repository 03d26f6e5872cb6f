// Stand-in for the vendor's Common web service: builds the answers (the proxy's data types from
// Alrato.Common.CommonService) from what the stand-in holds. Objects that would refer back to one
// another are sent once, with a linked placeholder (IsLinked, same LinkingId) at the back-reference,
// which OnlineService.LinkWrappers resolves on the client.
using System;
using System.Collections.Generic;
using System.Threading;
using Alrato.Common.CommonService;

namespace Alrato.Stubs.CommonService
{
    internal static class Dto
    {
        private static int lastLinkingId;

        private static T Numbered<T>(T wrapper) where T : DataObjectWrapper
        {
            wrapper.LinkingId = Interlocked.Increment(ref lastLinkingId);
            wrapper.IsLinked = false;
            return wrapper;
        }

        /// <summary>Gives every wrapper in the list its own linking id.</summary>
        public static List<T> Numbered<T>(List<T> wrappers) where T : DataObjectWrapper
        {
            foreach (T wrapper in wrappers)
                Numbered(wrapper);
            return wrappers;
        }

        /// <summary>The account with its company profiles; the password only when asked.</summary>
        public static UserAccountData Account(Account account, bool withPassword)
        {
            lock (Store.Sync)
            {
                UserAccountData data = Numbered(new UserAccountData
                {
                    UserAccountID = account.UserAccountID,
                    Email = account.Email,
                    Password = withPassword ? account.Password : null
                });
                List<CompanyProfileData> profiles = new List<CompanyProfileData>();
                foreach (Profile profile in account.Profiles)
                {
                    UserAccountData backReference = new UserAccountData { UserAccountID = account.UserAccountID, Email = account.Email };
                    backReference.LinkingId = data.LinkingId;
                    backReference.IsLinked = true;
                    profiles.Add(Profile(profile, backReference));
                }
                data.CompanyProfiles = profiles.ToArray();
                return data;
            }
        }

        /// <summary>The company profile with its account (without the account's other profiles).</summary>
        public static CompanyProfileData Profile(Profile profile)
        {
            lock (Store.Sync)
            {
                UserAccountData owner = Numbered(new UserAccountData
                {
                    UserAccountID = profile.Owner.UserAccountID,
                    Email = profile.Owner.Email,
                    CompanyProfiles = new CompanyProfileData[0]
                });
                return Profile(profile, owner);
            }
        }

        private static CompanyProfileData Profile(Profile profile, UserAccountData owner)
        {
            CountryData country = null;
            foreach (CountryData held in FileStore.ReadAll<CountryData>("countries"))
            {
                if (string.Equals(held.CountryCode, profile.CountryCode, StringComparison.OrdinalIgnoreCase))
                    country = held;
            }
            if (country == null)
                country = new CountryData { CountryCode = profile.CountryCode, Name = new string[0] };

            return Numbered(new CompanyProfileData
            {
                Country = Numbered(country),
                UserAccount = owner,
                Number = profile.Number,
                UniqueId = profile.UniqueId,
                Name = profile.Name,
                OrganisationNumber = profile.OrganisationNumber,
                VatNumber = profile.VatNumber,
                Address1 = profile.Address1,
                Address2 = profile.Address2,
                PostalCode = profile.PostalCode,
                City = profile.City,
                Email = profile.Email,
                Telephone = profile.Telephone,
                // The stand-in gives no licences.
                Licenses = new LicenseData[0]
            });
        }

        public static AdditionalCompanyProfileData Additional(Profile profile)
        {
            lock (Store.Sync)
            {
                AdditionalSettings settings = profile.Additional;
                return Numbered(new AdditionalCompanyProfileData
                {
                    CompanyProfileData = Profile(profile),
                    Industry = settings.Industry,
                    NumberOfEmployees = settings.Employees,
                    NumberOfInvoices = settings.ExpectedInvoices,
                    ConsentGiven = settings.ConsentGiven,
                    ConsentDate = settings.ConsentDate
                });
            }
        }
    }
}
