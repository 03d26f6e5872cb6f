/*
 * Runs a company-profile registration wizard in which each Activate method shows one page and
 * rewires the Back, Next, Finish and Cancel handlers, so navigation is a chain of handlers rather
 * than a fixed list. From the welcome page the user goes to the GDPR announcement, then to account
 * selection when local accounts exist or else to email login. After that comes either a list of
 * the account's online profiles or a company info form, then the market research page, whose
 * Finish either copies a selected online profile locally or registers a new one. Views are fetched
 * lazily through GetView, and the shared userAccount and the AddNewCompanyProfile flag on the
 * profile-selection view decide which path later steps take.
 */
using System;
using System.Collections.Generic;
using Alrato.Common.Exceptions;
using Alrato.Data.Entities;
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Exceptions;
using System.Windows.Forms;
using Alrato.Ff.Localization;
using Alrato.Ff.App.UI.Registration;
using System.IO;
using Alrato.Ff.App.Logic.Gdpr;
using Alrato.Ff.App.Logic.Registration;

namespace Alrato.Ff.App.Logic.Registration {
    public class RegisterCompanyProfileController : WizardController {
        private IRegisterCompanyProfileInfoView companyInfoView;
        /// <summary>
        /// Set by whichever finish path succeeds and then handed to the shell; exposed read-only
        /// through CompanyProfile.
        /// </summary>
        private CompanyProfile companyProfile;
        private IRegisterOfflineLicenseView registerOfflineView;
        private IRegisterCompanyProfileSelectCompanyProfileView selectCompanyProfilesView;
        private IRegisterCompanyProfileSelectAccountView selectUserAccountView;
        private IMarketResearchRegistrationView marketResearchRegistrationView;
        private IUserAccountLoginView userAccountLoginView;
        private IRegisterCompanyProfileWelcomeView welcomeView;
        private IGdprAnnouncementView gdprAnnouncementView;
        /// <summary>
        /// Assigned either from the account list or by signing in or creating an account;
        /// LoggedIn_Next and the CompanyInfoView getter dereference it, so it must be set before
        /// either runs.
        /// </summary>
        private FsAccount userAccount;

        public RegisterCompanyProfileController(IWizardView view) : base(view) {
        }

        private IRegisterCompanyProfileWelcomeView WelcomeView {
            get { return GetView(ref welcomeView); }
        }

        private IRegisterOfflineLicenseView RegisterOfflineView {
            get { return GetView(ref registerOfflineView); }
        }

        private IUserAccountLoginView UserAccountLoginView {
            get { return GetView(ref userAccountLoginView); }
        }

        /// <summary>
        /// Each access fills only empty fields: Email from the signed-in account and ActivationCode
        /// from the key file, so values the user has typed are kept on later accesses.
        /// </summary>
        private IRegisterCompanyProfileInfoView CompanyInfoView {
            get {
                var view = GetView(ref companyInfoView);
                if (String.IsNullOrEmpty(view.Email)) {
                    view.Email = userAccount.Email;
                }
                if (String.IsNullOrEmpty(view.ActivationCode)) {
                    view.ActivationCode = GetActivationCodeFromFile();
                }
                return view;
            }
        }

        private IRegisterCompanyProfileSelectAccountView SelectUserAccountView {
            get { return GetView(ref selectUserAccountView); }
        }

        private IMarketResearchRegistrationView MarketResearchRegistrationView {
            get { return GetView(ref marketResearchRegistrationView); }
        }

        private IGdprAnnouncementView GdprAnnouncementView
        {
            get { return GetView(ref gdprAnnouncementView); }
        }

        /// <summary>
        /// The callback given to GetView attaches the AddNewCompanyProfileChanged handler, so
        /// toggling the add-new option on this page re-registers Next and Finish through
        /// CompanyInfoView_UpdateNext.
        /// </summary>
        private IRegisterCompanyProfileSelectCompanyProfileView SelectCompanyProfilesView {
            get {
                return GetView(ref selectCompanyProfilesView,
                    v => { v.AddNewCompanyProfileChanged += SelectCompanyProfilesView_OnAddNewCompanyProfileChanged; });
            }
        }

        public override void OnLoad(EventArgs e) {
            ActivateWelcomeView();
            base.OnLoad(e);
        }

