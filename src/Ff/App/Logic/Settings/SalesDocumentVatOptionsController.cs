/*
 * Binds VAT options for sales documents, taking them from the company profile or from a customer
 * assigned through Customer.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class SalesDocumentVatOptionsController : ControlControllerBase
	{
		Customer customer;

		[System.Diagnostics.DebuggerStepThrough()]
		public SalesDocumentVatOptionsController(ISalesDocumentVatOptionsView view) : base(view)
		{
		}

		public ISalesDocumentVatOptionsView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (ISalesDocumentVatOptionsView) base.View;
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
            View.LoadCompanyProfile(companyProfile);
			base.OnLoadCompanyProfile (companyProfile);
		// Reads the property rather than the field; both return the same customer, so a customer
		// set before the profile loads wins over the company defaults.
		View.SetDataBinding (((Customer == null) ? companyProfile.SalesDocumentOptions : Customer.SalesDocumentOptions));
		}
		
		public Customer Customer
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return customer;
			}
			[System.Diagnostics.DebuggerStepThrough()]
			set
			{
				customer = value;
				// A null customer binds null, not the company's SalesDocumentOptions.
				View.SetDataBinding (value == null ? null : value.SalesDocumentOptions);
			}
		}			
	}
}
