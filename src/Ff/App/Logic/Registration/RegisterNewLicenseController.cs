/*
 * Drives a license-registration wizard built on WizardController, where each Activate method swaps
 * the shown page and rewires the Back, Next, Finish and Cancel buttons. On load it goes straight
 * to the online path. If the company's online account is missing or its credentials are not valid,
 * it fetches the account email from the server, calls PasswordForgotten for it and shows the login
 * page; otherwise it goes on to the template list. The online flow then runs from templates to
 * payment details to confirmation, requests the license inside a transaction, opens a confirmation
 * web page and refreshes the shell's order warnings. A separate offline path registers a license
 * key that the user types in. Page views are created on first access through GetView and cached in
 * the private fields.
 */
using System;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Common.Exceptions;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Alrato.Common;
using Alrato.Data.Exceptions;

namespace Alrato.Ff.App.Logic.Registration
{
    public class RegisterNewLicenseController : WizardController
    {
        /// <summary>
        /// Each field stays null until its matching property is first read. The property creates
        /// the view and attaches it to the wizard, so code should read the property rather than the
        /// field.
        /// </summary>
        private IRegisterOfflineLicenseView registerOfflineView;
        private IRegisterNewLicenseWelcomeView welcomeView;
        private IRegisterLicenseAvailableTemplatesView availableTemplatesView;
        private IRegisterLicensePaymentView paymentView;
        private IUserAccountLoginView logInView;
        private IRegisterNewLicenseConfirmView confirmView;

        public RegisterNewLicenseController(IWizardView view)
            : base(view)
        {
        }

        private IRegisterNewLicenseWelcomeView WelcomeView
        {
            get { return GetView(ref welcomeView); }
        }

        private IRegisterOfflineLicenseView RegisterOfflineView
        {
            get { return GetView(ref registerOfflineView); }
        }

        private IRegisterLicenseAvailableTemplatesView AvailableTemplatesView
        {
            get { return GetView(ref availableTemplatesView); }
        }

        private IRegisterLicensePaymentView PaymentView
        {
            get { return GetView(ref paymentView); }
        }

        private IUserAccountLoginView LogInView
        {
            get { return GetView(ref logInView); }
        }

        private IRegisterNewLicenseConfirmView ConfirmView
        {
            // The ConfirmedChanged subscription is passed as GetView's initiate callback. That
            // callback runs only when the view is created, so the handler is attached exactly once
            // however often the property is read.
            get { return GetView(ref confirmView, x => x.ConfirmedChanged += ConfirmView_OnConfirmedChanged); }
        }

        /// <summary>
        /// InitiateOnline runs before base.OnLoad, so the wizard opens on the login page or the
        /// template page, not on the welcome page.
        /// </summary>
        public override void OnLoad(EventArgs e)
        {
            InitiateOnline();
            base.OnLoad(e);
        }

