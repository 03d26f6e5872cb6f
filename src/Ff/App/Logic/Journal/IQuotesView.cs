/*
 * Quotes journal view exposing a QuotesController.
 */
namespace Alrato.Ff.App.Logic.Journal
{
  public interface IQuotesView : IView, IControlView, IJournalView
  {
    QuotesController Controller { get; }
  }
}
