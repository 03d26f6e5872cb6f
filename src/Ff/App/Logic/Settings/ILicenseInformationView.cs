/*
 * License information page whose two string properties are write-only and set by the presenter.
 */
namespace Alrato.Ff.App.Logic.Settings
{
	public interface ILicenseInformationView : IView
	{
		string LicenseKey { set; }
		string LicenseExpires { set; }
	}
}
