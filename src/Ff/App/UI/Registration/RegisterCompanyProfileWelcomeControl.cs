/*
 * Welcome page of the company registration wizard that shows one localized text and implements the
 * logic layer's view members explicitly on top of the control's own properties.
 */
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.Registration;

namespace Alrato.Ff.App.UI.Registration {
    /// <summary>
    /// First page of the wizard that registers a company profile: a welcome text only.
    /// </summary>
    public partial class RegisterCompanyProfileWelcomeControl : ControlBase, Logic.IView, Logic.IControlView, IRegisterCompanyProfileWelcomeView {

        public RegisterCompanyProfileWelcomeControl() {
            InitializeComponent();

            // Set once the label exists after InitializeComponent.
            this.welcomeLabel.Text = Dialogs.RegistrationWelcomeMessage;
        }

        #region ISwitchableView Members

        /// <summary>
        /// Each explicit member only forwards to the WinForms property of the same name.
        /// </summary>
        bool Logic.IControlView.Enabled {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        bool Logic.IView.Visible {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool Logic.IView.UseWaitCursor {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        #endregion
    }
}
