/*
 * Payment terms list loaded from a collection. One entry can be selected, and SetAllowDelete
 * switches deletion on or off.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IPaymentTermsListView : IView
	{
		void LoadList(DataObjectCollection<PaymentTerms> paymentTerms);
		void SelectPaymentTerms(PaymentTerms paymentTerms);
        void SetAllowDelete(bool allowDelete);
	}
}