        /// <summary>
        /// The welcome page has no Back button, and its Next restarts the online check. It is also
        /// the Back target of the login page and the offline page.
        /// </summary>
        public void ActivateWelcomeView()
        {
            CurrentView = WelcomeView;
            RegisterBackHandler(null);
            RegisterNextHandler(new ClickHandler(InitiateOnline));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        private void InitiateOnline()
        {
            CompanyProfile company = Context.CompanyProfile;

            // A login is required when either no account is stored or the stored one reports
            // invalid credentials. The email is looked up with the shared credentials and the
            // company number, so the user only has to enter the password.
            if (company.FsAccount == null || !company.FsAccount.AreCredentialsValid())
            {
                LogInView.Email = OnlineService.Server.GetCompanyProfileEmailAccount(
                    OnlineService.SharedCredentials, company.Number);

                OnlineService.PasswordForgotten(LogInView.Email);
                LogInView.Step2 = true;
                ActivateLogInView();
            }
            else
            {
                OnLoggedIn();
            }
        }

        /// <summary>
        /// Loads the templates for the company into the list on the templates page. If at least one
        /// template is found, that page is shown. With zero templates, the user gets a warning and
        /// the whole wizard closes.
        /// </summary>
        void OnLoggedIn()
        {
            if (AvailableTemplatesView.List.Load(Context.CompanyProfile).Count > 0)
            {
                ActivateAvailableTemplatesView();
            }
            else
            {
                MessageBox.Show(View, Strings.NoLicenseTemplatesAvailableMessage, ShellController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CloseForm();
            }
        }

        void ActivateLogInView()
        {
            CurrentView = LogInView;

            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            RegisterNextHandler(new ClickHandler(LogInView_Next));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        /// <summary>
        /// An empty or null password shows a warning and leaves the user on the login page.
        /// Otherwise SignIn runs inside TryExecTransactionally and its account is stored on the
        /// company profile. The wizard moves on only when that call reports success.
        /// </summary>
        private void LogInView_Next()
        {
            if (string.IsNullOrEmpty(LogInView.Password))
            {
                MessageBox.Show(View, Strings.UserAccountLogin_PasswordMissing, ShellController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool success = TryExecTransactionally(delegate
            {
                Context.CompanyProfile.FsAccount = OnlineService.SignIn(LogInView.Email, LogInView.Password);
            }, true);

            if (success)
            {
                OnLoggedIn();
            }
        }

        private void ActivateAvailableTemplatesView()
        {
            CurrentView = AvailableTemplatesView;

            // Back is disabled here, so once templates are listed the user cannot return to the
            // login page.
            RegisterBackHandler(null);
            RegisterNextHandler(new ClickHandler(ActivatePaymentView));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        void ActivatePaymentView()
        {
            CurrentView = PaymentView;

            RegisterBackHandler(new ClickHandler(ActivateAvailableTemplatesView));
            RegisterNextHandler(new ClickHandler(PaymentView_Next));
            RegisterFinishHandler(null);
            RegisterCancelHandler();
        }

        /// <summary>
        /// Checks run in this order: required billing fields first, then the four bank fields only
        /// when direct debit is chosen, then the VAT number, then the email format, then the server
        /// email update. Each failure shows a message and keeps the user on the payment page. The
        /// two server calls run here at Next, before the confirm page, so they have already been
        /// made even if the user later goes back or cancels.
        /// </summary>
        void PaymentView_Next()
        {
            if (string.IsNullOrEmpty(PaymentView.BillingCompany) ||
                string.IsNullOrEmpty(PaymentView.BillingAddress1) ||
                string.IsNullOrEmpty(PaymentView.BillingPostalCode) ||
                string.IsNullOrEmpty(PaymentView.BillingCity) ||
                string.IsNullOrEmpty(PaymentView.BillingEmail) ||
                (paymentView.UseDirectDebit && (
                    string.IsNullOrEmpty(PaymentView.AccountHolder) ||
                    string.IsNullOrEmpty(PaymentView.AccountNumber) ||
                    string.IsNullOrEmpty(PaymentView.BankName) ||
                    string.IsNullOrEmpty(PaymentView.BankCode))))
            {
                MessageBox.Show(View, Strings.PaymentNotAllFieldsFilledOut, FormController.View.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The VAT number is optional. It is sent to the server only when it is non-empty, and
            // a false reply is shown as an invalid VAT number.
            if (!string.IsNullOrEmpty(paymentView.VatNumber) && !OnlineService.Server.UpdateVatNumber(Context.CompanyProfile.FsAccount.GetCredentials(), Context.CompanyProfile.Number,
                paymentView.VatNumber))
            {
                MessageBox.Show(View, Strings.VatNumberNotValid, FormController.View.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The email format is checked locally before the server update, but after the VAT
            // call. Both a bad format and a refused update show the same message.
            if (!EmailAddress.IsValid(PaymentView.BillingEmail))
            {
                MessageBox.Show(View, Strings.BillingEmailNotValid, FormController.View.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!OnlineService.Server.UpdateBillingEmail(Context.CompanyProfile.FsAccount.GetCredentials(), Context.CompanyProfile.Number, PaymentView.BillingEmail))
            {
                MessageBox.Show(View, Strings.BillingEmailNotValid, FormController.View.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            ActivateConfirmView();
        }

        private void ActivateConfirmView()
        {
            // The price comes from the template still selected on the templates page, which stays
            // alive because it is cached.
            LicenseTemplateData template = AvailableTemplatesView.List.View.SelectedLicenseTemplate;
            ConfirmView.SetInvoicePrice(template.Price);

            CurrentView = ConfirmView;

            UpdateConfirmHandlers();
        }

        /// <summary>
        /// Next is always off on the confirm page, and Finish is enabled only while Confirmed is
        /// true. This method runs again on every ConfirmedChanged, so ticking or unticking the
        /// confirmation enables or disables Finish.
        /// </summary>
        private void UpdateConfirmHandlers()
        {
            RegisterBackHandler(new ClickHandler(ActivatePaymentView));
            RegisterNextHandler(null);
            RegisterFinishHandler(ConfirmView.Confirmed ? new ClickHandler(FinishRegisterOnline) : null);
            RegisterCancelHandler();
        }

        /// <summary>
        /// The license is captured from inside the transactional delegate through the closure, and
        /// it is read only when the transaction reports success.
        /// </summary>
        private void FinishRegisterOnline()
        {
            LicenseData license = null;
            bool success = TryExecTransactionally(delegate
            {
                OnlineService onlineService = OnlineService;
                CompanyProfile company = Context.CompanyProfile;

                var templateId = availableTemplatesView.List.View.SelectedLicenseTemplate.Id;

                // Address2 goes into the billing address without any validation, because
                // PaymentView_Next never requires it.
                Alrato.Common.CommonService.Address billingAddress = new Alrato.Common.CommonService.Address
                {
                    Name = PaymentView.BillingCompany,
                    Address1 = PaymentView.BillingAddress1,
                    Address2 = PaymentView.BillingAddress2,
                    PostalCode = PaymentView.BillingPostalCode,
                    City = PaymentView.BillingCity
                };

                // A null payment is passed when direct debit is not selected, so the bank fields
                // are ignored in that case.
                DirectDebitPayment paymentInfo = paymentView.UseDirectDebit
                                             ? new DirectDebitPayment
                                                   {
                                                       AccountHolder = PaymentView.AccountHolder,
                                                       AccountNumber = PaymentView.AccountNumber,
                                                       BankCode = PaymentView.BankCode,
                                                       BankName = PaymentView.BankName
                                                   }
                                             : null;

                license = onlineService.RequestLicense(company, templateId, billingAddress, paymentInfo);
            }, true);

            if (success)
            {
                // A missing UniqueId is only logged as an informational error, and the flow still
                // goes on to build the confirmation link with it.
                if (string.IsNullOrEmpty(Context.CompanyProfile.UniqueId))
                {
                    BootStrapper.LogError(new InformationalException("Missing uniqueId in RegisterNewLicenseController.FinishRegisterOnline"), true);
                }

                // The link template is filled with the license's template id as argument 0 and the
                // company UniqueId as argument 1.
                BootStrapper.TryOpenWeb(string.Format(Link.Get(Links.LicenseConfirmation), license.Template.Id, Context.CompanyProfile.UniqueId));

                var credentials = Context.CompanyProfile.FsAccount.GetCredentials();
                // Asks the server whether the company now has open orders, so the shell's warnings
                // reflect the new order before the wizard closes.
                ShellController.HasOpenOrders = OnlineService.Server.HasOrders(credentials, Context.CompanyProfile.Number, true);
                ShellController.UpdateWarnings();
                CloseForm();
            }
        }

        private void ConfirmView_OnConfirmedChanged(object sender, EventArgs e)
        {
            UpdateConfirmHandlers();
        }

        /// <summary>
        /// The offline page offers only Back, to the welcome page, and Finish. Next is disabled.
        /// </summary>
        public void ActivateRegisterOfflineView()
        {
            CurrentView = RegisterOfflineView;
            RegisterBackHandler(new ClickHandler(ActivateWelcomeView));
            RegisterNextHandler(null);
            RegisterFinishHandler(new ClickHandler(FinishRegisterOffline));
            RegisterCancelHandler();
        }

        /// <summary>
        /// Sends the five values typed on the offline page. A null result means the key was not
        /// accepted: the message from InvalidLicenseKeyException is shown and the wizard stays
        /// open. Unlike the online path, this call does not run inside TryExecTransactionally.
        /// </summary>
        void FinishRegisterOffline()
        {
            var license = OnlineService.RegisterLicenseKey(RegisterOfflineView.Country, RegisterOfflineView.LicenseKey,
                RegisterOfflineView.CompanyName, RegisterOfflineView.PostalCode, RegisterOfflineView.OrganisationNumber);

            if (license == null)
            {
                MessageBox.Show(View, new InvalidLicenseKeyException().Message, FormController.View.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            CloseForm();
        }
    }
}
