/*
 * Reminder items grid that takes a select command for its data plus currency display and edit
 * formats.
 */
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IReminderItemsView : IView, IControlView
  {
    void SetSelectCommand(string command);
    void SetCurrencyFormat(string formatString, string editMask);
  }
}
