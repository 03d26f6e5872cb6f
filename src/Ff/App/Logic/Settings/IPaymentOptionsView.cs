namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// Options of the payment documents; the shared document options view.
	/// </summary>
	public interface IPaymentOptionsView : IView, IControlView, IDocumentOptionsBaseView
	{
	}
}
