using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Names a plug-in type of the assembly it is applied to, e.g.
    /// <c>[assembly: RegisterPlugin(typeof(MyPlugin))]</c>. One attribute per plug-in type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
    public sealed class RegisterPluginAttribute : Attribute
    {
        private readonly Type pluginType;

        public RegisterPluginAttribute(Type pluginType)
        {
            if (pluginType == null)
                throw new ArgumentNullException("pluginType");
            this.pluginType = pluginType;
        }

        /// <summary>
        /// The type that implements <see cref="IPlugin"/>.
        /// </summary>
        public Type PluginType
        {
            get { return pluginType; }
        }
    }
}
