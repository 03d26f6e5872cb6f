/*
 * Exposes four security containers. They are looked up by name from the data-layer security
 * service when this service is created. They are then held in protected fields that subclasses can
 * read or replace.
 */
using Alrato.Data.Entities;
using DataObjects.NET.Attributes;
using DataObjects.NET;

namespace Alrato.Ff.Core.Services
{
	public abstract class SecurityService : DataObjects.NET.DataService
	{

		protected SecurityContainer companyProfileContainer;
		protected SecurityContainer fsAccountContainer;
		protected SecurityContainer countryContainer;
		protected SecurityContainer currencyContainer;
		
		/// <summary>
		/// The getters only return the fields filled in OnCreate and do no lookup of their own.
		/// </summary>
		[Transactional(TransactionMode.Auto)]
		public virtual SecurityContainer CountryContainer
		{
			get { return countryContainer; }
		}

		[Transactional(TransactionMode.Auto)]
		public virtual SecurityContainer CurrencyContainer
		{
			get { return currencyContainer; }
		}

		[Transactional(TransactionMode.Auto)]
		public virtual SecurityContainer CompanyProfileContainer
		{
			get { return companyProfileContainer; }
		}

		/// <summary>
		/// Unlike the other three properties, this one is not virtual, so subclasses cannot
		/// override it.
		/// </summary>
		[Transactional(TransactionMode.Auto)]
		public SecurityContainer FsAccountContainer
		{
			get { return fsAccountContainer; }
		}
						

		protected override void OnCreate()
		{
			// The direct cast throws InvalidCastException if the session returns another type. All
			// four containers are fetched before base.OnCreate runs, so they are already set
			// during base creation.
			Alrato.Data.Services.SecurityService service = (Alrato.Data.Services.SecurityService)this.Session.GetService(typeof(Alrato.Data.Services.SecurityService));
			countryContainer = service.GetSecurityContainer("CountryContainer");
			currencyContainer = service.GetSecurityContainer("CurrencyContainer");
			companyProfileContainer = service.GetSecurityContainer("CompanyProfiles");
			fsAccountContainer = service.GetSecurityContainer("FsAccounts");
			base.OnCreate();
		}
	}
}
