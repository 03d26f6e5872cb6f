/*
 * Document options page; ActivatePaymentTerms is the only member it adds beyond IView.
 */
namespace Alrato.Ff.App.Logic.Settings
{
	public interface IDocumentOptionsView : IView
	{
		void ActivatePaymentTerms();
	}
}
