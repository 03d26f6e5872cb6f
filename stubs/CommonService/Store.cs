// Stand-in for the data that the vendor's Common web service keeps (user accounts, company profiles
// and their settings): held in memory for as long as the stand-in runs. Files the service is sent
// (outbox, attachments, database backups, error log) go to the data folder, see FileStore.
using System;
using System.Collections.Generic;

namespace Alrato.Stubs.CommonService
{
    /// <summary>A user account (sign-in e-mail and password).</summary>
    internal class Account
    {
        public int UserAccountID;
        public string Email;
        public string Password;
        public readonly List<Profile> Profiles = new List<Profile>();
    }

    /// <summary>A company profile (customer) of an account.</summary>
    internal class Profile
    {
        public int Number;
        public Guid UniqueId;
        public Account Owner;
        public string CountryCode;
        public string Name;
        public string Address1;
        public string Address2;
        public string PostalCode;
        public string City;
        public string Telephone;
        public string Email;
        public string OrganisationNumber;
        public string VatNumber;
        public string BillingEmail;

        /// <summary>Additional settings; null until registered.</summary>
        public AdditionalSettings Additional;
    }

    internal class AdditionalSettings
    {
        public string Industry;
        public string Employees;
        public string ExpectedInvoices;
        public bool ConsentGiven;
        public DateTime ConsentDate;
    }

    /// <summary>
    /// All accounts and profiles; every member locks the store.
    /// </summary>
    internal static class Store
    {
        private static readonly object sync = new object();
        private static readonly List<Account> accounts = new List<Account>();
        private static readonly Dictionary<int, Profile> profiles = new Dictionary<int, Profile>();
        private static int nextUserAccountID = 1001;
        private static int nextProfileNumber = 100001;

        public static object Sync
        {
            get { return sync; }
        }

        /// <summary>The account with the e-mail (case-insensitive), or null.</summary>
        public static Account FindAccount(string email)
        {
            if (string.IsNullOrEmpty(email)) return null;
            lock (sync)
            {
                foreach (Account account in accounts)
                {
                    if (string.Equals(account.Email, email.Trim(), StringComparison.OrdinalIgnoreCase))
                        return account;
                }
            }
            return null;
        }

        /// <summary>The account the credentials sign in to, or null.</summary>
        public static Account SignIn(string email, string password)
        {
            Account account = FindAccount(email);
            if (account == null || password == null || account.Password != password)
                return null;
            return account;
        }

        public static Account AddAccount(string email, string password)
        {
            lock (sync)
            {
                Account account = new Account { UserAccountID = nextUserAccountID++, Email = email.Trim(), Password = password };
                accounts.Add(account);
                return account;
            }
        }

        public static Profile AddProfile(Account owner, Profile profile)
        {
            lock (sync)
            {
                profile.Number = nextProfileNumber++;
                profile.UniqueId = Guid.NewGuid();
                profile.Owner = owner;
                owner.Profiles.Add(profile);
                profiles.Add(profile.Number, profile);
                return profile;
            }
        }

        /// <summary>The profile with the number, or null.</summary>
        public static Profile FindProfile(int number)
        {
            lock (sync)
            {
                Profile profile;
                return profiles.TryGetValue(number, out profile) ? profile : null;
            }
        }

        /// <summary>A profile with the organisation number other than <paramref name="except"/>, or null.</summary>
        public static Profile FindProfileByOrganisationNumber(string organisationNumber, Profile except)
        {
            if (string.IsNullOrEmpty(organisationNumber) || organisationNumber.Trim().Length == 0) return null;
            string wanted = Normalize(organisationNumber);
            lock (sync)
            {
                foreach (Profile profile in profiles.Values)
                {
                    if (profile != except && !string.IsNullOrEmpty(profile.OrganisationNumber) && Normalize(profile.OrganisationNumber) == wanted)
                        return profile;
                }
            }
            return null;
        }

        private static string Normalize(string number)
        {
            return number.Replace(" ", string.Empty).Replace("-", string.Empty).Replace(".", string.Empty).ToUpperInvariant();
        }
    }
}
