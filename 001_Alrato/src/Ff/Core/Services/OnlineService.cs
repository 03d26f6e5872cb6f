/*
 * Provides the base for services that call the remote common web service and mirror its results
 * into the local DataObjects.NET session as accounts, company profiles and licenses. The static
 * Server property sets the URLs of two shared proxies on first use and returns the secure one
 * whenever it has a URL. Most remote calls follow the same path: build credentials, call Server,
 * run LinkWrappers over the returned graph so placeholder references become the full objects, then
 * create or update local entities, with any exception passed through ConvertException. License
 * keys are resolved offline by LicenseKey.ResolveKey, and RegisterLicenseKey stores a License only
 * for keys that resolve, match the fixed product and have not ended.
 */
using System;
using System.Collections.Generic;
using Alrato.Common;
using Alrato.Ff.Core.Entities;
using Alrato.Common.CommonService;
using System.Web.Services.Protocols;
using Alrato.Common.UrlLocator;
using System.Reflection;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.TOs;
using DataObjects.NET.Attributes;
using DataObjects.NET;

namespace Alrato.Ff.Core.Services
{
	/// <summary>
	/// Abstract base that adds remote-server access to DataService; every local query and entity
	/// creation here goes through the inherited Session.
	/// </summary>
	public abstract class OnlineService : DataService
	{
        /// <summary>
        /// Both proxies are static, so all instances in the process share them; their Url is
        /// assigned once inside Server, and secureServer is returned whenever its Url is not null
        /// or empty.
        /// </summary>
        private static readonly Alrato.Common.CommonService.Common secureServer = new Alrato.Common.CommonService.Common();
        private static readonly Alrato.Common.CommonService.Common unsecuredServer = new Alrato.Common.CommonService.Common();
        /// <summary>
        /// Supplies both service URLs and also serves as the lock object for the one-time URL setup
        /// in Server.
        /// </summary>
        private static readonly UrlLocator urlLocator = new UrlLocator();

        /// <summary>
        /// The two template constants below are built from this base at compile time and each take
        /// a single {0} placeholder for string.Format.
        /// </summary>
        public const string ServicesUrl = "https://services.vendor.example/";

        /// <summary>
        /// Url template for payment configuration that activates online purchase.
        /// </summary>
        public const string ActivateOnlinePurchaseTemplateUrl = ServicesUrl + "payment/config/activate-online-purchase-{0}.txt";

        /// <summary>
        /// Url template for the order page of the buy now link.
        /// </summary>
        public const string BuyNowLinkTemplateUrl = ServicesUrl + "payment/order.aspx?id={0}";

        /// <summary>
        /// GetService<CreationService>
        /// </summary>
        [Transactional(TransactionMode.Default)]
        protected CreationService Create
        {
            // Asks the session for the CreationService on every read; RegisterLicenseKey and
            // CreateCompanyProfileLocally use it to make new entities.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
            {
                return Session.GetService<CreationService>();
            }
        }

        /// <summary>
        /// GetService<LookupService>
        /// </summary>
        [Transactional(TransactionMode.Default)]
        protected LookupService Lookup
        {
            // Asks the session for the LookupService on every read; RegisterLicenseKey uses it to
            // find an existing company profile by customer number before creating one.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
            {
                return Session.GetService<LookupService>();
            }
        }

        /// <summary>
        /// Set to true under the urlLocator lock once both proxy URLs are assigned; nothing in this
        /// class sets it back, so the locator is consulted only once per process.
        /// </summary>
        private static bool initialized;

        /// <summary>
        /// Connection to the Alrato Server.
        /// If the connection is not initialized yet everything gets set up.
        /// </summary>
        [Transactional(TransactionMode.Default)]
        public static Alrato.Common.CommonService.Common Server
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
            {
                // The lock keeps two threads that read Server at the same moment from both running
                // the URL setup; after the first call the block is only a flag check.
                lock (urlLocator)
                {
					if (!initialized)
					{
						unsecuredServer.Url = urlLocator.GetUnsecuredCommonUrl();
						secureServer.Url = urlLocator.GetSecuredCommonUrl();
						initialized = true;
					}
                }

				// A null or empty secured URL from the locator means every call in this class goes
				// through unsecuredServer instead.
				if (!string.IsNullOrEmpty(secureServer.Url))
					return secureServer;
				else
					return unsecuredServer;
            }
        }


		#region FsAccount

		/// <summary>
        /// Returns all locally available FsAccount objects.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual List<FsAccount> GetFsAccounts()
        {
            // Queries every FsAccount ordered by Email, casts the results and copies them into a
            // new list the caller may change freely.
            return new List<FsAccount>(Alrato.Data.Utils.CastEnumerable<FsAccount>(Session.CreateQuery("Select FsAccount Order By {Email}").Execute()));
        }

