/*
 * Persisted account that ties a local record to a website user account and holds the email and
 * password used as online service credentials. New accounts are made through the static Create
 * overloads, which hand their arguments to the session so that the OnCreate overload with matching
 * parameters runs and copies the fields through Update. GetCredentials packages the stored fields,
 * and both AreCredentialsValid and GetOnlineCompanyProfiles send that package to OnlineService.
 */
using Alrato.Common.CommonService;
using System;
using System.Collections.Generic;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.Security;
using DataObjects.NET.Helpers;
using Alrato.Ff.Core.Services;
using Alrato.Data.Services;
using Alrato.Ff.Localization;
using System.Data.SqlClient;
using Alrato.Ff.Core.Reporting;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	public abstract class FsAccount : EntityBase
	{
		[PairTo(typeof(CompanyProfile), "FsAccount")]
		public abstract DataObjectCollection<CompanyProfile> CompanyProfiles { get; }

		/// <summary>
		/// Contains a reference to the user account on the website.
		/// </summary>
		[Indexed]
		public abstract int UserAccountID { get; set; }
		
		/// <summary>
		/// Email used in WebOfConnection.
		/// </summary>
		[Length(128)]
		[Validator(typeof(UniqueValidator))]
		public abstract string Email { get; set; }
		
		/// <summary>
		/// WoC Password.
		/// </summary>
		[Length(50)]
		[Nullable]
		public abstract string Password { get; set; }

		public abstract DateTime LastMessageReceived { get; set; }

		/// <summary>
		/// The shared FsAccount container is read from SecurityService with security checks
		/// suspended for the lookup, so accounts take their permissions from that container.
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
		/// Use this method to create new FsAccount.
		/// </summary>
		public static FsAccount Create(Session session, UserAccountData data)
		{
			return session.CreateObject<FsAccount>(data);
		}

		/// <summary>
		/// Use this method to create new FsAccount.
		/// </summary>
		public static FsAccount Create(Session session, UserAccountData data, string password)
		{
			return session.CreateObject<FsAccount>(data, password);
		}
		
		/// <summary>
		/// Throwing here makes creation without UserAccountData fail, so callers have to go through
		/// a Create overload.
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
		/// Copies UserAccountID and Email as the one-argument Update does, then replaces Password,
		/// which may be null because the field is nullable.
		/// </summary>
		public virtual void Update(UserAccountData userAccountData, string password)
		{
			this.Update(userAccountData);
			this.Password = password;
		}

		public virtual void Update(UserAccountData userAccountData)
		{
			UserAccountID = userAccountData.UserAccountID;
			Email = userAccountData.Email;
		}

		/// <summary>
		/// Product is set to GalsarixFaktura_Dutch whatever the account holds.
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

		public virtual IList<CompanyProfileData> GetOnlineCompanyProfiles(bool excludeLocalProfiles)
		{
			try
			{
				// The server is queried with this account's own stored credentials, and its
				// profiles are copied only after LinkWrappers has run on the result.
				var userAccountData = OnlineService.Server.GetUserAccountData(GetCredentials());
				OnlineService.LinkWrappers(userAccountData);
				var companyProfileDatas = new List<CompanyProfileData>(userAccountData.CompanyProfiles);

				if (excludeLocalProfiles)
				{
					// Loads the local profiles once before the nested loop walks them for each
					// online profile.
					CompanyProfiles.Preload();
					// Loops over a copy so that removing from companyProfileDatas does not disturb
					// the enumeration; matches go by Number, so online 1, 2, 3 against local 2
					// leaves 1 and 3.
					foreach (var profileData in new List<CompanyProfileData>(companyProfileDatas))
						foreach (CompanyProfile profile in CompanyProfiles)
							if (profileData.Number == profile.Number)
							{
								companyProfileDatas.Remove(profileData);
								break;
							}
				}
				return companyProfileDatas.AsReadOnly();
			}
			catch (Exception ex)
			{
				// If ConvertException returns a different exception, that one is thrown; otherwise
				// the bare throw rethrows the original with its stack trace.
				var convertedEx = OnlineService.ConvertException(ex);
				if (convertedEx != ex)
					throw convertedEx;
				throw;
			}
		}
	}
}
