/*
 * Exception report view that exposes only its controller beyond IView.
 */
namespace Alrato.Ff.App.Logic.Shared
{
	public interface IReportExceptionView : IView
	{
		ReportExceptionController Controller { get; }
	}
}
