namespace Alrato.Ff.App.Logic.Documents
{
	/// <summary>
	/// Item lines of a invoice.
	/// </summary>
	public interface IInvoiceItemsView : IView, IControlView, ISalesItemsView
	{
	}
}
