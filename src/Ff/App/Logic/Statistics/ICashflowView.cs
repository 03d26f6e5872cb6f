/*
 * Cashflow page that exposes only its controller beyond IView.
 */
namespace Alrato.Ff.App.Logic.Statistics
{
    public interface ICashflowView : IView
	{
		CashflowController Controller { get; }
	}
}
