using Alrato.Ff.Core.Entities;

using DataObjects.NET.Session;
using DataObjects.NET;
using Alrato.Ff.Core.Views.Settings;


namespace Alrato.Ff.App.Logic.Settings
{
    /// <summary>
    /// Controller for the prices settings screen; it only exposes the typed view.
    /// </summary>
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
