/*
 * Statistics page that exposes only its controller beyond IView.
 */
namespace Alrato.Ff.App.Logic.Statistics
{
	public interface IStatisticsView : IView
	{
		StatisticsController Controller { get; }
	}
}
