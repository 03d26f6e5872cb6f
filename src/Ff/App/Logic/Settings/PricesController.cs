/*
 * Binds a prices settings view to the shared controller base and exposes it typed as IPricesView,
 * adding no behaviour.
 */
using Alrato.Ff.Core.Entities;

using DataObjects.NET;


namespace Alrato.Ff.App.Logic.Settings
{
    public class PricesController : ControlControllerBase
    {
        public PricesController(IPricesView view)
            : base(view)
        {
        }

        #region View

        public IPricesView View
        {
            get { return (IPricesView)base.View; }
        }

        #endregion
    }
}
