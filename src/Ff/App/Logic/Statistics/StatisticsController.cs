/*
 * Controller bound to an IStatisticsView: the constructor passes the view to
 * ControlControllerBase, and View casts base.View back to IStatisticsView on every read.
 */
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.Statistics
{
    public class StatisticsController : ControlControllerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatisticsController(IStatisticsView view) : base(view)
        {
        }

        public IStatisticsView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return (IStatisticsView) base.View; }
        }
    }
}
