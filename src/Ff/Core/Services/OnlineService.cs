using System;
using System.Collections.Generic;

namespace Alrato.Ff.Core.Services
{
    using System.Net;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    using DataObjects.NET;
    using DataObjects.NET.Attributes;

    using Alrato.Common;
    using Alrato.Common.CommonService;
    using Alrato.Common.Exceptions;
    using Alrato.Common.UrlLocator;
    using Alrato.Data;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Core.Exceptions;

    using TransactionMode=DataObjects.NET.TransactionMode;
    using Address = Alrato.Common.CommonService.Address;

    /// <summary>
    /// Controls access to the Galsarix services.
    /// </summary>
    public abstract class OnlineService : DataService
    {
        private static bool initialized;
        private static readonly Common secureServer = new Common();
        private static readonly Common unsecuredServer = new Common();
        private static readonly UrlLocator urlLocator = new UrlLocator();
        public const string ServicesUrl = "https://services.billing-vendor.example/";
        public const string ActivateOnlinePurchaseTemplateUrl = ServicesUrl + "payment/config/activate-online-purchase-{0}.txt";
        public const string BuyNowLinkTemplateUrl = ServicesUrl + "payment/order.aspx?id={0}";

         [Transactional(TransactionMode.Inherits)]
        protected CreationService Create
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<CreationService>(); }
        }

        [Transactional(TransactionMode.Inherits)]
        protected LookupService Lookup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Session.GetService<LookupService>(); }
        }

	    /// <summary>
	    /// Gets the server used for talking to the Galsarix server.
	    /// </summary>
	    [Transactional(TransactionMode.Inherits)]
	    public static Common Server
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                lock (urlLocator)
                {
                    // The URLs are resolved once per process under the lock, so concurrent first
                    // calls cannot both write the Url fields.
                    if (!initialized)
                    {
                        unsecuredServer.Url = urlLocator.GetUnsecuredCommonUrl();
                        secureServer.Url = urlLocator.GetSecuredCommonUrl();
                        initialized = true;
                    }
                }
                // The secured endpoint is preferred; the unsecured one is used only when the
                // locator returns no secured URL.
                return string.IsNullOrEmpty(secureServer.Url) ? unsecuredServer : secureServer;
            }
        }

        /// <summary>
        /// Gets all locally available FsAccounts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<FsAccount> GetFsAccounts()
        {
            QueryResult queryResult = Session.CreateQuery("Select FsAccount Order By {Email}").Execute();
            return new List<FsAccount>(queryResult.CastEnumerable<FsAccount>());
        }

        /// <summary>
        /// Finds the first locally available FsAccount with the given email. 
        /// </summary>
        /// <param name="email">The email.</param>
        /// <returns>The FsAccount, or <c>null</c> if there is no FsAccount available.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FsAccount FindFsAccountLocally(string email)
        {
            Query query = Session.CreateQuery("Select FsAccount Where {Email} = @email");
            query.Parameters.Add("@email", email);
            QueryResult queryResult = query.Execute();
            // Zero matches and more than one match both return null, so a duplicated email is
            // treated the same as an unknown one.
            if (queryResult.Count != 1) return null;
            return (FsAccount) queryResult[0];
        }

        /// <summary>
        /// Finds the locally available FsAccount with the given user account ID. 
        /// </summary>
        /// <param name="userAccountID">The user account ID.</param>
        /// <returns>The FsAccount, or <c>null</c> if there is no FsAccount available.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FsAccount FindFsAccountLocally(int userAccountID)
        {
            Query query = Session.CreateQuery("Select FsAccount Where {UserAccountID} = @id");
            query.Parameters.Add("@id", userAccountID);
            QueryResult queryResult = query.Execute();
            // As with the email lookup, duplicates yield null rather than an arbitrary match.
            if (queryResult.Count != 1) return null;
            return (FsAccount)queryResult[0];
        }
        
        /// <summary>
        /// Returns <c>true</c> if the given license key is valid; otherwise <c>false</c>.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="uniqueIdentifier">A unique identifier based on the organisation or company name,
        /// see <see cref="GetUniqueIdentifier"/>.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="key"/> is <c>null</c>.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsLicenseKeyValid(string key, string uniqueIdentifier)
        {
            FsProduct fsProduct;
            bool isTrial;
            bool extended;
            int customerNumber;
            DateTime validFrom;
            DateTime validUntil;
            bool isValid = LicenseKey.ResolveKey(key, uniqueIdentifier, false, 
                out fsProduct, out isTrial, out extended, out customerNumber, out validFrom, out validUntil);
            // A key that resolves correctly but is issued for another product is still reported as
            // invalid.
            return isValid && (fsProduct == FsProduct.GalsarixFaktura_Dutch);
        }

        /// <summary>
        /// Registers the license key.
        /// If the company profile was not registered yet, it will be created as well.
        /// </summary>
        /// <param name="country">The country. Only used if the related company profile is not found.</param>
        /// <param name="key">The key.</param>
        /// <param name="name">The company name.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="orgNumber">The organisation number.</param>
        /// <returns>The license, or <c>null</c>, if the license could not be registered.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="key"/> is <c>null</c>.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual License RegisterLicenseKey(Country country, string key, string name, string postalCode, string orgNumber)
        {
            return RegisterLicenseKey(country, null, key, name, postalCode, orgNumber);
        }

        /// <summary>
        /// Registers the license key.
        /// If the company profile was not registered yet, it will be created as well.
        /// </summary>
        /// <param name="country">The country. Only used if the related company profile is not found.</param>
        /// <param name="fsAccount">The Galsarix account.</param>
        /// <param name="key">The key.</param>
        /// <param name="name">The company name.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="orgNumber">The organisation number.</param>
        /// <returns>The license, or <c>null</c>, if the license could not be registered.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="key"/> is <c>null</c>.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual License RegisterLicenseKey(Country country, FsAccount fsAccount, string key, string name, string postalCode, string orgNumber)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (name == null) throw new ArgumentNullException("name");

            Query existingLicenseQuery = Session.CreateQuery("Select License Where {Key} = @key");
            existingLicenseQuery.Parameters.Add("@key", key);
            QueryResult existingLicenseQueryResult = existingLicenseQuery.Execute();
            // An already stored key is returned as is, without resolving it again or checking its
            // validity dates.
            if (existingLicenseQueryResult.Count > 0)
                return (License) existingLicenseQueryResult[0];

            FsProduct fsProduct;
            bool isTrial;
            bool hasExtended;
            int customerNumber;
            DateTime validFrom;
            DateTime validUntil;
            // The identifier must match the one used when the key was issued, so the same name and
            // postal code normalisation has to be applied here. For example, postal code " 1234 AB
            // " gives "1234 AB|" followed by the normalised name.
            string uniqueIdentifier = GetUniqueIdentifier(name, postalCode);
            bool isValid = LicenseKey.ResolveKey(key, uniqueIdentifier, false, 
                out fsProduct, out isTrial, out hasExtended, out customerNumber, out validFrom, out validUntil);
            // Keys that have expired before today are not stored, and the method returns null; a
            // key valid until today is still accepted.
            if (isValid && (fsProduct == FsProduct.GalsarixFaktura_Dutch) && (validUntil >= DateTime.Today))
            {
                // Security checks are disabled here because creating the profile and license may
                // have to happen before the current user has rights on them.
                using (CreateSecurityDisabler())
                {
                    // The customer number from the key decides which profile the license belongs
                    // to; the country is used only when a new profile must be created.
                    CompanyProfile profile = Lookup.CompanyProfile(customerNumber) ?? Create.CompanyProfile(country, customerNumber, name);
                    return Create.License(profile, validFrom, validUntil, isTrial, hasExtended, uniqueIdentifier, key);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets an identifier based on the given name and postal code.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUniqueIdentifier(string name, string postalCode)
        {
            // A null postal code becomes empty, so the identifier still starts with the separator.
            return (postalCode ?? string.Empty).Trim() + "|" + LicenseKey.NormalizeCompanyName(name);
        }
        
        /// <summary>
        /// Gets all locally available CompanyProfiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<CompanyProfile> GetCompanyProfiles()
        {
            QueryResult result = Session.CreateQuery("Select CompanyProfile").Execute();
            List<CompanyProfile> companyProfiles = new List<CompanyProfile>(result.Count);
            foreach (CompanyProfile cp in result)
                companyProfiles.Add(cp);

            return companyProfiles;
        }

        /// <summary>
        /// Gets the release data of the latest product release.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ProductReleaseData GetReleaseData()
        {
            try
            {
                Version version = DataConnectionBase.CurrentVersion;

                ProductReleaseData data = Server.GetProductReleaseData(SharedCredentials,
                    version.Major, version.Minor, version.Build, version.Revision);

                if (data != null)
                    LinkWrappers(data);

                return data;
            }
            catch(Exception ex)
            {
                Exception resolved = ConvertException(ex);
                // Known service faults are rethrown as their typed exceptions; anything else is
                // rethrown with its original stack trace.
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Synchronises all licenses of the given company profile with the server.
        /// </summary>
        /// <param name="cp">The company profile.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UpdateLicenses(CompanyProfile cp)
        {
            try
            {
                // Profiles without an account cannot authenticate against the server, so they are
                // left unchanged.
                if (cp.FsAccount != null)
                {
                    CompanyProfileData data = Server.GetCompanyProfileData(cp.FsAccount.GetCredentials(), cp.Number);

                    // The server's identifier is adopted only when the local one is missing or
                    // empty, so an existing identifier is never overwritten.
                    if (string.IsNullOrEmpty(cp.UniqueId) || cp.UniqueId == Guid.Empty.ToString())
                        cp.SetUniqueId(data.UniqueId);

                    cp.UseLicenseDependentData(data);

                    List<License> result = new List<License>();
                    foreach (LicenseData licenseData in data.Licenses)
                    {
                        // RegisterLicenseKey returns existing local licenses as they are, so the
                        // result list contains the stored entities that the check below compares
                        // against; it may also contain null for keys that could not be registered.
                        result.Add(
                            RegisterLicenseKey(cp.Country, cp.FsAccount, licenseData.Key, cp.Name, cp.Address.PostalCode,
                                               data.OrganisationNumber));
                    }


                    // Local licenses the server no longer lists are removed. Removal happens by
                    // index while the loop reads Count on every pass, so this depends on how the
                    // collection behaves when an entity is removed.
                    for (int i = 0; i < cp.Licenses.Count; i++)
                    {
                        if (!result.Contains(cp.Licenses[i]))
                            cp.Licenses[i].Remove();
                    }
                }
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Synchronises all licenses of all company profiles with the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.TransactionRequired)]
        public virtual void UpdateAllLicenses()
        {
            // Profiles with invalid credentials are skipped so that one stale account does not
            // stop the others from syncing; every other exception aborts the loop.
            foreach (CompanyProfile cp in GetCompanyProfiles())
            {
                try
                {
                    UpdateLicenses(cp);
                }
                catch (InvalidCredentialsException)
                {
                }
            }
        }
        
        /// <summary>
        /// Try to get a test license for the company profile with the given number. 
        /// </summary>
        /// <param name="cp"></param>
        /// <returns>The license that has been created</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual LicenseData TryGetTestLicense(CompanyProfile cp)
        {
            LicenseTemplateData result = null;
            LicenseTemplateData[] templates = Server.GetAvailableLicenseTemplates(cp.FsAccount.GetCredentials(), cp.Number, FsProduct.GalsarixFaktura_Dutch);
            foreach (LicenseTemplateData template in templates)
            {
                // Only free trial templates qualify; among them the one whose calculated end date
                // is latest wins.
                if (template.Trial && (template.Price == 0.00m))
                {
                    if (result == null || (template.ValidUntilCalculated > result.ValidUntilCalculated))
                        result = template;
                }
            }
            // Null means the server offers no free trial for this profile.
            if (result == null)
                return null;

            return RequestLicense(cp, result.Id, null, null);
        }

        /// <summary>
        /// Sends a 'Password Forgotten' email to the given email within the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PasswordForgotten(string email)
        {
            try
            {
                // SharedCredentials creates a new instance on every read, so setting the email
                // here does not affect other callers.
                Credentials credentials = SharedCredentials;
                credentials.Email = email;
                Server.PasswordForgotten(credentials);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Creates <see cref="Credentials"/> with
        /// <see cref="Credentials.Product"/> set to
        /// <see cref="FsProduct.GalsarixFaktura_Dutch"/>.
        /// </summary>
        public static Credentials SharedCredentials
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new Credentials {Product = FsProduct.GalsarixFaktura_Dutch}; }
        }

        /// <summary>
        /// Gets the available license templates for the given customer number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IList<LicenseTemplateData> GetAvailableLicenseTemplates(FsAccount account, int customerNumber)
        {
            LicenseTemplateData[] templates = Server.GetAvailableLicenseTemplates(account.GetCredentials(), customerNumber, FsProduct.GalsarixFaktura_Dutch);
            return new List<LicenseTemplateData>(templates).AsReadOnly();
        }

        /// <summary>
        /// Requests a license for the given company profile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual LicenseData RequestLicense(CompanyProfile companyProfile, long licenseTemplateId, Address address, PaymentInfo paymentInfo)
        {
            License license;
            return RequestLicense(companyProfile, licenseTemplateId, address, paymentInfo, out license);
        }

        /// <summary>
        /// Requests a license for the given company profile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual LicenseData RequestLicense(CompanyProfile companyProfile, long licenseTemplateId, Address address, PaymentInfo paymentInfo, out License license)
        {
            if (companyProfile == null) throw new ArgumentNullException("companyProfile");

            try
            {
                LicenseData data = Server.RequestLicenseEx(companyProfile.FsAccount.GetCredentials(), companyProfile.Number, licenseTemplateId, address, paymentInfo);
                // The server data must be linked before nested objects such as the company profile
                // are read, so that shared references resolve to one instance.
                LinkWrappers(data);

                CompanyProfileData cpData = data.CompanyProfile;
                // The key is registered locally under the name and postal code the server returns,
                // so the unique identifier matches the one the server issued the key for.
                license = RegisterLicenseKey(companyProfile.Country, companyProfile.FsAccount, data.Key, cpData.Name, cpData.PostalCode, cpData.OrganisationNumber);

                return data;
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Links all data wrappers.
        /// </summary>
        /// <param name="wrapper">The root.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LinkWrappers(object wrapper)
        {
            // Linking works in two passes: first collect every unlinked wrapper by LinkingId, then
            // replace linked placeholders with those instances. Both passes must run over the same
            // root.
            Dictionary<int, DataObjectWrapper> wrappers = new Dictionary<int, DataObjectWrapper>();
            GetAllWrappers(wrapper, wrappers);

            List<object> wrapped = new List<object>();
            LinkWrappers(wrapper, wrappers, wrapped);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetAllWrappers(object wrapper, Dictionary<int, DataObjectWrapper> wrappers)
        {
            if (wrapper is DataObjectWrapper)
            {
                DataObjectWrapper dow = (DataObjectWrapper)wrapper;
                // Wrappers that are already linked are placeholders pointing at another instance,
                // so only unlinked ones are collected as targets; the key check also stops cycles
                // during this first pass.
                if (!dow.IsLinked && !wrappers.ContainsKey(dow.LinkingId))
                {
                    wrappers.Add(dow.LinkingId, dow);

                    PropertyInfo[] properties = wrapper.GetType().GetProperties();
                    foreach (PropertyInfo info in properties)
                    {
                        GetAllWrappers(info.GetValue(wrapper, null), wrappers);
                    }
                }
            }
            else if (wrapper is Array && wrapper.GetType().HasElementType)
            {
                // Only arrays whose element type is DataObjectWrapper or a subclass of it are
                // walked; arrays of other types are skipped.
                if (wrapper.GetType().GetElementType().IsSubclassOf(typeof(DataObjectWrapper)) || (wrapper.GetType().GetElementType() == typeof(DataObjectWrapper)))
                {
                    Array array = (Array)wrapper;
                    foreach (DataObjectWrapper dow in array)
                    {
                        GetAllWrappers(dow, wrappers);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LinkWrappers(object wrapper, Dictionary<int, DataObjectWrapper> wrappers, List<object> wrapped)
        {
            // The visited list stops the walk from looping when wrappers reference each other in a
            // cycle; it compares by reference equality, so each object instance is walked once.
            if (!wrapped.Contains(wrapper))
            {
                wrapped.Add(wrapper);

                PropertyInfo[] properties = wrapper.GetType().GetProperties();
                foreach (PropertyInfo info in properties)
                {
                    var value = info.GetValue(wrapper, null);
                    if (value is DataObjectWrapper)
                    {
                        DataObjectWrapper dow = (DataObjectWrapper)value;
                        // A linked wrapper is a placeholder; it is swapped for the collected
                        // instance with the same LinkingId so that every reference points at one
                        // shared object.
                        if (dow.IsLinked && wrappers.ContainsKey(dow.LinkingId))
                        {
                            dow = wrappers[dow.LinkingId];
                            info.SetValue(wrapper, dow, null);
                        }
                        // After the swap the value may be the replacement instance, which is
                        // walked in turn so that its own properties get linked as well.
                        if (dow != null)
                            LinkWrappers(dow, wrappers, wrapped);
                    }
                    else if (value is Array && value.GetType().HasElementType)
                    {
                        if (value.GetType().GetElementType().IsSubclassOf(typeof (DataObjectWrapper)) || (value.GetType().GetElementType() == typeof(DataObjectWrapper)))
                        {
                            Array array = (Array) value;
                            for (int i = 0;i < array.Length;i++)
                            {
                                DataObjectWrapper dow = (DataObjectWrapper)array.GetValue(i);
                                // Array elements are replaced in place through SetValue, so the
                                // array the parent holds ends up containing the shared instances.
                                if (dow != null && dow.IsLinked && wrappers.ContainsKey(dow.LinkingId))
                                {
                                    dow = wrappers[dow.LinkingId];
                                    array.SetValue(dow, i);
                                }
                                if (dow != null)
                                    LinkWrappers(dow, wrappers, wrapped);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the given exception to an exception aware of Galsarix exceptions.
        /// </summary>
        /// <param name="ex">The exception to convert.</param>
        /// <returns>The converted exception, if possible; otherwise, <paramref name="ex"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Exception ConvertException(Exception ex)
        {
            if (ex is WebException)
            {
                // Any transport failure is reported as an inability to reach the server, whatever
                // its cause.
                return new CantConnectToFsException(ex);
            }
            if (ex is SoapException)
            {
                SoapException soapException = (SoapException)ex;

                // Known faults are identified by the name of the first element inside the SOAP
                // detail; the attributes each case reads are expected to be present on that
                // element.
                if (soapException.Detail.FirstChild != null)
                {
                    string id = soapException.Detail.FirstChild.Name;

                    switch (id)
                    {
                        case "InvalidEmailAddress":
                            return new EmailAddressNotValidException(soapException.Detail.FirstChild.Attributes["Email"].Value);
                        case "InvalidCredentials":
                            return new InvalidCredentialsException();
                        case "OrganisationNumberAlreadyExists":
                            return new OrganisationNumberAlreadyExistsException(soapException.Detail.FirstChild.Attributes["OrganisationNumber"].Value, soapException.Detail.FirstChild.Attributes["Email"].Value, soapException.Detail.FirstChild.Attributes["CompanyName"].Value);
                        case "LicenseIsDenied":
                            return new LicenseIsDeniedException(bool.Parse(soapException.Detail.FirstChild.Attributes["Trial"].Value), bool.Parse(soapException.Detail.FirstChild.Attributes["AlreadyRequested"].Value));
                        case "EmailIsAlreadyRegistered":
                            return new EmailIsAlreadyRegisteredException(soapException.Detail.FirstChild.Attributes["Email"].Value);
                        case "EmailIsNotRegistered":
                            return new EmailIsNotRegisteredException(soapException.Detail.FirstChild.Attributes["Email"].Value);
                        case "LicenseTemplateNotFound":
                            return new LicenseTemplateNotFoundException();
                        case "FsUserMessage":
                            return new Alrato.Common.Exceptions.UserMessageException(soapException.Detail.FirstChild.InnerText);
                    }
                }
            }
            // Unrecognised faults and all other exceptions come back unchanged, which callers
            // detect by reference comparison.
            return ex;
        }

        /// <summary>
        /// Returns <c>true</c> if there's a user account with the given email and password;
        /// otherwise <c>false</c>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool AreCredentialsValid(string email, string password)
        {
            return AreCredentialsValid(new Credentials
            {
                Email = email,
                Password = password,
                Product = FsProduct.GalsarixFaktura_Dutch
            });
        }
        /// <summary>
        /// Returns <c>true</c> if there's a user account with the given email and password;
        /// otherwise <c>false</c>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool AreCredentialsValid(Credentials credentials)
        {
            try
            {
                return Server.AreCredentialsValid(credentials);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        } 

        /// <summary>
        /// Tries to sign in with the given credentials as a user.
        /// </summary>
        /// <returns>The user account info, or <c>null</c> if the sign in faild.</returns>
        /// <exception cref="InvalidCredentialsException">If credentials are invalid.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FsAccount SignIn(string email, string password)
        {
            return SignIn(new Credentials
            {
                Email = email,
                Password = password,
                Product = FsProduct.GalsarixFaktura_Dutch
            });
        }

        /// <summary>
        /// Tries to sign in with the given credentials as a user.
        /// </summary>
        /// <returns>The user account info, or <c>null</c> if the sign in faild.</returns>
        /// <exception cref="InvalidCredentialsException">If credentials are invalid.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FsAccount SignIn(Credentials credentials)
        {
            try
            {
                // Credentials are checked before account data is fetched, so invalid credentials
                // raise the typed exception rather than failing later.
                if (!AreCredentialsValid(credentials)) throw new InvalidCredentialsException();

                UserAccountData data = Server.GetUserAccountData(credentials);
                LinkWrappers(data);

                // The account is matched by server user id rather than email, so an email changed
                // on the server updates the existing local record.
                FsAccount account = FindFsAccountLocally(data.UserAccountID);
                if (account != null)
                    account.Update(data, credentials.Password);
                else
                    account = FsAccount.Create(Session, data, credentials.Password);

                return account;
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Creates a new FsAccount with online created credentials and the email. Returns
        /// the locally available FsAccount if there was one registered already. 
        /// </summary>
        /// <param name="email">The email.</param>
        /// <returns>A new FsAccount with the given email.</returns>
        /// <exception cref="EmailIsAlreadyRegisteredException">If there was already a 
        /// different account with the given email (locally an on the server.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FsAccount CreateEmailAccount(string email)
        {
            try
            {
                // An existing local account with the email is returned without contacting the
                // server.
                FsAccount account = FindFsAccountLocally(email);
                if (account != null)
                    return account;

                UserAccountData data = Server.CreateUserAccount(SharedCredentials, email);
                LinkWrappers(data);

                // The password generated by the server is stored with the new local account,
                // because the caller never supplied one.
                return FsAccount.Create(Session, data, data.Password);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Registers the given company profile info with the server and creates a CompanyProfile record.
        /// </summary>
        /// <param name="account">The Galsarix account.</param>
        /// <param name="country">The country.</param>
        /// <param name="name">The name.</param>
        /// <param name="address1">The address 1.</param>
        /// <param name="address2">The address 2.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="city">The city.</param>
        /// <param name="telephone">The telephone.</param>
        /// <param name="email">The email.</param>
        /// <param name="organisationNumber">The organisation number.</param>
        /// <param name="activationCode">The unique ID of the online purchase of the license.</param>
        /// <returns>The profile.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CompanyProfile RegisterCompanyProfile(FsAccount account, Country country, string name, string address1, string address2, string postalCode, string city, string telephone, string email, string organisationNumber, string activationCode)
        {
            try
            {
                CompanyProfileData data;
                // A purchase activation code selects the extended call, which takes the parameters
                // as one object.
                if (string.IsNullOrEmpty(activationCode))
                {
                    data = Server.CreateCompanyProfile(account.GetCredentials(), country.CountryCode, name, address1, address2, postalCode, city, telephone, email, organisationNumber);
                }
                else
                {
                    CreateCompanyProfileParams parameters = new CreateCompanyProfileParams();
                    parameters.ActivationCode = activationCode;
                    parameters.Address1 = address1;
                    parameters.Address2 = address2;
                    parameters.City = city;
                    parameters.CountryCode = country.CountryCode;
                    parameters.Email = email;
                    parameters.Name = name;
                    parameters.OrganisationNumber = organisationNumber;
                    parameters.PostalCode = postalCode;
                    parameters.Telephone = telephone;
                    data = Server.CreateCompanyProfileEx(account.GetCredentials(), parameters);
                }
                LinkWrappers(data);

                return CreateCompanyProfileLocally(account, data);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Registers the additional info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RegisterAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices)
        {
            try
            {
                Server.RegisterAdditionalCompanyProfileSettings(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Registers the additional info. (Including GDPR consents)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RegisterAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices, bool consent, DateTime consentDate)
        {
            try
            {
                Server.RegisterAdditionalCompanyProfileSettingsGdpr(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices, consent, consentDate);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Updates the additional info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UpdateAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices)
        {
            try
            {
                Server.UpdateAdditionalCompanyProfileSettings(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Updates the additional info. (Including GDPR)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UpdateAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices, bool consent, DateTime consentDate)
        {
            try
            {
                Server.UpdateAdditionalCompanyProfileSettingsGdpr(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices, consent, consentDate);
            }
            catch (Exception ex)
            {
                Exception resolved = ConvertException(ex);
                if (resolved != ex)
                    throw resolved;
                throw;
            }
        }

        /// <summary>
        /// Creates a CompanyProfile from the given server data, or uses the existing local profile
        /// with the same number, and synchronises its licenses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Transactional(TransactionMode.TransactionRequired)]
        public virtual CompanyProfile CreateCompanyProfileLocally(FsAccount account, CompanyProfileData data)
        {
            if (account == null) throw new ArgumentNullException("account");
            if (data == null) throw new ArgumentNullException("data");

            Query query = Session.CreateQuery("Select CompanyProfile Where {Number} = @number");
            query.Parameters.Add("@number", data.Number);
            QueryResult result = query.Execute();

            CompanyProfile cp;
            if (result.Count == 0)
            {
                // Only a newly created profile is bound to the given account; an existing profile
                // keeps the account it already has.
                cp = Create.CompanyProfile(data);
                cp.FsAccount = account;
            }
            else
            {
                cp = (CompanyProfile) result[0];
            }

            // License sync failures, of any kind, are ignored here so the profile is still
            // returned when the server is unreachable.
            try
            {
                UpdateLicenses(cp);
            }
            catch
            {
                // Can not reach the server, don't mind
            }

            return cp;
        }

        /// <summary>
        /// Gets the send providers for the given company profile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SendProviderInfo[] GetSendProviders(FsAccount account, int companyProfileNumber)
        {
            return Server.GetSendProvidersForCompany(account.GetCredentials(), companyProfileNumber);
        }

        /// <summary>
        /// Sends a batch with documents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SendBatch(CompanyProfile companyProfile, string sendProviderKey, IEnumerable<InvoiceInfo> invoices, IEnumerable<CreditNoteInfo> creditNotes, IEnumerable<CancellationNoteInfo> cancellationNotes, IEnumerable<ReminderWithHistoryInfo> remindersWithHistory, IEnumerable<ReminderInfo> reminders)
        {
            BatchInfo batchInfo = new BatchInfo
            {
                CompanyProfileNumber = companyProfile.Number,
                SendProviderKey=sendProviderKey,
                Creditor = new CreditorInfo
                {
                    Address = Core.TOs.AddressTO.MapToDTO(companyProfile.Address),
                    Name = companyProfile.Name
                }
            };

            // Only the first bank account is sent as the creditor's account.
            if (companyProfile.BankAccounts.Count >= 1)
            {
                Entities.BankAccount bankAccount = companyProfile.BankAccounts[0];
                batchInfo.Creditor.BankAccount = new Alrato.Common.CommonService.BankAccount
                {
                    AccountNumber = bankAccount.AccountNumber,
                    Bank = bankAccount.BankName,
                    Bic = bankAccount.BIC,
                    Iban = bankAccount.IBAN,
                    Owner = bankAccount.AccountHolder
                };
            }

            // The tax number is preferred; the VAT number is used only when the tax number is null
            // or empty.
            batchInfo.Creditor.OrganisationNumber = companyProfile.TaxNumber;
            if (string.IsNullOrEmpty(batchInfo.Creditor.OrganisationNumber))
            {
                batchInfo.Creditor.OrganisationNumber = companyProfile.VatNumber;
            }

            // Null collections leave the matching batch field unset rather than empty; each
            // sequence is enumerated once here.
            if (invoices != null)
                batchInfo.Invoices = new List<InvoiceInfo>(invoices).ToArray();
            if (creditNotes != null)
                batchInfo.CreditNotes = new List<CreditNoteInfo>(creditNotes).ToArray();
            if (cancellationNotes != null)
                batchInfo.CancellationNotes = new List<CancellationNoteInfo>(cancellationNotes).ToArray();
            if (remindersWithHistory != null)
                batchInfo.RemindersWithHistory = new List<ReminderWithHistoryInfo>(remindersWithHistory).ToArray();
            if (reminders != null)
                batchInfo.Reminders = new List<ReminderInfo>(reminders).ToArray();

            return SendBatch(companyProfile.FsAccount, batchInfo);
        }

        /// <summary>
        /// Sends the batch.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="batchInfo">The batch info.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SendBatch(FsAccount account, BatchInfo batchInfo)
        {
            // Failures surface as exceptions from the service call, so true is the only value this
            // method returns.
            Server.SendBatch(account.GetCredentials(), batchInfo);
            return true;
        }

        /// <summary>
        /// Saves the attachment.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <param name="companyProfileNumber">The company profile number.</param>
        /// <param name="attachment">The attachment.</param>
        /// <param name="id">The identifier.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SaveAttachment(Credentials credentials, int companyProfileNumber, Alrato.Common.CommonService.FileInfo attachment, string id)
        {
            Server.SaveAttachment(credentials, companyProfileNumber, attachment, id);
        }

        /// <summary>
        /// Gets the attachment data.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <param name="companyProfileNumber">The company profile number.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] GetAttachmentData(Credentials credentials, int companyProfileNumber, string id)
        {
            return Server.GetAttachmentData(credentials, companyProfileNumber, id);
        }

        /// <summary>
        /// Gets the locally available FsAccount with the given user account ID or
        /// creates a new one from the given data. 
        /// </summary>
        /// <param name="account">The account data.</param>
        /// <returns>A new FsAccount with the given data.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FsAccount GetFsAccount(UserAccountData account)
        {
            if (account == null) throw new ArgumentNullException("account");

            return FindFsAccountLocally(account.UserAccountID) ?? Session.CreateObject<FsAccount>(account);
        }

        /// <summary>
        /// Requests a company profile address change.
        /// </summary>
        /// <exception cref="OrganisationNumberAlreadyExistsException">If there is already a
        /// company profile on the server with the new organisation number.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RequestCompanyAddressChange(CompanyProfile companyProfile, string companyName, string address1, string address2, string postalCode, string city, out bool needsVerification)
        {
            // The server returns false when the change must be verified first; the licenses are
            // synced afterwards in either case.
            needsVerification = !Server.ChangeCompanyProfile(companyProfile.FsAccount.GetCredentials(), companyProfile.Number, companyName, address1, address2, postalCode, city);
            UpdateLicenses(companyProfile);
        }
    }
}
