namespace Alrato.Ff.App.Logic.Documents
{
	/// <summary>
	/// Item lines of a credit note.
	/// </summary>
	public interface ICreditNoteItemsView : IView, IControlView, ISalesItemsView
	{
	}
}
