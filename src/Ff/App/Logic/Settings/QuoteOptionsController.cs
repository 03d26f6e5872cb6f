/*
 * Binds quote options to a view, loading the quote layouts and choosing between the company
 * profile's defaults and the inherited Customer's own settings.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class QuoteOptionsController : DocumentOptionsBaseController
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public QuoteOptionsController(IQuoteOptionsView view) : base(view)
		{
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile (companyProfile);
			this.View.LoadLayouts (companyProfile, DocumentLayoutTypes.QuoteLayouts);
			this.View.SetDataBinding(((Customer == null) ? companyProfile.QuoteOptions : Customer.QuoteOptions));
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnCustomerSet()
		{
			// Setting the customer to null binds the view to null rather than falling back to the
			// company defaults.
			this.View.SetDataBinding((Customer == null)? null :  Customer.QuoteOptions);
		}
	}
}
