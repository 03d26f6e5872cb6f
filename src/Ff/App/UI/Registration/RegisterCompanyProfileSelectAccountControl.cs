/*
 * Serves as the view for choosing which e-mail account a company profile is registered with. It
 * hosts a user-accounts control and a checkbox, and exposes the accounts control's controller and
 * the checkbox state to the registration logic. The constructor builds the designer controls, then
 * replaces their design-time English captions with localized Dialogs strings.
 */
using System.Windows.Forms;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Registration
{
    using Logic.Shared;

    public partial class RegisterCompanyProfileSelectAccountControl : ControlBase,
                                                                      Logic.Registration.IRegisterCompanyProfileSelectAccountView
    {
        #region Constructors

        public RegisterCompanyProfileSelectAccountControl()
        {
            // This must run before the caption assignments, because it creates selectLabel and
            // chkCreateNewFsAccount.
            InitializeComponent();
            selectLabel.Text = Dialogs.SelectCompanyProfileText;
            chkCreateNewFsAccount.Text = Dialogs.UseOtherEmailAddress;
        }

        #endregion Constructors

        #region Properties

        public UserAccountsController List
        {
            // Returns the embedded userAccounts control's controller, so the logic drives that
            // list itself.
            get { return userAccounts.Controller; }
        }

        public bool AddNewAccount
        {
            // True when the user ticked the option to use an address that is not in the list.
            get { return chkCreateNewFsAccount.Checked; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// These explicit interface members forward to the control's own Enabled, Visible and
        /// UseWaitCursor properties.
        /// </summary>
        bool Logic.IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool Logic.IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool Logic.IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
        }

        #endregion Methods
    }
}
