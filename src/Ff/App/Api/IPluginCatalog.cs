using System.Collections.Generic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// The plug-ins that have been loaded, in load order.
    /// </summary>
    public interface IPluginCatalog
    {
        IEnumerable<IPlugin> All { get; }
        void Register(IPlugin plugin);
    }
}
