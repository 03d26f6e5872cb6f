/*
 * Progress dialog that can be shown modeless or modal over a minimum-to-maximum range. It has body
 * and checkbox text, a cancelled state and an OK event.
 */
using System;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic.Shared
{
    public interface IProgressView : IView
    {
        new ControlControllerBase Controller { get; }
        void Show(int minimum, int maximum);
        DialogResult ShowDialog(int minimum, int maximum);
        /// <summary>
        /// With no argument, the progress advances one step.
        /// </summary>
        void Increment(int steps = 1);
        string Body { get; set; }
        string CheckboxText { get; set; }
        bool IsCancelled { get; }
        event EventHandler OnOK;
    }
}
