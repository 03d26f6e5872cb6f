namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// The price settings page: price lists and units.
	/// </summary>
	public interface IPricesView : IView, IControlView
	{
	}
}
