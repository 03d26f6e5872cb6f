/*
 * Binds payment options to a view: profile load fills the payment layouts and binds the company
 * defaults, or the inherited Customer's options once one is set.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class PaymentOptionsController : DocumentOptionsBaseController
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public PaymentOptionsController(IDocumentOptionsBaseView view) : base(view)
		{
		}

		public IPaymentOptionsView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Throws InvalidCastException unless the view given to the constructor also
				// implements IPaymentOptionsView.
				return (IPaymentOptionsView) base.View;
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
		{
			base.OnLoadCompanyProfile (companyProfile);
			this.View.LoadLayouts (companyProfile, DocumentLayoutTypes.PaymentLayouts);
			this.View.SetDataBinding(((Customer == null) ? companyProfile.PaymentOptions : Customer.PaymentOptions));
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void OnCustomerSet()
		{
			// Clearing the customer binds null, not the company defaults.
			this.View.SetDataBinding((Customer == null)? null :  Customer.PaymentOptions);
		}
	}
}
