namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// The VAT settings page: zones, groups, codes and code references.
	/// </summary>
	public interface IVatView : IView, IControlView
	{
	}
}
