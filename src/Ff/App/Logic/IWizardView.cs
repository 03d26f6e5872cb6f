/*
 * Wizard frame contract that shows one step view at a time. It sets the text and enabled state of
 * the Back, Next, Finish and Cancel buttons and chooses which one is the default.
 */
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
  public interface IWizardView : IWin32Window, IView, IControlView
  {
    WizardController Controller { get; }
    void ShowView(IControlView view);
    void MakeNextDefault();
    void MakeBackDefault();
    void MakeCancelDefault();
    void MakeFinishDefault();
    void SetBack(string text, bool enabled);
    void SetNext(string text, bool enabled);
    void SetFinish(string text, bool enabled);
    void SetCancel(string text, bool enabled);
  }
}
