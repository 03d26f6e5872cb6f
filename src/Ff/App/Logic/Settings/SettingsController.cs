/*
 * Jumps to a particular settings page: each method first shows settings through the shell and then
 * activates a tab, and the email-templates route also opens that sub-page inside the General tab.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Settings {
    public class SettingsController : ControlControllerBase {
        public SettingsController(ISettingsView view) : base(view) {
        }

        public new ISettingsView View {
            get { return (ISettingsView)base.View; }
        }

        public void ActivateEmailTemplatesView() {
            ShellController.ShowSettings();
            View.Activate(View.General.View);
            View.General.View.ActivateEmailTemplatesView();
        }

        public void ActivateLayoutsView() {
            ShellController.ShowSettings();
            View.Activate(View.DocumentLayout.View);
        }
    }
}
