namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// View of the delivery note options; it has only the members of the document options view.
	/// </summary>
	public interface IDeliveryNoteOptionsView : IDocumentOptionsBaseView
	{
	}
}
