/*
 * Documents journal view that types its controller as DocumentsJournalController.
 */
namespace Alrato.Ff.App.Logic.Journal
{
  public interface IDocumentsJournalView : IView, IControlView, IJournalView
  {
    DocumentsJournalController Controller { get; }
  }
}
