/*
 * The welcome page of the license order wizard, showing only a fixed introductory text with no
 * inputs or events.
 */
using Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.Registration;

namespace Alrato.Ff.App.UI.Registration {
    public partial class RegisterLicenseWelcomeControl : ControlBase, Logic.IView, Logic.IControlView, IRegisterNewLicenseWelcomeView {


        /// <summary>
        /// Unlike the other pages, no localized text is assigned, so the label keeps the designer's
        /// text.
        /// </summary>
        public RegisterLicenseWelcomeControl() {
            InitializeComponent();

        }

        #region ISwitchableView Members

        /// <summary>
        /// These explicit members route the view interfaces' flags to the control's own properties.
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
