using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A plug-in of the application. Plug-in assemblies are loaded from the Plugins folder beside the
    /// program and name their plug-in types with <see cref="RegisterPluginAttribute"/>; each such type
    /// needs a public parameterless constructor.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Called once while the application starts, before the main window is created.
        /// </summary>
        void Initialize(IApplication application, Action<string> reportState);

        /// <summary>
        /// Called once the main window has been shown for the first time.
        /// </summary>
        void OnInitialized(Action<string> reportState);
    }
}
