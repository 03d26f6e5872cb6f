namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// Options of the credit note documents; the shared document options view.
	/// </summary>
	public interface ICreditNoteOptionsView : IView, IControlView, IDocumentOptionsBaseView
	{
	}
}
