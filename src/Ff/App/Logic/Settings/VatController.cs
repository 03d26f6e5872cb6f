/*
 * Binds a VAT settings view to the shared controller base and exposes it typed as IVatView, with
 * no other logic.
 */
using Alrato.Ff.Core.Entities;

using DataObjects.NET;


namespace Alrato.Ff.App.Logic.Settings
{
    public class VatController : ControlControllerBase
    {
        public VatController(IVatView view)
            : base(view)
        {
        }

        #region View

        public IVatView View
        {
            get { return (IVatView)base.View; }
        }

        #endregion
    }
}
