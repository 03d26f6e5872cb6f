/*
 * Connects a payment terms list to its editor, so that activating terms in the list opens them in
 * the editor.
 */
using System;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public class PaymentTermsController : ControlControllerBase
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public PaymentTermsController(IPaymentTermsView view) : base(view)
		{
		}

		public IPaymentTermsView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return (IPaymentTermsView) base.View;
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public override void OnLoad(EventArgs e)
		{
			// The handler is attached before base.OnLoad runs, so an activation raised during base
			// loading already reaches the editor.
			View.List.PaymentTermsActivate += new PaymentTermsListController.SelectPaymentTermsHandler(List_OnPaymentTermsActivate);
			base.OnLoad(e);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		void List_OnPaymentTermsActivate(PaymentTerms paymentTerms)
		{
			 View.Editor.EditPaymentTerms (paymentTerms);
		}		
	}
}
