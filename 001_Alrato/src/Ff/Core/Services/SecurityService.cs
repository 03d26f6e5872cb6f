/*
 * Exposes four named security containers, for countries, currencies, company profiles and FS
 * accounts, to derived services. OnCreate looks each one up once through the data-layer
 * SecurityService from the current session and caches it in a protected field. The read-only
 * properties return these fields, which stay null until OnCreate has run.
 */
using System.Security.Principal;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Services
{
	public abstract class SecurityService : DataService
	{
		protected SecurityContainer companyProfileContainer;
		protected SecurityContainer fsAccountContainer;
		protected SecurityContainer countryContainer;
		protected SecurityContainer currencyContainer;

        /// <summary>
        /// These getters only return a cached field, and the attribute turns off DataObjects.NET
        /// transaction handling for them.
        /// </summary>
        [Transactional(DataObjects.NET.TransactionMode.Disabled)]
        public virtual SecurityContainer CountryContainer
        {
            get { return countryContainer; }
        }

        [Transactional(DataObjects.NET.TransactionMode.Disabled)]
        public virtual SecurityContainer CurrencyContainer
        {
            get { return currencyContainer; }
        }

		#region IService Members
		[Transactional(DataObjects.NET.TransactionMode.Disabled)]
		public virtual SecurityContainer CompanyProfileContainer
		{
			get { return companyProfileContainer; }
		}
        
		[Transactional(DataObjects.NET.TransactionMode.Disabled)]
		public SecurityContainer FsAccountContainer
		{
			get { return fsAccountContainer; }
		}
		
		protected override void OnCreate()
		{
			// Uses the fully qualified name because this class has the same name, SecurityService.
			Alrato.Data.Services.SecurityService security = (Alrato.Data.Services.SecurityService)Session.GetService(typeof(Alrato.Data.Services.SecurityService));
			
			countryContainer = security.GetSecurityContainer("CountryContainer");
            currencyContainer = security.GetSecurityContainer("CurrencyContainer");
			companyProfileContainer = security.GetSecurityContainer("CompanyProfiles");
			fsAccountContainer = security.GetSecurityContainer("FsAccounts");

			// The containers are fetched before base.OnCreate, so they are already set when the
			// base creation logic runs.
			base.OnCreate();
		}

		#endregion
	}
}
