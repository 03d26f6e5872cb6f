/*
 * Splash form that reports a state string and can be closed.
 */
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
  public interface ISplashFormView : IView, IFormView
  {
    void ReportState(string state);
    void CloseForm();
  }
}
