/*
 * Controller for the journals view; it only narrows the base view type to IJournalsView.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Journal
{
    public class JournalsController : ControlControllerBase
    {
        public JournalsController(IJournalsView view) : base(view) { }

        public new IJournalsView View { get { return (IJournalsView)base.View; } }
    }
}
