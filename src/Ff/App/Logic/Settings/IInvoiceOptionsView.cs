/*
 * Invoice options page: the document options base contract plus loading a collection of payment
 * terms.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IInvoiceOptionsView : IView, IDocumentOptionsBaseView
	{
		void LoadPaymentTerms(DataObjectCollection<PaymentTerms> paymentTerms);
	}
}