        /// <summary>
        /// Passing null clears the Back and Finish handlers; the only forward route is
        /// InitiateOnline, which leads to the GDPR page.
        /// </summary>
        public void ActivateWelcomeView() {
            TrackerbirdHelper.TrackRegistration("Welcome");
            CurrentView = WelcomeView;

            RegisterBackHandler(null);
            RegisterNextHandler(new ClickHandler(InitiateOnline));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        private void InitiateOnline() {
            TrackerbirdHelper.TrackRegistration("Start Online");

            ActivateGdprView();
        }

        private void ActivateSelectAccountView()
        {
            TrackerbirdHelper.TrackRegistration("Select Account");
            CurrentView = SelectUserAccountView;

            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            RegisterNextHandler(new ClickHandler(SelectAccountView_Next));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        /// <summary>
        /// Choosing to add a new account goes to the login page; otherwise the selected account
        /// becomes userAccount and the profile lookup follows.
        /// </summary>
        private void SelectAccountView_Next() {
            TrackerbirdHelper.TrackRegistration("Add New Account");

            if (SelectUserAccountView.AddNewAccount) {
                ActivateLogInView();
                return;
            }

            userAccount = SelectUserAccountView.List.SelectedFsAccount;
            LoggedIn_Next();
        }

        /// <summary>
        /// With one or more online profiles the user picks from a list; with none,
        /// AddNewCompanyProfile is forced to true so the market research step validates the company
        /// form and finishes through FinishRegisterOnline.
        /// </summary>
        private void LoggedIn_Next() {
            var companyProfiles = userAccount.GetOnlineCompanyProfiles(true);
            if (companyProfiles.Count > 0) {
                SelectCompanyProfilesView.List.Load(companyProfiles);
                ActivateSelectCompanyProfilesView();
            } else {
                SelectCompanyProfilesView.AddNewCompanyProfile = true;
                ActivateCompanyInfoView();
            }
        }

        /// <summary>
        /// Next and Finish depend on the add-new flag, so they are set by
        /// CompanyInfoView_UpdateNext instead of here.
        /// </summary>
        private void ActivateSelectCompanyProfilesView() {
            TrackerbirdHelper.TrackRegistration("Select Company Profile");
            CurrentView = SelectCompanyProfilesView;

            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            CompanyInfoView_UpdateNext();
            RegisterCancelHandler();
        }

        /// <summary>
        /// Example: with the add-new option on, Next opens the company form; with it off, Next
        /// skips straight to market research, whose Finish then copies the selected profile.
        /// </summary>
        private void CompanyInfoView_UpdateNext() {
            if (SelectCompanyProfilesView.AddNewCompanyProfile) {
                RegisterNextHandler(new ClickHandler(ActivateCompanyInfoView));
                RegisterFinishHandler(null);
            } else {
                RegisterNextHandler(new ClickHandler(ActivateMarketResearchView));
                RegisterFinishHandler(null);
            }
        }

        private void SelectCompanyProfilesView_OnAddNewCompanyProfileChanged(object sender, EventArgs e) {
            this.CompanyInfoView_UpdateNext();
        }

        private void ActivateLogInView() {
            TrackerbirdHelper.TrackRegistration("LogIn");
            CurrentView = UserAccountLoginView;

            RegisterBackHandler(new ClickHandler(UserAccountLogin_Back));
            RegisterNextHandler(new ClickHandler(UserAccountLogin_Next));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        /// <summary>
        /// The login page has two steps; Back from the password step returns to the email step, and
        /// Back from the email step returns to the GDPR page.
        /// </summary>
        private void UserAccountLogin_Back() {
            if (UserAccountLoginView.Step2) {
                UserAccountLoginView.Step2 = false;
            } else {
                ActivateGdprView();
            }
        }

        /// <summary>
        /// Step one tries to create an account for the entered email; step two signs in with email
        /// and password, and is reached only when the email is already registered.
        /// </summary>
        private void UserAccountLogin_Next() {
            void CreateAccount() {
                userAccount = OnlineService.CreateEmailAccount(UserAccountLoginView.Email);
            }

            void SignUserIn() {
                userAccount = OnlineService.SignIn(UserAccountLoginView.Email, UserAccountLoginView.Password);
            }

            if (!UserAccountLoginView.Step2) {
                if (String.IsNullOrEmpty(UserAccountLoginView.Email)) {
                    MessageBox.Show(View, Strings.UserAccountLogin_MissingData, ShellController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                try
                {
                    // After an account is created the add-new flag is preset to true before the
                    // profile lookup runs.
                    ExecTransactionally(CreateAccount);
                    SelectCompanyProfilesView.AddNewCompanyProfile = true;

                    LoggedIn_Next();
                }
                catch (EmailIsAlreadyRegisteredException) 
                {
                    OnlineService.PasswordForgotten(UserAccountLoginView.Email);
                    UserAccountLoginView.Step2 = true;
                }
                catch (Exception ex) 
                {
                    // Any other failure is passed to the bootstrapper's exception handling
                    // together with the registration-failed message, and the page stays on step
                    // one.
                    ShellController.BootStrapper.HandleException(this, new ExceptionEventArgs(ex, Strings.UserAccountLogin_EmailRegistrationFailed));
                }
                
            } else {
                if (String.IsNullOrEmpty(UserAccountLoginView.Password)) {
                    MessageBox.Show(View, Strings.UserAccountLogin_PasswordMissing, ShellController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Moves on only when TryExecTransactionally reports success; otherwise the user
                // remains on the password step.
                if (TryExecTransactionally(SignUserIn, true)) {
                    LoggedIn_Next();
                }
            }
        }

        /// <summary>
        /// Back from the company form returns to the welcome page, not to the profile list.
        /// </summary>
        private void ActivateCompanyInfoView() {
            TrackerbirdHelper.TrackRegistration("Company Info");
            CurrentView = CompanyInfoView;

            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            RegisterNextHandler(new ClickHandler(ActivateMarketResearchView));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        private void ActivateGdprView()
        {
            TrackerbirdHelper.TrackRegistration("Gdpr");
            CurrentView = GdprAnnouncementView;

            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            RegisterNextHandler(new ClickHandler(applyGdprNextLogic));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

    /// <summary>
    /// Example: with zero stored accounts the user goes straight to login; with one or more the
    /// account list is shown first.
    /// </summary>
    private void applyGdprNextLogic()
    {
        if (OnlineService.GetFsAccounts().Count > 0)
        {
            ActivateSelectAccountView();
        }
        else
        {
            ActivateLogInView();
        }
    }

        /// <summary>
        /// On the add-new path the company form is checked in order: name, first address line,
        /// postal code and city must be filled, then a country chosen, then any email must be
        /// valid, and finally the user confirms the country; any failure or Cancel returns and
        /// leaves the current page showing.
        /// </summary>
        private void ActivateMarketResearchView() {
            TrackerbirdHelper.TrackRegistration("Market Research");

            if (SelectCompanyProfilesView.AddNewCompanyProfile) {
                if (String.IsNullOrEmpty(companyInfoView.CompanyName) ||
                    String.IsNullOrEmpty(companyInfoView.Address1) ||
                    String.IsNullOrEmpty(companyInfoView.PostalCode) || String.IsNullOrEmpty(companyInfoView.City)) {
                    MessageBox.Show(View, Strings.FillOutCompanyNameAndAddress, ShellController.View.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (companyInfoView.Country == null) {
                    MessageBox.Show(View, Strings.SelectCountry, ShellController.View.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // The email is optional: an empty value passes, and only a non-empty value must
                // satisfy EmailAddress.IsValid.
                if (!String.IsNullOrEmpty(companyInfoView.Email) && !EmailAddress.IsValid(companyInfoView.Email)) {
                    MessageBox.Show(View, String.Format(Strings.InvalidEmailAddress, companyInfoView.Email), ShellController.View.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // Cancel here keeps the user on the company form so the country can be changed
                // before continuing.
                var messageBoxResult = MessageBox.Show(View, Strings.CountrySelected, ShellController.View.Text,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information);

                if (messageBoxResult == DialogResult.Cancel)
                    return;

                CurrentView = MarketResearchRegistrationView;

                RegisterBackHandler(new ClickHandler(ActivateCompanyInfoView));
                RegisterNextHandler(null);
                RegisterFinishHandler(new ClickHandler(FinishRegisterOnline));
                RegisterCancelHandler();
            } else {
                CurrentView = MarketResearchRegistrationView;

                RegisterBackHandler(new ClickHandler(ActivateSelectCompanyProfilesView));
                RegisterNextHandler(null);
                RegisterFinishHandler(new ClickHandler(FinishCompanyProfileSelected));
                RegisterCancelHandler();
            }
        }

        /// <summary>
        /// Builds a local company profile for userAccount from the online profile chosen in the
        /// list.
        /// </summary>
        private void FinishCompanyProfileSelected() {
            companyProfile = OnlineService.CreateCompanyProfileLocally(userAccount, SelectCompanyProfilesView.List.View.SelectedCompanyProfile);

            CompanyProfileSelected();
        }

        /// <summary>
        /// Registers the new profile inside a transaction, taking the activation code from the form
        /// or else from the key file.
        /// </summary>
        private void FinishRegisterOnline() {
            void RegisterCompanyProfile() {
                string activationCode = CompanyInfoView.ActivationCode;
                if (String.IsNullOrEmpty(activationCode)) {
                    activationCode = GetActivationCodeFromFile();
                }
                companyProfile = OnlineService.RegisterCompanyProfile(userAccount, CompanyInfoView.Country, CompanyInfoView.CompanyName, CompanyInfoView.Address1, CompanyInfoView.Address2, CompanyInfoView.PostalCode, CompanyInfoView.City, CompanyInfoView.Telephone, CompanyInfoView.Email, CompanyInfoView.OrganisationNumber, activationCode);
            }

            // Only after registration succeeds are the test license attempt, the market research
            // data and the shell hand-off run, in that order.
            if (TryExecTransactionally(RegisterCompanyProfile, true)) {
                OnlineService.TryGetTestLicense(companyProfile);
                RegisterAdditionalCompanyProfileInfo(companyProfile);

                CompanyProfileSelected();
            }
        }

        /// <summary>
        /// Reads the market research answers and GDPR consent from the market research page, sends
        /// them to the online service, marks the profile as having shown market research, and then
        /// stores a local record with the same values.
        /// </summary>
        private void RegisterAdditionalCompanyProfileInfo(CompanyProfile companyProfile) {
            string companyIndustry =
                marketResearchRegistrationView.MarketResearchQuestions.View.CompanyIndustry;

            string employeesUsingProgram =
                marketResearchRegistrationView.MarketResearchQuestions.View.EmployeesUsingProgram;

            string expectedMonthlyInvoices =
                marketResearchRegistrationView.MarketResearchQuestions.View.ExpectedMonthlyInvoices;

            bool consentGiven = marketResearchRegistrationView.GdprConsent.View.ConsentGiven;

            DateTime consentDate = marketResearchRegistrationView.GdprConsent.View.ConsentDate;

            OnlineService.RegisterAdditionalCompanyProfileInfo(userAccount, companyProfile, companyIndustry, employeesUsingProgram, expectedMonthlyInvoices, consentGiven, consentDate);
            companyProfile.MarketResearchShown = true;

            Create.AdditionalCompanyProfileInfo(companyProfile, companyIndustry, employeesUsingProgram, expectedMonthlyInvoices, consentGiven, consentDate);
        }

        /// <summary>
        /// Looks for key.code relative to the current working directory; returns null when it is
        /// absent, otherwise the whole content as read, including any trailing newline.
        /// </summary>
        private string GetActivationCodeFromFile() {
            if (!File.Exists("key.code")) return null;
            using var sr = new StreamReader("key.code");
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Makes the profile current in the context and shell, closes the wizard, opens settings
        /// and ensures a license. A missing UniqueId is logged as informational without stopping,
        /// and string.Format then inserts an empty string into the registration-finished link.
        /// </summary>
        private void CompanyProfileSelected() {
            Context.CompanyProfile = companyProfile;
            this.ShellController.ChangeCompanyProfile(companyProfile.ID);
            
            CloseForm();

            this.ShellController.ShowSettings();

            this.ShellController.CompanyProfileLogic.EnsureCompanyProfileHasLicense(companyProfile);

            if(string.IsNullOrEmpty(companyProfile.UniqueId)) {
                BootStrapper.LogError(new InformationalException("Missing uniqueId in RegisterCompanyProfileController.CompanyProfileSelected"), true);
            }

            BootStrapper.TryOpenWeb(string.Format(Link.Get(Links.RegistrationFinished), companyProfile.UniqueId));
        }

        [Obsolete("Offline registration is not allowed anymore.")]
        private void ActivateRegisterOfflineView() {
            CurrentView = RegisterOfflineView;

            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            RegisterNextHandler(null);
            RegisterFinishHandler(new ClickHandler(FinishRegisterOffline));
            RegisterCancelHandler();
        }

        [Obsolete("Offline registration is not allowed anymore.")]
        private void FinishRegisterOffline() {
            License license = OnlineService.RegisterLicenseKey(RegisterOfflineView.Country, RegisterOfflineView.LicenseKey, RegisterOfflineView.CompanyName,
                RegisterOfflineView.PostalCode, RegisterOfflineView.OrganisationNumber);
            if (license == null) {
                MessageBox.Show(View, new InvalidLicenseKeyException().Message, FormController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else {
                companyProfile = license.CompanyProfile;

                CompanyProfileSelected();
            }

        }

        /// <summary>
        /// Null until a finish path has assigned a profile.
        /// </summary>
        public CompanyProfile CompanyProfile {
            get { return companyProfile; }
        }

        public FsAccount UserAccount {
            get { return userAccount; }
        }
    }
}
