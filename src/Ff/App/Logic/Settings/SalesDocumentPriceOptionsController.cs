/*
 * Binds sales document price options for either the company profile or a single customer, keeping
 * its own customer field, which is set through Customer.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class SalesDocumentPriceOptionsController : ControlControllerBase
	{
		Customer customer;

		[System.Diagnostics.DebuggerStepThrough()]
		public SalesDocumentPriceOptionsController(ISalesDocumentPriceOptionsView view) : base(view)
		{
		}

		public ISalesDocumentPriceOptionsView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (ISalesDocumentPriceOptionsView) base.View;
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
            View.LoadCompanyProfile(companyProfile);
			base.OnLoadCompanyProfile (companyProfile);

			// A customer set earlier takes precedence; otherwise the company profile object itself
			// is bound, not one of its option objects.
			if (customer == null)
			{
				View.SetDataBinding(companyProfile);
			}
			else
			{
			View.SetDataBinding (customer);				
			}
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
				// Rebinds at once, to the customer object itself; a null value is passed through
				// as it is.
				View.SetDataBinding (value);
			}
		}			
	}
}
