using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// Asks the user for one line of text; the window's caption is the question.
    /// </summary>
    public interface IQuestionBox : IView, IControlView
    {
        /// <summary>
        /// The text entered; empty when the dialog was cancelled.
        /// </summary>
        string Answer { get; }
    }
}
