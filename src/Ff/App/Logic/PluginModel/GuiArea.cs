/*
 * Represents a named GUI area that keeps no visibility state of its own. It reads and writes
 * visibility through two delegates supplied at construction, and it owns a collection of child
 * areas.
 */
using Alrato.Ff.App.Api;

namespace Alrato.Ff.App.Logic.PluginModel
{
    public class GuiArea : IGuiArea
    {
        // Fields

        private readonly GetVisibleHandle _getVisibleHandle;
        private readonly SetVisibleHandle _setVisibleHandle;


        // Constructors
        
        public GuiArea(string name, GetVisibleHandle getVisibleHandle, SetVisibleHandle setVisibleHandle)
        {

            _getVisibleHandle = getVisibleHandle;
            _setVisibleHandle = setVisibleHandle;

            Name = name;
            Areas = new GuiAreaCollection();
        }

        // IGuiArea impl
        public GuiAreaCollection Areas { get; private set; }
        IGuiAreaCollection IGuiArea.Areas { get { return Areas; } }
        /// <summary>
        /// Every get and set goes straight to the delegates, so the value reflects whatever they
        /// report rather than anything stored here.
        /// </summary>
        public bool IsVisible { get { return _getVisibleHandle.Invoke(); } set { _setVisibleHandle.Invoke(value); } }

        // Iname Impl
        public string Name { get; private set; }
    }
}
