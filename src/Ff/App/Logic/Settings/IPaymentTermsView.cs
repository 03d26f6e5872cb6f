/*
 * Payment terms page that pairs a list controller with an editor controller.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IPaymentTermsView : IView
	{
		PaymentTermsListController List { get; }
		EditPaymentTermsController Editor { get; }
	}
}
