namespace Alrato.Ff.App.Logic.Documents
{
	/// <summary>
	/// View of the items of a delivery note; it has the members of the items view.
	/// </summary>
	public interface IDeliveryNoteItemsView : IItemsView
	{
	}
}
