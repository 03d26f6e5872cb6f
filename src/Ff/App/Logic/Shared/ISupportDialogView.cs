namespace Alrato.Ff.App.Logic.Shared
{
	/// <summary>
	/// The support dialog: contact details and sending a support question.
	/// </summary>
	public interface ISupportDialogView : IView, IControlView
	{
	}
}
