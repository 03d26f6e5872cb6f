/*
 * Controller bound to an ICashflowView: the constructor hands the view to ControlControllerBase,
 * and View returns base.View cast back to that interface.
 */
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.Statistics
{
    public class CashflowController : ControlControllerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CashflowController(ICashflowView view) : base(view)
        {
        }

        public ICashflowView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return (ICashflowView) base.View; }
        }
    }
}