        /// <summary>
        /// Returns the local FsAccount instance with the given email (username).
        /// Null if not found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual FsAccount FindFsAccountLocally(string email)
        {
            // The email is bound as the @email parameter rather than written into the query text.
            Query query = Session.CreateQuery("Select FsAccount Where {Email} = @email");
            query.Parameters.Add("@email", email);
            QueryResult result = query.Execute();

            // Exactly one hit is required: zero hits and several hits with the same email both
            // give null, so a caller cannot tell a missing account from an ambiguous one.
            if (result.Count != 1)
                return null;
            else
                return (FsAccount)result[0];
        }

        /// <summary>
        /// Returns the local FsAccount instance with the given UserAccountId.
        /// Null if not found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual FsAccount FindFsAccountLocally(int userAccountID)
        {
            Query query = Session.CreateQuery("Select FsAccount Where {UserAccountID} = @id");
            query.Parameters.Add("@id", userAccountID);
            QueryResult result = query.Execute();

            // Same one-hit rule as the email lookup; SignIn and GetFsAccount treat null here as
            // the signal to create a new local account.
            if (result.Count != 1)
                return null;
            else
                return (FsAccount)result[0];
        }

		#endregion

		#region License
		//You should be able to validate the license key without a connection to Alrato services
		/// <summary>
		/// Indicates if a license key is valid.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="uniqueIdentifier"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual bool IsLicenseKeyValid(string key, string uniqueIdentifier)
        {
            // ResolveKey fills all of these outputs, but this method checks only the product;
            // unlike RegisterLicenseKey it does not compare the end date with today.
            FsProduct product;
            bool trial;
            bool runtime;
            int customerNumber;
            DateTime start;
            DateTime end;

            bool isValid = LicenseKey.ResolveKey(key,
												uniqueIdentifier, 
												false, 
												out product, 
												out trial, 
												out runtime, 
												out customerNumber, 
												out start, 
												out end);

			// A key that resolves correctly but belongs to a different FsProduct value still
			// yields false.
			return isValid && product == FsProduct.GalsarixFaktura_Dutch;
        }


        /// <summary>
        /// Overload without an account; it forwards with null for fsAccount and returns whatever
        /// the longer overload returns, including null for a rejected key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual License RegisterLicenseKey(Country country, string key, string name, string postalCode, string orgNumber)
        {
            return RegisterLicenseKey(country, null, key, name, postalCode, orgNumber);
        }


