/*
 * Reminder editor with a typed controller and items, plus currency formatting for its amounts.
 */
namespace Alrato.Ff.App.Logic.Documents
{
  public interface IReminderView : IControlView, IVoucherView, IDocumentView
  {
    ReminderController Controller { get; }
    ReminderItemsController Items { get; }
    void SetCurrencyFormat(string formatString, string editMask);
  }
}
