// Stand-in for the vendor's Common web service (https://services.pridelin.example/v1/Services/Common.asmx),
// whose client proxy is Alrato.Common.CommonService.Common (src/Common/CommonService/Common.cs),
// used through Alrato.Ff.Core.Services.OnlineService.Server. Same SOAP actions, element names and XML
// namespaces as the proxy, with the proxy's own data types (Alrato.Common.dll).
// Accounts and company profiles are kept in memory and in store.xml of the data folder (Store); licences are always refused (no
// trial, every request denied, no activation code valid); mails, batches, attachments, database
// backups and error reports are written to the data folder; messages, send providers, countries,
// product releases, licence offers and the vendor's invoices are answered from the files put in this
// folder or the data folder (none at start).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Alrato.Common.CommonService;

namespace Alrato.Stubs.CommonService
{
    [WebService(Namespace = Ns)]
    [WebServiceBinding(Name = "CommonSoap", Namespace = Ns)]
    [XmlInclude(typeof(DataObjectWrapper))]
    [XmlInclude(typeof(SalesDocumentInfo))]
    public class Common : WebService
    {
        private const string Ns = "http://pridelin.com/Services/Common";

        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);
        private static readonly Regex VatNumberPattern = new Regex(@"^[A-Z]{2}[0-9A-Z+*]{2,12}$", RegexOptions.Compiled);

        #region Accounts

