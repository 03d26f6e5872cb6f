/*
 * Payment terms editor that binds one PaymentTerms and registers template functions by name and
 * caption.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IEditPaymentTermsView : IView
	{
		void SetDataBinding(PaymentTerms paymentTerms);
		void RegisterTemplateFunction(string functionName, string caption);
	}
}
