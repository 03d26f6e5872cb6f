// Stand-in for the data that the vendor's Common web service keeps (user accounts, company profiles
// and their settings): held in memory and kept in store.xml of the data folder, so that accounts
// outlive a restart of the stand-in (the program signs in again with the stored password at its
// next start). Files the service is sent (outbox, attachments, database backups, error log) go to
// the data folder, see FileStore.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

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

        static Store()
        {
            Load();
        }

        public static object Sync
        {
            get { return sync; }
        }

        private static string FilePath
        {
            get { return Path.Combine(StandInSettings.DataDirectory ?? Path.Combine(StandInSettings.PhysicalDirectory ?? ".", "data"), "store.xml"); }
        }

        /// <summary>
        /// Writes all accounts and profiles to store.xml; called by every change, under the lock.
        /// </summary>
        public static void Save()
        {
            lock (sync)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("store");
                root.SetAttribute("nextUserAccountID", nextUserAccountID.ToString(CultureInfo.InvariantCulture));
                root.SetAttribute("nextProfileNumber", nextProfileNumber.ToString(CultureInfo.InvariantCulture));
                doc.AppendChild(root);
                foreach (Account account in accounts)
                {
                    XmlElement a = doc.CreateElement("account");
                    a.SetAttribute("id", account.UserAccountID.ToString(CultureInfo.InvariantCulture));
                    Set(a, "email", account.Email);
                    Set(a, "password", account.Password);
                    foreach (Profile profile in account.Profiles)
                    {
                        XmlElement p = doc.CreateElement("profile");
                        p.SetAttribute("number", profile.Number.ToString(CultureInfo.InvariantCulture));
                        p.SetAttribute("uniqueId", profile.UniqueId.ToString());
                        Set(p, "countryCode", profile.CountryCode);
                        Set(p, "name", profile.Name);
                        Set(p, "address1", profile.Address1);
                        Set(p, "address2", profile.Address2);
                        Set(p, "postalCode", profile.PostalCode);
                        Set(p, "city", profile.City);
                        Set(p, "telephone", profile.Telephone);
                        Set(p, "email", profile.Email);
                        Set(p, "organisationNumber", profile.OrganisationNumber);
                        Set(p, "vatNumber", profile.VatNumber);
                        Set(p, "billingEmail", profile.BillingEmail);
                        if (profile.Additional != null)
                        {
                            XmlElement x = doc.CreateElement("additional");
                            Set(x, "industry", profile.Additional.Industry);
                            Set(x, "employees", profile.Additional.Employees);
                            Set(x, "expectedInvoices", profile.Additional.ExpectedInvoices);
                            x.SetAttribute("consentGiven", profile.Additional.ConsentGiven ? "true" : "false");
                            x.SetAttribute("consentDate", profile.Additional.ConsentDate.ToString("o", CultureInfo.InvariantCulture));
                            p.AppendChild(x);
                        }
                        a.AppendChild(p);
                    }
                    root.AppendChild(a);
                }
                string path = FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string temp = path + ".tmp";
                using (XmlWriter writer = XmlWriter.Create(temp, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
                    doc.Save(writer);
                if (File.Exists(path)) File.Delete(path);
                File.Move(temp, path);
            }
        }

        private static void Load()
        {
            string path = FilePath;
            if (!File.Exists(path)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            nextUserAccountID = int.Parse(root.GetAttribute("nextUserAccountID"), CultureInfo.InvariantCulture);
            nextProfileNumber = int.Parse(root.GetAttribute("nextProfileNumber"), CultureInfo.InvariantCulture);
            foreach (XmlElement a in root.SelectNodes("account"))
            {
                Account account = new Account
                {
                    UserAccountID = int.Parse(a.GetAttribute("id"), CultureInfo.InvariantCulture),
                    Email = Get(a, "email"),
                    Password = Get(a, "password")
                };
                foreach (XmlElement p in a.SelectNodes("profile"))
                {
                    Profile profile = new Profile
                    {
                        Number = int.Parse(p.GetAttribute("number"), CultureInfo.InvariantCulture),
                        UniqueId = new Guid(p.GetAttribute("uniqueId")),
                        Owner = account,
                        CountryCode = Get(p, "countryCode"),
                        Name = Get(p, "name"),
                        Address1 = Get(p, "address1"),
                        Address2 = Get(p, "address2"),
                        PostalCode = Get(p, "postalCode"),
                        City = Get(p, "city"),
                        Telephone = Get(p, "telephone"),
                        Email = Get(p, "email"),
                        OrganisationNumber = Get(p, "organisationNumber"),
                        VatNumber = Get(p, "vatNumber"),
                        BillingEmail = Get(p, "billingEmail")
                    };
                    XmlElement x = (XmlElement)p.SelectSingleNode("additional");
                    if (x != null)
                    {
                        profile.Additional = new AdditionalSettings
                        {
                            Industry = Get(x, "industry"),
                            Employees = Get(x, "employees"),
                            ExpectedInvoices = Get(x, "expectedInvoices"),
                            ConsentGiven = x.GetAttribute("consentGiven") == "true",
                            ConsentDate = DateTime.Parse(x.GetAttribute("consentDate"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
                        };
                    }
                    account.Profiles.Add(profile);
                    profiles.Add(profile.Number, profile);
                }
                accounts.Add(account);
            }
        }

        /// <summary>A null value is left out, so it reads back as null.</summary>
        private static void Set(XmlElement element, string name, string value)
        {
            if (value != null) element.SetAttribute(name, value);
        }

        private static string Get(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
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
                Save();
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
                Save();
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
