namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// Options of the cancellation note documents; the shared document options view.
	/// </summary>
	public interface ICancellationNoteOptionsView : IView, IControlView, IDocumentOptionsBaseView
	{
	}
}