        [WebMethod]
        [SoapDocumentMethod(Ns + "/CreateUserAccount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UserAccountData CreateUserAccount(Credentials credentials, string email)
        {
            if (email == null || !EmailPattern.IsMatch(email.Trim()))
                throw Fault("InvalidEmailAddress", "The e-mail address is not valid.", "Email", email ?? string.Empty);

            Account account;
            lock (Store.Sync)
            {
                if (Store.FindAccount(email) != null)
                    throw Fault("EmailIsAlreadyRegistered", "The e-mail address is already registered.", "Email", email);
                account = Store.AddAccount(email, NewPassword());
            }
            FileStore.WriteMail(account.Email, "Your account", "Your account has been created.\r\nE-mail: " + account.Email + "\r\nPassword: " + account.Password + "\r\n");
            return Dto.Account(account, true);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/AreCredentialsValid", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AreCredentialsValid(Credentials credentials)
        {
            return credentials != null && Store.SignIn(credentials.Email, credentials.Password) != null;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetUserAccountData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UserAccountData GetUserAccountData(Credentials credentials)
        {
            return Dto.Account(SignIn(credentials), true);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/PasswordForgotten", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void PasswordForgotten(Credentials credentials)
        {
            string email = credentials == null ? null : credentials.Email;
            Account account = Store.FindAccount(email);
            if (account == null)
                throw Fault("EmailIsNotRegistered", "The e-mail address is not registered.", "Email", email ?? string.Empty);
            FileStore.WriteMail(account.Email, "Your password", "E-mail: " + account.Email + "\r\nPassword: " + account.Password + "\r\n");
        }

        #endregion

        #region Company profiles

        [WebMethod]
        [SoapDocumentMethod(Ns + "/CreateCompanyProfile", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CompanyProfileData CreateCompanyProfile(Credentials credentials, string countryCode, string name, string address1, string address2, string postalCode, string city, string telephone, string email, string organisationNumber)
        {
            Account account = SignIn(credentials);
            Profile profile = new Profile
            {
                CountryCode = countryCode,
                Name = name,
                Address1 = address1,
                Address2 = address2,
                PostalCode = postalCode,
                City = city,
                Telephone = telephone,
                Email = email,
                OrganisationNumber = organisationNumber
            };
            lock (Store.Sync)
            {
                CheckOrganisationNumber(organisationNumber, null);
                Store.AddProfile(account, profile);
            }
            return Dto.Profile(profile);
        }

        /// <summary>
        /// As CreateCompanyProfile; the activation code of an online purchase gives no licence here
        /// (the stand-in knows no purchases).
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/CreateCompanyProfileEx", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CompanyProfileData CreateCompanyProfileEx(Credentials credentials, CreateCompanyProfileParams p)
        {
            if (p == null) throw Fault("FsUserMessage", "No company profile given.", null);
            return CreateCompanyProfile(credentials, p.CountryCode, p.Name, p.Address1, p.Address2, p.PostalCode, p.City, p.Telephone, p.Email, p.OrganisationNumber);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetCompanyProfileData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CompanyProfileData GetCompanyProfileData(Credentials credentials, int companyProfileNumber)
        {
            return Dto.Profile(OwnProfile(credentials, companyProfileNumber));
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetCompanyProfileEmailAccount", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCompanyProfileEmailAccount(Credentials credentials, int companyProfileNumber)
        {
            Profile profile = Store.FindProfile(companyProfileNumber);
            return profile == null ? null : profile.Owner.Email;
        }

        /// <summary>
        /// Changes name and address. Returns false when the change has to be verified first, which is
        /// the case for a profile that holds licences: the stand-in gives none, so it always applies.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/ChangeCompanyProfile", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ChangeCompanyProfile(Credentials credentials, int customerNumber, string companyName, string address1, string address2, string postalCode, string city)
        {
            Profile profile = OwnProfile(credentials, customerNumber);
            lock (Store.Sync)
            {
                profile.Name = companyName;
                profile.Address1 = address1;
                profile.Address2 = address2;
                profile.PostalCode = postalCode;
                profile.City = city;
                Store.Save();
            }
            return true;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/UpdateVatNumber", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateVatNumber(Credentials credentials, int customerNumber, string vatNumber)
        {
            Profile profile = OwnProfile(credentials, customerNumber);
            string normalized = (vatNumber ?? string.Empty).Replace(" ", string.Empty).Replace(".", string.Empty).Replace("-", string.Empty).ToUpperInvariant();
            if (!VatNumberPattern.IsMatch(normalized))
                return false;
            lock (Store.Sync)
            {
                profile.VatNumber = normalized;
                Store.Save();
            }
            return true;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/UpdateBillingEmail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateBillingEmail(Credentials credentials, int customerNumber, string billingEmail)
        {
            Profile profile = OwnProfile(credentials, customerNumber);
            if (billingEmail == null || !EmailPattern.IsMatch(billingEmail.Trim()))
                return false;
            lock (Store.Sync)
            {
                profile.BillingEmail = billingEmail.Trim();
                Store.Save();
            }
            return true;
        }

        #endregion

        #region Additional company profile settings

        [WebMethod]
        [SoapDocumentMethod(Ns + "/RegisterAdditionalCompanyProfileSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RegisterAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices)
        {
            SetAdditional(credentials, companyProfileNumber, industry, employees, expectedInvoices, null, DateTime.MinValue);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/UpdateAdditionalCompanyProfileSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices)
        {
            SetAdditional(credentials, companyProfileNumber, industry, employees, expectedInvoices, null, DateTime.MinValue);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/RegisterAdditionalCompanyProfileSettingsGdpr", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RegisterAdditionalCompanyProfileSettingsGdpr(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, DateTime consentDate)
        {
            SetAdditional(credentials, companyProfileNumber, industry, employees, expectedInvoices, consentGiven, consentDate);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/UpdateAdditionalCompanyProfileSettingsGdpr", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateAdditionalCompanyProfileSettingsGdpr(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, DateTime consentDate)
        {
            SetAdditional(credentials, companyProfileNumber, industry, employees, expectedInvoices, consentGiven, consentDate);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetAdditionalCompanyProfileSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AdditionalCompanyProfileData GetAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber)
        {
            Profile profile = OwnProfile(credentials, companyProfileNumber);
            return profile.Additional == null ? null : Dto.Additional(profile);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/AdditionalCompanyProfileSettingsExists", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AdditionalCompanyProfileSettingsExists(Credentials credentials, int companyProfileNumber)
        {
            return OwnProfile(credentials, companyProfileNumber).Additional != null;
        }

        /// <summary>True when the stored settings equal the given ones.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/CompareAdditionalCompanyProfileSettings", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CompareAdditionalCompanyProfileSettings(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool consentGiven, DateTime consentDate)
        {
            AdditionalSettings stored = OwnProfile(credentials, companyProfileNumber).Additional;
            return stored != null
                && stored.Industry == industry
                && stored.Employees == employees
                && stored.ExpectedInvoices == expectedInvoices
                && stored.ConsentGiven == consentGiven
                && (!consentGiven || stored.ConsentDate.Date == consentDate.Date);
        }

        private void SetAdditional(Credentials credentials, int companyProfileNumber, string industry, string employees, string expectedInvoices, bool? consentGiven, DateTime consentDate)
        {
            Profile profile = OwnProfile(credentials, companyProfileNumber);
            lock (Store.Sync)
            {
                AdditionalSettings settings = profile.Additional ?? new AdditionalSettings();
                settings.Industry = industry;
                settings.Employees = employees;
                settings.ExpectedInvoices = expectedInvoices;
                if (consentGiven.HasValue)
                {
                    settings.ConsentGiven = consentGiven.Value;
                    settings.ConsentDate = consentDate;
                }
                profile.Additional = settings;
                Store.Save();
            }
        }

        #endregion

        #region Licences (always refused), invoices and orders

        /// <summary>The licence offers for the product published in license-templates/ (none at start).</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetAvailableLicenseTemplates", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LicenseTemplateData[] GetAvailableLicenseTemplates(Credentials credentials, int customerNumber, FsProduct product)
        {
            OwnProfile(credentials, customerNumber);
            return Dto.Numbered(FileStore.ReadAll<LicenseTemplateData>("license-templates").FindAll(t => t.Product == product)).ToArray();
        }

        /// <summary>Every licence request is denied.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/RequestLicenseEx", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LicenseData RequestLicenseEx(Credentials credentials, int customerNumber, long licenseTemplateId, Address address, PaymentInfo paymentInfo)
        {
            OwnProfile(credentials, customerNumber);
            throw LicenseDenied();
        }

        /// <summary>Every licence request is denied.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/RequestLicense", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LicenseData RequestLicense(Credentials credentials, int customerNumber, long licenseTemplateId, string comments)
        {
            OwnProfile(credentials, customerNumber);
            throw LicenseDenied();
        }

        /// <summary>No activation code (online purchase) is known.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/IsActivationCodeValid", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsActivationCodeValid(Credentials credentials, string activationCode)
        {
            return false;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/HasInvoices", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool HasInvoices(Credentials credentials, int customerNumber, bool unpaidOnly)
        {
            return GetInvoices(credentials, customerNumber, unpaidOnly).Length > 0;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/HasOrders", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool HasOrders(Credentials credentials, int customerNumber, bool unhandledOnly)
        {
            OwnProfile(credentials, customerNumber);
            return false;
        }

        /// <summary>The vendor's invoices to the company, published in invoices/&lt;company profile number&gt;/.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetInvoices", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public InvoiceData[] GetInvoices(Credentials credentials, int customerNumber, bool unpaidOnly)
        {
            OwnProfile(credentials, customerNumber);
            List<InvoiceData> invoices = FileStore.ReadAll<InvoiceData>(System.IO.Path.Combine("invoices", customerNumber.ToString(CultureInfo.InvariantCulture)));
            return Dto.Numbered(invoices.FindAll(i => !unpaidOnly || !i.IsPaid)).ToArray();
        }

        private SoapException LicenseDenied()
        {
            return Fault("LicenseIsDenied", "The license is denied.", "Trial", "false", "AlreadyRequested", "false");
        }

        #endregion

        #region Sending: e-mail, batches, send providers

        [WebMethod]
        [SoapDocumentMethod(Ns + "/SendEmail", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SendEmail(Credentials credentials, EmailMessage message)
        {
            SignIn(credentials);
            FileStore.WriteOutbox("email", message);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/SendBatch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SendBatch(Credentials credentials, BatchInfo batch)
        {
            Account account = SignIn(credentials);
            if (batch != null)
                OwnProfile(account, batch.CompanyProfileNumber);
            FileStore.WriteOutbox("batch", batch);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetSendProviders", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SendProviderInfo[] GetSendProviders(Credentials credentials)
        {
            SignIn(credentials);
            return FileStore.ReadAll<SendProviderInfo>("providers").ToArray();
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetSendProvidersForCompany", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SendProviderInfo[] GetSendProvidersForCompany(Credentials credentials, int companyProfileNumber)
        {
            OwnProfile(credentials, companyProfileNumber);
            return FileStore.ReadAll<SendProviderInfo>("providers").ToArray();
        }

        #endregion

        #region Online attachments and database backups

        [WebMethod]
        [SoapDocumentMethod(Ns + "/SaveAttachment", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveAttachment(Credentials credentials, int companyProfileNumber, FileInfo attachment, string id)
        {
            OwnProfile(credentials, companyProfileNumber);
            if (attachment == null) throw Fault("FsUserMessage", "No attachment given.", null);
            FileStore.SaveAttachment(companyProfileNumber, id, attachment.Data ?? new byte[0]);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetAttachmentData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetAttachmentData(Credentials credentials, int companyProfileNumber, string id)
        {
            OwnProfile(credentials, companyProfileNumber);
            byte[] data = FileStore.GetAttachment(companyProfileNumber, id);
            if (data == null) throw Fault("FsUserMessage", "The attachment is not found.", null);
            return data;
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/SaveDatabase", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveDatabase(Credentials credentials, DatabaseBackup backupDetails, FileInfo database)
        {
            SaveDatabases(credentials, new[] { backupDetails }, database);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/SaveDatabases", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveDatabases(Credentials credentials, DatabaseBackup[] backupDetails, FileInfo database)
        {
            Account account = SignIn(credentials);
            if (backupDetails == null || backupDetails.Length == 0 || database == null)
                throw Fault("FsUserMessage", "No database given.", null);
            foreach (DatabaseBackup backup in backupDetails)
                FileStore.SaveDatabase(account.UserAccountID, backup, database.Data ?? new byte[0]);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetDatabaseData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetDatabaseData(Credentials credentials, DatabaseBackup backupDetails)
        {
            Account account = SignIn(credentials);
            byte[] data = backupDetails == null ? null : FileStore.GetDatabase(account.UserAccountID, backupDetails);
            if (data == null) throw Fault("FsUserMessage", "The database backup is not found.", null);
            return data;
        }

        /// <summary>The backups of the account, each as "companyProfileId/databaseGuid/uploadDate".</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/ListDatabases", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] ListDatabases(Credentials credentials)
        {
            return FileStore.ListDatabases(SignIn(credentials).UserAccountID);
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/DeleteDatabase", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DeleteDatabase(Credentials credentials, DatabaseBackup backupDetails)
        {
            Account account = SignIn(credentials);
            if (backupDetails != null)
                FileStore.DeleteDatabase(account.UserAccountID, backupDetails);
        }

        #endregion

        #region Countries, messages, releases, error reports

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetAllCountryData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CountryData[] GetAllCountryData(Credentials credentials)
        {
            return Dto.Numbered(FileStore.ReadAll<CountryData>("countries")).ToArray();
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetCountryData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CountryData GetCountryData(Credentials credentials, string countryCode)
        {
            foreach (CountryData country in FileStore.ReadAll<CountryData>("countries"))
            {
                if (string.Equals(country.CountryCode, countryCode, StringComparison.OrdinalIgnoreCase))
                    return Dto.Numbered(new List<CountryData> { country })[0];
            }
            return null;
        }

        /// <summary>The product messages dated after <paramref name="cutDate"/>.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetProductMessages", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ProductMessageData[] GetProductMessages(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision, DateTime cutDate)
        {
            List<ProductMessageData> result = new List<ProductMessageData>();
            foreach (ProductMessageData message in FileStore.ReadAll<ProductMessageData>("messages"))
            {
                if (message.MessageDate > cutDate)
                    result.Add(message);
            }
            return Dto.Numbered(result).ToArray();
        }

        /// <summary>The customer messages dated after <paramref name="cutDate"/>.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetCustomerMessages", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CustomerMessageData[] GetCustomerMessages(Credentials credentials, DateTime cutDate)
        {
            SignIn(credentials);
            List<CustomerMessageData> result = new List<CustomerMessageData>();
            foreach (CustomerMessageData message in FileStore.ReadAll<CustomerMessageData>("customer-messages"))
            {
                if (message.MessageDate > cutDate)
                    result.Add(message);
            }
            return Dto.Numbered(result).ToArray();
        }

        /// <summary>
        /// The release the caller runs, with the newest newer release in releases/ as AutoUpgradeTo
        /// (null when there is none) and all newer ones as OptionalUpgradeTo.
        /// </summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/GetProductReleaseData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ProductReleaseData GetProductReleaseData(Credentials credentials, int majorVersion, int minorVersion, int buildNumber, int revision)
        {
            return Releases.For(credentials == null ? default(FsProduct) : credentials.Product, new Version(majorVersion, minorVersion, Math.Max(buildNumber, 0), Math.Max(revision, 0)));
        }

        [WebMethod]
        [SoapDocumentMethod(Ns + "/RegisterError", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RegisterError(FsProduct product, int majorVersion, int minorVersion, int buildNumber, int revision, string error)
        {
            FileStore.AppendError(string.Format(CultureInfo.InvariantCulture, "{0:u} {1} {2}.{3}.{4}.{5}\n{6}\n", DateTime.UtcNow, product, majorVersion, minorVersion, buildNumber, revision, error));
        }

        /// <summary>Only there so that the WSDL lists these types; does nothing.</summary>
        [WebMethod]
        [SoapDocumentMethod(Ns + "/ExposeTypesMethod", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ExposeTypesMethod(DirectDebitPayment ddp, CurrencyData currency)
        {
        }

        #endregion

        #region Helpers

        /// <summary>The account the credentials sign in to; an InvalidCredentials fault otherwise.</summary>
        private Account SignIn(Credentials credentials)
        {
            Account account = credentials == null ? null : Store.SignIn(credentials.Email, credentials.Password);
            if (account == null)
                throw Fault("InvalidCredentials", "The e-mail address or password is not valid.", null);
            return account;
        }

        private Profile OwnProfile(Credentials credentials, int number)
        {
            return OwnProfile(SignIn(credentials), number);
        }

        /// <summary>The account's profile with the number; an InvalidCredentials fault when it has none.</summary>
        private Profile OwnProfile(Account account, int number)
        {
            Profile profile = Store.FindProfile(number);
            if (profile == null || profile.Owner != account)
                throw Fault("InvalidCredentials", "The company profile " + number.ToString(CultureInfo.InvariantCulture) + " does not belong to this account.", null);
            return profile;
        }

        private void CheckOrganisationNumber(string organisationNumber, Profile except)
        {
            Profile other = Store.FindProfileByOrganisationNumber(organisationNumber, except);
            if (other != null)
                throw Fault("OrganisationNumberAlreadyExists", "The organisation number is already registered.",
                    "OrganisationNumber", organisationNumber, "Email", other.Owner.Email, "CompanyName", other.Name ?? string.Empty);
        }

        private static string NewPassword()
        {
            const string chars = "abcdefghjkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            byte[] random = new byte[10];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                rng.GetBytes(random);
            StringBuilder password = new StringBuilder();
            foreach (byte b in random)
                password.Append(chars[b % chars.Length]);
            return password.ToString();
        }

        /// <summary>
        /// A SOAP fault whose detail holds one element named <paramref name="id"/> with the given
        /// attributes (name, value, name, value, ...): OnlineService.ConvertException reads them.
        /// </summary>
        private SoapException Fault(string id, string message, params string[] attributes)
        {
            XmlDocument document = new XmlDocument();
            XmlNode detail = document.CreateNode(XmlNodeType.Element, SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            XmlElement element = document.CreateElement(id);
            if (attributes != null)
            {
                for (int i = 0; i + 1 < attributes.Length; i += 2)
                    element.SetAttribute(attributes[i], attributes[i + 1]);
            }
            if (id == "FsUserMessage")
                element.InnerText = message;
            detail.AppendChild(element);
            return new SoapException(message, SoapException.ClientFaultCode, Context == null ? string.Empty : Context.Request.Url.AbsoluteUri, detail);
        }

        #endregion
    }
}
