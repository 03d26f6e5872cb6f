namespace Alrato.Ff.App.Logic.Gdpr
{
	/// <summary>
	/// Wizard page that announces the privacy consent.
	/// </summary>
	public interface IGdprAnnouncementView : IView, IControlView
	{
	}
}
