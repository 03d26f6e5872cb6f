/*
 * Binds sales order options to a view, loading the sales order layouts and showing the company
 * defaults until the inherited Customer supplies its own.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class SalesOrderOptionsController : DocumentOptionsBaseController
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public SalesOrderOptionsController(ISalesOrderOptionsView view) : base(view)
		{
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile (companyProfile);
			this.View.LoadLayouts (companyProfile, DocumentLayoutTypes.SalesOrderLayouts);
			this.View.SetDataBinding(((Customer == null) ? companyProfile.SalesOrderOptions : Customer.SalesOrderOptions));
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnCustomerSet()
		{
			// Rebinds to the current customer's options; a null customer binds null rather than
			// the company defaults.
			this.View.SetDataBinding((Customer == null)? null :  Customer.SalesOrderOptions);
		}
	}
}
