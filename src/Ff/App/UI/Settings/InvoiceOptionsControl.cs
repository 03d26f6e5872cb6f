/*
 * Adds a payment-terms drop-down, bound to the edited object's PaymentTerms, to the document
 * options. The controller fills its list through LoadPaymentTerms, and the Customize link beside
 * it hands the click to the controller.
 */
using Alrato.Data.Entities;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Options of new invoices: the document options plus the payment terms, for the company or
	/// for one customer.
	/// </summary>
	public partial class InvoiceOptionsControl : DocumentOptionsBaseControl, IInvoiceOptionsView
	{
		public InvoiceOptionsControl()
		{
			InitializeComponent();
		}

		protected override ControlControllerBase CreateController()
		{
			return new InvoiceOptionsController(this);
		}

		public new InvoiceOptionsController Controller
		{
			get { return (InvoiceOptionsController) base.Controller; }
		}

		public void LoadPaymentTerms(DataObjectCollection<PaymentTerms> paymentTerms)
		{
			paymentTermsDropDown.PaymentTerms = paymentTerms;
			paymentTermsDropDown.Reload();
		}

		private void changePaymentTermsLink_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e)
		{
			// Both flags are cleared so the label neither marks the link visited nor opens its
			// "change" href as an address.
			e.AddToVisitedLinks = false;
			e.OpenLink = false;

			Controller.ChangePaymentTerms();
		}
	}
}
