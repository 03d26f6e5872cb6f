/*
 * Registration step that hosts the controller for the available license templates list.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Registration
{
    public interface IRegisterLicenseAvailableTemplatesView : IView
	{
		AvailableLicenseTemplatesController List { get; }
	}
}
