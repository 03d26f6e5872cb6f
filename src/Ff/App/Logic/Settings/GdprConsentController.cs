/*
 * Ties a GDPR consent view to the shared control-controller base by passing it to the base
 * constructor, then exposes that view again under its specific interface.
 */
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Gdpr;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Logic.Settings
{
    public class GdprConsentController : ControlControllerBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GdprConsentController(IGdprConsentView view)
            : base(view)
        {
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        public IGdprConsentView View
        {
            // Casts the base class's view back to IGdprConsentView, the only view type this
            // class's constructor accepts.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (IGdprConsentView)(object)base.View; }
        }
    }
}
