/*
 * Message box whose only added member reports the dismiss-this-message choice.
 */
namespace Alrato.Ff.App.Logic.Journal
{
  public interface IDismissableMessageBox : IView, IControlView
  {
    bool DismissThisMessage { get; }
  }
}
