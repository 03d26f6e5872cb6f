namespace Alrato.Ff.App.Logic.Registration
{
	/// <summary>
	/// First page of the wizard that registers a company profile.
	/// </summary>
	public interface IRegisterCompanyProfileWelcomeView : IView, IControlView
	{
	}
}
