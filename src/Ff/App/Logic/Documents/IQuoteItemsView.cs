namespace Alrato.Ff.App.Logic.Documents
{
	/// <summary>
	/// Item lines of a quote.
	/// </summary>
	public interface IQuoteItemsView : IView, IControlView, ISalesItemsView
	{
	}
}