        /// <summary>
        /// Ensures the database has a license entity for the given license key.
        /// <para>Begins a transaction; check Session.CurrentTransaction for errors!</para>
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual License RegisterLicenseKey(Country country, FsAccount fsAccount, string key, string name, string postalCode, string orgNumber)
        {
            // Only key and name are checked for null; a null postalCode is accepted because
            // GetUniqueIdentifier treats it as empty.
            if (key == null)
                throw new ArgumentNullException("key");
            if (name == null)
                throw new ArgumentNullException("name");

            //We just let the database handle the chance two threads want to add the same license.
            //First script to add the license gets accepted, later attempts will fail and get redirected to the license just added by the other thread.

            //First see if license already exists
			Query licenseQuery = Session.CreateQuery("Select License Where {Key} = @key");
			licenseQuery.Parameters.Add("@key", key);
			QueryResult licenses = licenseQuery.Execute();
            // An existing License with the same key is returned as is, without resolving the key
            // again or checking dates; this is what lets UpdateLicenses call this method
            // repeatedly and get the same entity back for a known key.
            if (licenses.Count > 0)
				return (License)licenses[0];

			//Try license itself
            FsProduct product;
            bool trial, runtime;
            int customerNumber;
            DateTime start, end;
			// The identifier ties the key to the company, so the same key with a different name or
			// postal code can fail to resolve.
			string uniqueIdentifier = GetUniqueIdentifier(name, postalCode);

            bool isValid = LicenseKey.ResolveKey(key,
												uniqueIdentifier,
												false,
												out product,
												out trial,
												out runtime,
												out customerNumber,
												out start,
												out end);

			// Three conditions must all hold: the key resolves for this identifier, it is for the
			// fixed product, and its end is today or later, so a key ending today is still
			// accepted while one that ended yesterday returns null.
			if (isValid && product == FsProduct.GalsarixFaktura_Dutch && end >= DateTime.Today)
			{
				License license;

				// The profile lookup and both creations run with the session's security checks
				// disabled, and the disabler is disposed when the using block ends.
				using (CreateSecurityDisabler())
				{
					//First get the company profile, if it exists
					CompanyProfile cp = Lookup.CompanyProfile(customerNumber) ?? Create.CompanyProfile(country, customerNumber, name);
					// The profile is found by the customer number resolved from the key, or
					// created with the given country and name when none exists, and the new
					// License is attached to it with the resolved start, end, trial and runtime
					// values.
					license = Create.License(cp, start, end, trial, runtime, uniqueIdentifier, key);
				}
				return license;
			}
			else
				return null;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static string GetUniqueIdentifier(string name, string postalCode)
		{
			// Example: postal code " 1234 AB " and company name N give "1234 AB|" followed by
			// LicenseKey.NormalizeCompanyName(N); a null postal code gives "|" followed by the
			// normalized name. Only leading and trailing spaces are removed from the postal code.
			return (postalCode ?? String.Empty).Trim() + "|" + LicenseKey.NormalizeCompanyName(name);
		}

        #endregion

        #region CompanyProfile

        /// <summary>
        /// Return all company profiles.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual List<CompanyProfile> GetCompanyProfiles()
        {
            // Loads every CompanyProfile in the session and copies them into a list sized to the
            // result count.
            QueryResult qr = base.Session.CreateQuery("Select CompanyProfile").Execute();
            List<CompanyProfile> r = new List<CompanyProfile>(qr.Count);
            foreach (CompanyProfile cp in qr)
                r.Add(cp);
            return r;
        }

		#endregion

		#region FsServer access

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static ProductReleaseData GetReleaseData()
		{
			try
			{
				// The four parts of the running version are sent with product-only credentials so
				// the server can answer with release data for that version.
				System.Version _revision = Alrato.Ff.Core.DataConnectionBase.CurrentVersion;

				ProductReleaseData data = Server.GetProductReleaseData(SharedCredentials, _revision.Major, _revision.Minor, _revision.Build, _revision.Revision);

				// The server may return null, in which case linking is skipped and null reaches
				// the caller.
				if (data != null) LinkWrappers(data);

				return data;
			}
			catch (Exception ex)
			{
				// ConvertException maps known transport and SOAP faults to specific exceptions;
				// when it hands back the same object, the bare throw rethrows the original with
				// its stack trace intact.
				Exception converted = ConvertException(ex);
				if (converted != ex)
					throw converted;
				else
					throw;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void UpdateLicenses(CompanyProfile cp)
        {
            try
            {
                // Profiles without an account are skipped quietly, because the server call below
                // needs that account's credentials.
                if (cp.FsAccount == null)
                    return;

                // Fetches the server's view of this profile, including its licenses and
                // organisation number, using the profile number as the key.
                CompanyProfileData data = Server.GetCompanyProfileData(cp.FsAccount.GetCredentials(), cp.Number);

                // The server's UniqueId is taken only when the local one is null, empty or equal
                // to the string form of Guid.Empty, so a set local id is never overwritten.
                if (String.IsNullOrEmpty(cp.UniqueId) || cp.UniqueId == Guid.Empty.ToString())
                    cp.SetUniqueId(data.UniqueId);

				///First do the changes to the set that the LicenseMonitor is working with
                cp.UseLicenseDependentData(data);

				///Now try to register all licenses (to get the collection to be in sync)
                List<License> keys = new List<License>();
                // Each key the server lists goes through RegisterLicenseKey, which returns the
                // existing local License or creates a new one; name and postal code come from the
                // local profile, the organisation number from the server data, and a key that
                // fails validation adds null to the list.
                foreach (LicenseData l in data.Licenses)
                    keys.Add(RegisterLicenseKey(cp.Country, cp.FsAccount, l.Key, cp.Name, cp.Address.PostalCode, data.OrganisationNumber));

				///Remove any that are no longer here
                for (int i = 0; i < cp.Licenses.Count; i++)
                {
                    // Contains uses the entities' equality, so a local license stays only if
                    // RegisterLicenseKey returned that same entity for one of the server's keys.
                    if (!keys.Contains(cp.Licenses[i]))
                        cp.Licenses[i].Remove();
                }
            }
            catch (Exception ex)
            {
                // Same conversion and rethrow pattern as in GetReleaseData.
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }		

        /// <summary>
        /// Runs in a new transaction; a profile whose credentials the server rejects is skipped and
        /// the loop moves on, but any other exception ends the whole run.
        /// </summary>
        [Transactional(TransactionMode.New)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void UpdateAllLicenses()
        {
            foreach (CompanyProfile cp in GetCompanyProfiles())
            {
                try
                {
                    UpdateLicenses(cp);
                }
                catch (Alrato.Common.Exceptions.InvalidCredentialsException)
                {
                }
            }
        }


        /// <summary>
        /// Chooses, among the templates the server offers this profile for the fixed product, the
        /// trial template with a price of zero and the latest ValidUntilCalculated; on a tie the
        /// first one seen is kept, since only a strictly later date replaces it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual LicenseData TryGetTestLicense(CompanyProfile cp)
        {
            LicenseTemplateData foundLicense = null;
            foreach (LicenseTemplateData ltd in Server.GetAvailableLicenseTemplates(cp.FsAccount.GetCredentials(), cp.Number, FsProduct.GalsarixFaktura_Dutch))
            {
                if (ltd.Trial == true && ltd.Price == Decimal.Zero)
                {
                    if (foundLicense == null || ltd.ValidUntilCalculated > foundLicense.ValidUntilCalculated)
                        foundLicense = ltd;
                }
            }
            // Null means the server offered no free trial template for this profile.
            if (foundLicense == null)
                return null;

            // The trial is requested without an address or payment info; RequestLicense then
            // registers the returned key locally.
            return RequestLicense(cp, foundLicense.Id, null, null);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void PasswordForgotten(string email)
        {
            try
            {
				// SharedCredentials builds a new object on each read, so setting Email here
				// changes only this local copy.
				Credentials credentials = SharedCredentials;
				credentials.Email = email;

				Server.PasswordForgotten(credentials);
            }
            catch (Exception ex)
            {
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }

        /// <summary>
        /// Credentials carrying only the product and no email or password, used for calls made
        /// before a user is signed in: release data, password reset and account creation.
        /// </summary>
        public static Credentials SharedCredentials
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
			{
				// A new instance on every read, so a caller that fills in fields does not affect
				// later callers.
				return new Credentials() { Product = FsProduct.GalsarixFaktura_Dutch };
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual System.Collections.Generic.IList<LicenseTemplateData> GetAvailableLicenseTemplates(FsAccount account, int customerNumber)
        {
            LicenseTemplateData[] data = Server.GetAvailableLicenseTemplates(account.GetCredentials(), customerNumber, FsProduct.GalsarixFaktura_Dutch);
            // The server array is copied into a list and wrapped read-only, so callers cannot add,
            // remove or replace entries.
            List<LicenseTemplateData> result = new List<LicenseTemplateData>(data);
            return result.AsReadOnly();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual LicenseData RequestLicense(CompanyProfile companyProfile, long licenseTemplateId, Alrato.Common.CommonService.Address address, PaymentInfo paymentInfo)
        {
            License license;
            // Overload for callers that do not need the registered License entity; the out value
            // is discarded.
            return RequestLicense(companyProfile, licenseTemplateId, address, paymentInfo, out license);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual LicenseData RequestLicense(CompanyProfile companyProfile, long licenseTemplateId, Alrato.Common.CommonService.Address address, PaymentInfo paymentInfo, out License license)
        {
            if (companyProfile == null)
                throw new ArgumentNullException("companyProfile");

            try
            {
                // The request is made with the credentials of the profile's FsAccount.
                LicenseData result = Server.RequestLicenseEx(companyProfile.FsAccount.GetCredentials(), companyProfile.Number, licenseTemplateId, address, paymentInfo);
                // Linking runs before result.CompanyProfile is read, so any placeholder in the
                // returned graph has already been replaced by its full object.
                LinkWrappers(result);

                CompanyProfileData cpData = result.CompanyProfile;
                // The key is registered with the name, postal code and organisation number from
                // the server's reply rather than from the local profile; license is null if
                // RegisterLicenseKey rejects the key, while result is still returned.
                license = RegisterLicenseKey(companyProfile.Country, companyProfile.FsAccount, result.Key, cpData.Name, cpData.PostalCode, cpData.OrganisationNumber);

                return result;
            }
            catch (Exception ex)
            {
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }

        /// <summary>
        /// Two passes over an object graph from the server: the first collects every wrapper not
        /// marked IsLinked into a map keyed by LinkingId, the second replaces each IsLinked
        /// placeholder whose LinkingId is in the map. Example: if A.Owner is a full wrapper with
        /// LinkingId 7 and B.Owner is a placeholder with LinkingId 7, afterwards both properties
        /// refer to the same full instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void LinkWrappers(object wrapper)
        {
            Dictionary<int, DataObjectWrapper> wrappers = new Dictionary<int, DataObjectWrapper>();
            GetAllWrappers(wrapper, wrappers);

            // Holds the objects already visited in the second pass, so cycles and shared objects
            // are walked only once.
            List<object> wrapped = new List<object>();
            LinkWrappers(wrapper, wrappers, wrapped);
        }

        /// <summary>
        /// Recurses through every public property of each unlinked wrapper and through arrays whose
        /// element type is DataObjectWrapper or a subclass; other values such as strings, numbers
        /// and other collections are ignored, and null fails both type tests.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void GetAllWrappers(object wrapper, Dictionary<int, DataObjectWrapper> wrappers)
        {
            if (wrapper is DataObjectWrapper)
            {
                DataObjectWrapper dataObject = (DataObjectWrapper)wrapper;
                // Placeholders (IsLinked) are neither collected nor walked; the ContainsKey check
                // makes the first wrapper seen for a LinkingId win and also stops endless
                // recursion on cycles.
                if (!dataObject.IsLinked && !wrappers.ContainsKey(dataObject.LinkingId))
                {
                    wrappers.Add(dataObject.LinkingId, dataObject);
                    foreach (PropertyInfo pi in wrapper.GetType().GetProperties())
                    {
                        GetAllWrappers(pi.GetValue(wrapper, null), wrappers);
                    }
                }
            }
            else if (wrapper is Array && wrapper.GetType().HasElementType)
            {
                // Only arrays whose element type is DataObjectWrapper or derives from it are
                // searched; an object[] is skipped even if it holds wrappers.
                if (wrapper.GetType().GetElementType().IsSubclassOf(typeof(DataObjectWrapper)) || wrapper.GetType().GetElementType() == typeof(DataObjectWrapper))
                {
                    Array arr = (Array)wrapper;
                    // Null elements reach the recursive call and are ignored there by the type
                    // tests.
                    foreach (DataObjectWrapper o in arr)
                    {
                        GetAllWrappers(o, wrappers);
                    }
                }
            }
        }

        /// <summary>
        /// Second pass: visits each object once and rewrites wrapper-valued properties and array
        /// slots in place through reflection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void LinkWrappers(object wrapper, Dictionary<int, DataObjectWrapper> wrappers, List<object> wrapped)
        {
            if (!wrapped.Contains(wrapper))
            {
                // The object is marked as visited before its properties are read, so a back
                // reference to it ends the walk.
                wrapped.Add(wrapper);
                foreach (PropertyInfo pi in wrapper.GetType().GetProperties())
                {
                    object pValue = pi.GetValue(wrapper, null);
                    if (pValue is DataObjectWrapper)
                    {
                        DataObjectWrapper o = (DataObjectWrapper)pValue;
                        // A placeholder is swapped only when its LinkingId was collected in the
                        // first pass; otherwise it stays as it is and is still walked.
                        if (o.IsLinked && wrappers.ContainsKey(o.LinkingId))
                        {
                            // The assignment inside the call also rebinds o, so the recursion
                            // below walks the full object rather than the placeholder.
                            pi.SetValue(wrapper, o = wrappers[o.LinkingId], null);
                        }
                        if (o != null)
                            LinkWrappers(o, wrappers, wrapped);
                    }
                    else if (pValue is Array && pValue.GetType().HasElementType)
                    {
                        if (pValue.GetType().GetElementType().IsSubclassOf(typeof(DataObjectWrapper)) || pValue.GetType().GetElementType() == typeof(DataObjectWrapper))
                        {
                            Array arr = (Array)pValue;
                            // An indexed loop rather than foreach, so a slot can be replaced with
                            // SetValue while walking.
                            for (int i = 0; i < arr.Length; i++)
                            {
                                DataObjectWrapper o = (DataObjectWrapper)arr.GetValue(i);
                                if (o != null)
                                {
                                    if (o.IsLinked && wrappers.ContainsKey(o.LinkingId))
                                    {
                                        // Same swap and rebind as for properties, applied to one
                                        // array slot.
                                        arr.SetValue(o = wrappers[o.LinkingId], i);
                                    }
                                    LinkWrappers(o, wrappers, wrapped);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// A WebException becomes CantConnectToFsException wrapping the original; a SoapException
        /// is mapped by the name of the first child element of its Detail, with extra values read
        /// from that element's attributes. Unknown names, a Detail without children and every other
        /// exception type return ex itself, which callers read as rethrow the original.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static Exception ConvertException(Exception ex)
        {
            if (ex is System.Net.WebException)
            {
                return new CantConnectToFsException(ex);
            }
            else if (ex is SoapException)
            {
                SoapException sEx = (SoapException)ex;
                // A SOAP fault without a detail element falls through to returning ex unchanged.
                if (sEx.Detail.FirstChild != null)
                {
                    // Example: a detail element named LicenseIsDenied with Trial "true" and
                    // AlreadyRequested "false" becomes LicenseIsDeniedException(true, false);
                    // bool.Parse accepts only true or false text, ignoring case.
                    switch (sEx.Detail.FirstChild.Name)
                    {
                        case "InvalidEmailAddress":
                            return new Alrato.Common.Exceptions.EmailAddressNotValidException(sEx.Detail.FirstChild.Attributes["Email"].Value);
                        case "InvalidCredentials":
                            return new Alrato.Common.Exceptions.InvalidCredentialsException();
                        case "OrganisationNumberAlreadyExists":
                            return new Alrato.Common.Exceptions.OrganisationNumberAlreadyExistsException(sEx.Detail.FirstChild.Attributes["OrganisationNumber"].Value, sEx.Detail.FirstChild.Attributes["Email"].Value, sEx.Detail.FirstChild.Attributes["CompanyName"].Value);
                        case "LicenseIsDenied":
                            return new Alrato.Common.Exceptions.LicenseIsDeniedException(bool.Parse(sEx.Detail.FirstChild.Attributes["Trial"].Value), bool.Parse(sEx.Detail.FirstChild.Attributes["AlreadyRequested"].Value));
                        case "EmailIsAlreadyRegistered":
                            return new Alrato.Common.Exceptions.EmailIsAlreadyRegisteredException(sEx.Detail.FirstChild.Attributes["Email"].Value);
                        case "EmailIsNotRegistered":
                            return new Alrato.Common.Exceptions.EmailIsNotRegisteredException(sEx.Detail.FirstChild.Attributes["Email"].Value);
                        case "LicenseTemplateNotFound":
                            return new Alrato.Common.Exceptions.LicenseTemplateNotFoundException();
                        // This fault carries its message as the element's text content instead of
                        // an attribute.
                        case "FsUserMessage":
                            return new Alrato.Common.Exceptions.UserMessageException(sEx.Detail.FirstChild.InnerText);
                    }
                }
            }

            return ex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual bool AreCredentialsValid(string email, string password)
        {
            // Builds credentials for the fixed product from the given email and password.
            Credentials credentials = new Credentials() { Email = email, Password = password, Product = FsProduct.GalsarixFaktura_Dutch };
            return AreCredentialsValid(credentials);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual bool AreCredentialsValid(Credentials credentials)
        {
            try
            {
                // The server answers the check; transport and SOAP faults are converted below like
                // in the other remote calls.
                return Server.AreCredentialsValid(credentials);
            }
            catch (Exception ex)
            {
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual Alrato.Ff.Core.Entities.FsAccount SignIn(string email, string password)
        {
            // Same credential building as AreCredentialsValid, then forwards to the Credentials
            // overload.
            Credentials credentials = new Credentials() { Email = email, Password = password, Product = FsProduct.GalsarixFaktura_Dutch };
            return SignIn(credentials);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual Alrato.Ff.Core.Entities.FsAccount SignIn(Credentials credentials)
        {
            try
            {
                // Validating first means a wrong password raises InvalidCredentialsException
                // before any account data is requested.
                if (!AreCredentialsValid(credentials))
                    throw new Alrato.Common.Exceptions.InvalidCredentialsException();
                UserAccountData data = Server.GetUserAccountData(credentials);
                LinkWrappers(data);
                // The server's UserAccountID decides between updating the matching local account
                // and creating a new one; in both cases the caller's password is passed along with
                // the server data.
                FsAccount fsAccount = FindFsAccountLocally(data.UserAccountID);
                if (fsAccount != null)
                {
                    fsAccount.Update(data, credentials.Password);
                }
                else
                {
                    fsAccount = FsAccount.Create(this.Session, data, credentials.Password);
                }
                return fsAccount;
            }
            catch (Exception ex)
            {
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual FsAccount CreateEmailAccount(string email)
        {
            try
            {
                // A local account with this email is returned without contacting the server; only
                // an email unknown locally leads to a remote account being created.
                FsAccount fsAccount = FindFsAccountLocally(email);
                if (fsAccount != null)
                    return fsAccount;

                UserAccountData data = Server.CreateUserAccount(SharedCredentials, email);
                LinkWrappers(data);
                // The new local account receives the password that came back in the server's data.
                return FsAccount.Create(this.Session, data, data.Password);
            }
            catch (Exception ex)
            {
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual Alrato.Ff.Core.Entities.CompanyProfile RegisterCompanyProfile(FsAccount account, Country country, string name, string address1, string address2, string postalCode, string city, string telephone, string email, string organisationNumber, string activationCode)
        {
            try
            {
                CompanyProfileData cpData;
                // Without an activation code the plain server call is used; with one, the Ex
                // variant receives the same fields bundled in a params object together with the
                // code.
                if (string.IsNullOrEmpty(activationCode))
                {
                    cpData = Server.CreateCompanyProfile(account.GetCredentials(), country.CountryCode, name, address1, address2, postalCode, city, telephone, email, organisationNumber);
                }
                else
                {
                    cpData = Server.CreateCompanyProfileEx(account.GetCredentials(), new CreateCompanyProfileParams {
						ActivationCode = activationCode,
                        Address1 = address1,
						Address2 = address2,
						City = city,
						CountryCode = country.CountryCode,
						Email = email,
						Name = name, 
						OrganisationNumber = organisationNumber,
						PostalCode = postalCode,
						Telephone = telephone
					});
                }
                LinkWrappers(cpData);

                // The local copy is created or reused by the server's profile number, and its
                // licenses are then synced.
                CompanyProfile cp = CreateCompanyProfileLocally(account, cpData);
                return cp;
            }
            catch (Exception ex)
            {
                Exception converted = ConvertException(ex);
                if (converted != ex)
                    throw converted;
                else
                    throw;
            }
        }

		/// <summary>
		/// Sends the extra profile details; the overload taking consent and consentDate uses the
		/// Gdpr server call to send those values as well.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void RegisterAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices)
		{
			try
			{
				Server.RegisterAdditionalCompanyProfileSettings(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices);
			}
			catch (Exception ex)
			{
				Exception converted = ConvertException(ex);
				if (converted != ex)
					throw converted;
				else
					throw;
			}
		}

		/// <summary>
		/// Same as the shorter overload, adding the consent flag and its date to the server call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void RegisterAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices, bool consent, DateTime consentDate)
		{
			try
			{
				Server.RegisterAdditionalCompanyProfileSettingsGdpr(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices, consent, consentDate);
			}
			catch (Exception ex)
			{
				Exception converted = ConvertException(ex);
				if (converted != ex)
					throw converted;
				else
					throw;
			}
		}

		/// <summary>
		/// Update counterpart of RegisterAdditionalCompanyProfileInfo; the overload below also
		/// sends consent and its date.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void UpdateAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices)
		{
			try
			{
				Server.UpdateAdditionalCompanyProfileSettings(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices);
			}
			catch (Exception ex)
			{
				Exception converted = ConvertException(ex);
				if (converted != ex)
					throw converted;
				else
					throw;
			}
		}

		/// <summary>
		/// Same as the shorter update overload, adding the consent flag and its date.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void UpdateAdditionalCompanyProfileInfo(FsAccount account, CompanyProfile companyProfile, string industry, string employees, string expectedInvoices, bool consent, DateTime consentDate)
		{
			try
			{
				Server.UpdateAdditionalCompanyProfileSettingsGdpr(account.GetCredentials(), companyProfile.Number, industry, employees, expectedInvoices, consent, consentDate);
			}
			catch (Exception ex)
			{
				Exception converted = ConvertException(ex);
				if (converted != ex)
					throw converted;
				else
					throw;
			}
		}

        /// <summary>
        /// Runs in a new transaction. A profile new to the session gets the given account assigned;
        /// an existing one with the same Number is returned with whatever account it already has.
        /// </summary>
        [Transactional(TransactionMode.New)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual CompanyProfile CreateCompanyProfileLocally(FsAccount account, CompanyProfileData data)
        {
            if (account == null)
                throw new ArgumentNullException("account");
            if (data == null)
                throw new ArgumentNullException("data");

            //Look to see if the company profile exists locally
            Query query = Session.CreateQuery("Select CompanyProfile Where {Number} = @number");
            query.Parameters.Add("@number", data.Number);
            QueryResult qr = query.Execute();

            CompanyProfile cp;
            if (qr.Count == 0)
            {
                cp = Create.CompanyProfile(data);
                cp.FsAccount = account;
            }
            else
            { //it exists locally already.
                cp = (CompanyProfile)qr[0];
            }
            // Errors of any kind from the license sync are caught and dropped, so the profile is
            // still returned when the server cannot be reached or rejects the credentials.
            try
            {
                UpdateLicenses(cp);
            }
            catch
            {
            }

            return cp;
        }

        #endregion

        #region Batching, Sending & Stuff

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual SendProviderInfo[] GetSendProviders(FsAccount account, int companyProfileNumber)
        {
            // Forwards straight to the server; unlike most calls here, any exception reaches the
            // caller without going through ConvertException.
            return Server.GetSendProvidersForCompany(account.GetCredentials(), companyProfileNumber);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual bool SendBatch(CompanyProfile companyProfile, string sendProviderKey, IEnumerable<InvoiceInfo> invoices, IEnumerable<CreditNoteInfo> creditNotes, IEnumerable<CancellationNoteInfo> cancellationNotes, IEnumerable<ReminderWithHistoryInfo> remindersWithHistory, IEnumerable<ReminderInfo> reminders)
        {
            // Builds one BatchInfo from the profile and the document lists, then sends it with the
            // credentials of the profile's account.
            BatchInfo batchInfo = new BatchInfo();
            batchInfo.CompanyProfileNumber = companyProfile.Number;
            batchInfo.SendProviderKey = sendProviderKey;
            batchInfo.Creditor = new CreditorInfo { Address = AddressTO.MapToDTO(companyProfile.Address), Name = companyProfile.Name };
            // Only the first bank account of the profile is sent; with none, Creditor.BankAccount
            // stays unset.
            if (companyProfile.BankAccounts.Count >= 1)
            {
                Alrato.Ff.Core.Entities.BankAccount bankAccountEntity = companyProfile.BankAccounts[0];
                batchInfo.Creditor.BankAccount = new Alrato.Common.CommonService.BankAccount { AccountNumber = bankAccountEntity.AccountNumber, Bank = bankAccountEntity.BankName, Bic = bankAccountEntity.BIC, Iban = bankAccountEntity.IBAN, Owner = bankAccountEntity.AccountHolder };
            }
            // The tax number is preferred and the VAT number used only when it is null or empty,
            // e.g. an empty TaxNumber and a VatNumber of "X" send "X".
            batchInfo.Creditor.OrganisationNumber = companyProfile.TaxNumber;
            if (string.IsNullOrEmpty(batchInfo.Creditor.OrganisationNumber))
            {
                batchInfo.Creditor.OrganisationNumber = companyProfile.VatNumber;
            }
            // A null sequence leaves the matching BatchInfo array unset rather than empty; each
            // non-null sequence is enumerated once into an array here.
            if (invoices != null)
            {
                batchInfo.Invoices = System.Linq.Enumerable.ToArray<InvoiceInfo>(invoices);
            }
            if (creditNotes != null)
            {
                batchInfo.CreditNotes = System.Linq.Enumerable.ToArray<CreditNoteInfo>(creditNotes);
            }
            if (cancellationNotes != null)
            {
                batchInfo.CancellationNotes = System.Linq.Enumerable.ToArray<CancellationNoteInfo>(cancellationNotes);
            }
            if (remindersWithHistory != null)
            {
                batchInfo.RemindersWithHistory = System.Linq.Enumerable.ToArray<ReminderWithHistoryInfo>(remindersWithHistory);
            }
            if (reminders != null)
            {
                batchInfo.Reminders = System.Linq.Enumerable.ToArray<ReminderInfo>(reminders);
            }
            return SendBatch(companyProfile.FsAccount, batchInfo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private bool SendBatch(FsAccount account, BatchInfo batchInfo)
        {
            // The result is always true once the call returns; a failed send shows up only as an
            // exception from Server.SendBatch and is not converted.
            Server.SendBatch(account.GetCredentials(), batchInfo);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void SaveAttachment(Alrato.Common.CommonService.Credentials credentials, int companyProfileNumber, Alrato.Common.CommonService.FileInfo attachment, string id)
        {
            // Passes the caller's credentials and the attachment straight to the server; errors
            // are not converted.
            Server.SaveAttachment(credentials, companyProfileNumber, attachment, id);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual byte[] GetAttachmentData(Alrato.Common.CommonService.Credentials credentials, int companyProfileNumber, string id)
        {
            // Returns the server's bytes for this attachment id unchanged, with the same
            // unconverted error behaviour as SaveAttachment.
            return Server.GetAttachmentData(credentials, companyProfileNumber, id);
        }


        #endregion

        #region Security

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual FsAccount GetFsAccount(UserAccountData account)
        {
            if (account == null)
                throw new ArgumentNullException("account");

            // Unlike SignIn, an existing local account is returned unchanged; only when none
            // matches the UserAccountID is a new one created from the server data through
            // Session.CreateObject.
            FsAccount fsAccount = FindFsAccountLocally(account.UserAccountID);
            if (fsAccount == null)
            {
                fsAccount = Session.CreateObject<FsAccount>(account);
            }
            return fsAccount;
        }

        #endregion

        #region New address logic

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public virtual void RequestCompanyAddressChange(CompanyProfile companyProfile, string companyName, string address1, string address2, string postalCode, string city, out bool needsVerification)
        {
            // needsVerification is the negation of the server's reply, so a false reply sets it to
            // true.
            needsVerification = !Server.ChangeCompanyProfile(companyProfile.FsAccount.GetCredentials(), companyProfile.Number, companyName, address1, address2, postalCode, city);

            // Licenses are synced after the change request, since license identifiers are built
            // from the profile's name and postal code.
            UpdateLicenses(companyProfile);
        }

        #endregion
    }
}
