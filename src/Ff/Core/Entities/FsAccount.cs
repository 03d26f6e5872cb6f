/*
 * A persisted user account that links local company profiles to an online account. It reaches the
 * online service with its stored email, account id and password. Objects are built through the
 * static Create methods, and the OnCreate overload with the same parameter list fills the fields
 * via Update; the parameterless OnCreate throws. GetCredentials packs the stored fields for
 * OnlineService, and both AreCredentialsValid and GetOnlineCompanyProfiles use it.
 */
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Helpers;
using Alrato.Common.CommonService;
using Alrato.Data;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
    public abstract class FsAccount : EntityBase
    {
        /// <summary>
        /// Paired with CompanyProfile.FsAccount, so this collection and each profile's
        /// back-reference describe the same link. GetOnlineCompanyProfiles matches against it by
        /// Number.
        /// </summary>
        [PairTo(typeof(CompanyProfile), "FsAccount")]
        public abstract DataObjectCollection<CompanyProfile> CompanyProfiles { get; }

        [Indexed]
        public abstract int UserAccountID { get; set; }

        [Length(128), Validator(typeof(UniqueValidator))]
        public abstract string Email { get; set; }

        [Nullable, Length(50)]
        public abstract string Password { get; set; }

        public abstract DateTime LastMessageReceived { get; set; }

        /// <summary>
        /// The parent is the account container held by SecurityService. The lookup runs inside a
        /// security disabler, so security checks are off for the using block.
        /// </summary>
        public override DataObject SecurityParent
        {
            get
            {
                using (CreateSecurityDisabler())
                {
                    return Session.GetService<SecurityService>().FsAccountContainer;
                }
            }
        }

        /// <summary>
        /// Both Create overloads hand their arguments to CreateObject, and the OnCreate overload
        /// with the matching parameters does the setup.
        /// </summary>
        public static FsAccount Create(Session session, UserAccountData data)
        {
            return session.CreateObject<FsAccount>(data);
        }

        public static FsAccount Create(Session session, UserAccountData data, string password)
        {
            return session.CreateObject<FsAccount>(data, password);
        }

        /// <summary>
        /// Creating without arguments is refused; the Create methods must be used.
        /// </summary>
        protected override void OnCreate()
        {
            throw new Exception("FsAccount.OnCreate() - Use overload");
        }

        protected virtual void OnCreate(UserAccountData userAccountData, string password)
        {
            Update(userAccountData, password);
        }

        protected virtual void OnCreate(UserAccountData userAccountData)
        {
            Update(userAccountData);
        }

        protected virtual void OnCreate(string email)
        {
            Email = email;
        }

        /// <summary>
        /// The one-argument Update runs first, so any override of it also runs here. The password
        /// is set last and may be null, because the column is Nullable.
        /// </summary>
        public virtual void Update(UserAccountData userAccountData, string password)
        {
            Update(userAccountData);
            Password = password;
        }

        /// <summary>
        /// Copies only the account id and the email; the stored password is left unchanged.
        /// </summary>
        public virtual void Update(UserAccountData userAccountData)
        {
            UserAccountID = userAccountData.UserAccountID;
            Email = userAccountData.Email;
        }

        /// <summary>
        /// Product is the same fixed value for every account, and the password is sent exactly as
        /// stored.
        /// </summary>
        public virtual Credentials GetCredentials()
        {
            return new Credentials
            {
                Email = Email,
                UserAccountID = UserAccountID,
                Password = Password,
                Product = FsProduct.GalsarixFaktura_Dutch
            };
        }

        public virtual bool AreCredentialsValid()
        {
            return Session.GetService<OnlineService>().AreCredentialsValid(GetCredentials());
        }

        /// <summary>
        /// Fetches the account's company profiles from the online server. When asked, it drops
        /// every online profile whose Number matches a local one. Example: online numbers 1, 2, 3
        /// and local profile 2 give 1 and 3.
        /// </summary>
        public virtual IList<CompanyProfileData> GetOnlineCompanyProfiles(bool excludeLocalProfiles)
        {
            try
            {
                var userAccountData = OnlineService.Server.GetUserAccountData(GetCredentials());
                OnlineService.LinkWrappers(userAccountData);
                // The data is copied into a new list, so the removals below leave
                // userAccountData.CompanyProfiles untouched.
                var onlineCompanyProfiles = new List<CompanyProfileData>(userAccountData.CompanyProfiles);
                if (excludeLocalProfiles)
                {
                    // Loads the local profiles up front, because the inner loop walks them once
                    // for each online profile.
                    CompanyProfiles.Preload();
                    // Iterates over a snapshot so that removing from onlineCompanyProfiles does
                    // not disturb the running enumeration.
                    foreach (var onlineCompanyProfile in new List<CompanyProfileData>(onlineCompanyProfiles))
                        foreach (var companyProfile in CompanyProfiles)
                            if (onlineCompanyProfile.Number == companyProfile.Number)
                            {
                                // One match is enough to drop this online profile; the break moves
                                // on to the next one.
                                onlineCompanyProfiles.Remove(onlineCompanyProfile);
                                break;
                            }
                }
                // Callers get a read-only view and cannot change the returned list.
                return onlineCompanyProfiles.AsReadOnly();
            }
            catch (Exception ex1)
            {
                // OnlineService may map the error to a different exception. A new exception is
                // thrown as it is; otherwise "throw;" rethrows the original and keeps its stack
                // trace.
                Exception ex2 = OnlineService.ConvertException(ex1);
                if (!ReferenceEquals(ex2, ex1))
                    throw ex2;
                throw;
            }
        }
    }
}
