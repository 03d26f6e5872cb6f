namespace Alrato.Ff.App.Logic.Registration
{
	/// <summary>
	/// First page of the wizard that registers a new licence.
	/// </summary>
	public interface IRegisterNewLicenseWelcomeView : IView, IControlView
	{
	}
}
