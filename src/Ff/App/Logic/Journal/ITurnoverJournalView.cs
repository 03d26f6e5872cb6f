/*
 * Turnover journal built on the documents journal, with Controller narrowed to
 * TurnoverJournalController.
 */
namespace Alrato.Ff.App.Logic.Journal
{
  public interface ITurnoverJournalView : IControlView, IJournalView, IDocumentsJournalView
  {
    TurnoverJournalController Controller { get; }
  }
}
