/*
 * Acts as the controller for the main application window, tying the shell view to helper logic
 * objects for messages, company profiles, upgrades, send providers and document attachments. The
 * constructor starts an asynchronous check that decides whether licenses are bought online or
 * through a local wizard. Once the form is shown and a session exists, it queues one round of
 * online checks and a looping upload worker on the thread pool. Closing runs through a
 * confirmation, attachment saving, scheduled sending and an optional backup choice, and a close
 * may be cancelled and retried after a short delay.
 */
namespace Alrato.Ff.App.Logic {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;
    using Alrato.Ff.App.Logic.Documents;
    using Alrato.Ff.App.Logic.Registration;
    using Alrato.Ff.App.Logic.Shared;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Core.Reporting;

    /// <summary>
    /// Creates one instance of each helper logic object and passes itself to each, so they reach
    /// the shell through this controller.
    /// </summary>
    public class ShellController : FormControllerBase {
        private ApplicationMessageLogic messageLogic;
        private CompanyProfileLogic companyProfileLogic;
        private UpgradeLogic upgradeLogic;
        private SendProvidersLogic sendProvidersLogic;
        private DocumentAttachmentsLogic documentAttachmentsLogic;
        private readonly IBootStrapper bootStrapper;
        /// <summary>
        /// Written once by the background worker started in the constructor, and false until that
        /// worker finishes.
        /// </summary>
        private bool onlinePaymentIsEnabled;
        /// <summary>
        /// The thread-pool thread running the upload loop; the closing code interrupts it to cut
        /// short its sleep.
        /// </summary>
        private Thread backgroundProcessesThread;
        /// <summary>
        /// Checked at the top of each pass of the upload loop, so setting it ends the loop after
        /// the current pass.
        /// </summary>
        private bool stopBackgroundProcesses;

        /// <summary>
        /// Matches the signature of the view's scheduled-send method, so that call can be
        /// marshalled with BeginInvoke.
        /// </summary>
        private delegate bool BoolEventHandler(object sender, EventArgs ea);

        public ShellController(IShellView view, IBootStrapper bootStrapper) : base(view, null) {
            AskForExit = true;
            this.bootStrapper = bootStrapper;
            CanOrderLicense = true;

            // The online-payment probe runs on a worker thread so its network request does not
            // hold up building the window.
            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.WorkerReportsProgress = false;
            worker.DoWork += DetermineIfOnlinePaymentIsActive;
            worker.RunWorkerAsync(this);

            upgradeLogic = new UpgradeLogic(this);
            messageLogic = new ApplicationMessageLogic(this);
            companyProfileLogic = new CompanyProfileLogic(this);
            sendProvidersLogic = new SendProvidersLogic(this);
            documentAttachmentsLogic = new DocumentAttachmentsLogic(this);

            Version version = Alrato.Ff.Core.DataConnectionBase.CurrentVersion;
            view.Text = string.Format(Alrato.Ff.Localization.Strings.ApplicationTitlePattern,
                Alrato.Ff.Localization.Strings.ApplicationName, version.Major, version.Minor, version.Build);

            // Subscribed for the controller's lifetime, so every committed batch of data changes
            // passes through the handler below.
            Alrato.Data.Services.EventService.AfterChanges += EventService_OnAfterChanges;
        }

        private void DetermineIfOnlinePaymentIsActive(object sender, System.ComponentModel.DoWorkEventArgs e) {
            onlinePaymentIsEnabled = IsOnlinePaymentEnabled();
        }

        /// <summary>
        /// Sends a HEAD request for a settings file named after the default culture of the first
        /// available domain. Any response counts as enabled, and any WebException, such as a
        /// timeout or an error status, gives false. An exception of another kind ends the worker
        /// without assigning the field, which then stays false.
        /// </summary>
        private static bool IsOnlinePaymentEnabled() {
            string url = string.Format("https://services.vendor.example/payment/config/activate-online-purchase-{0}.txt",
                DataObjects.NET.Domain.AvailableDomains[0].Cultures.DefaultCulture.Name);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Waits 1200 ms, so a slow or unreachable server gives false after a short delay.
            request.Timeout = 1200;
            request.Method = "HEAD";
            HttpWebResponse response = null;
            try {
                response = (HttpWebResponse)request.GetResponse();
            } catch (WebException) {
                return false;
            } finally {
                // The response is closed even on the success path, since only the fact that it
                // arrived is used.
                if (response != null) {
                    response.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// May run on a non-UI thread, so the warnings refresh is sent to the view's thread with
        /// Invoke when needed. It stops at the first License change, so a batch with several
        /// license changes refreshes the warnings once.
        /// </summary>
        private void EventService_OnAfterChanges(Alrato.Data.BatchEventsArgs e) {
            foreach (Alrato.Data.ChangeEventArgs change in e.Events) {
                if (change.DataObjectType.SourceType == typeof(License)) {
                    if (View.InvokeRequired) {
                        View.Invoke(new ThreadStart(messageLogic.UpdateWarnings), new object[0]);
                    } else {
                        messageLogic.UpdateWarnings();
                    }
                    break;
                }
            }
        }

        public CompanyProfileLogic CompanyProfileLogic {
            get { return companyProfileLogic; }
        }

        public void UpdateWarnings() {
            messageLogic.UpdateWarnings();
        }

        public IBootStrapper BootStrapper {
            get { return bootStrapper; }
        }

        protected override ContextService GetContextService() {
            return new ContextService();
        }

        protected override ShellController GetShellController() {
            return this;
        }

        public IShellView View {
            get { return (IShellView)base.View; }
        }

        public bool HasUnpaidInvoices { get; set; }

        public bool AskForExit { get; set; }

        public bool AskForBackup { get; set; }

        public bool HasOpenOrders { get; set; }

        public bool CanOrderLicense { get; set; }

        /// <summary>
        /// Null until the online-payment check has reported true, and null when there is no current
        /// company profile. An empty UniqueId is reported as an informational exception, but the
        /// URL is still built and returned with an empty id.
        /// </summary>
        internal string BuyLicenseUrl {
            get {
                if (onlinePaymentIsEnabled && Context.CompanyProfile != null) {
                    if (string.IsNullOrEmpty(Context.CompanyProfile.UniqueId)) {
                        this.BootStrapper.HandleException(this, new Alrato.Data.Exceptions.ExceptionEventArgs(
                            new Alrato.Data.Exceptions.InformationalException("Missing uniqueId in ShellController.BuyLicenseUrl")));
                    }
                    return string.Format("https://services.vendor.example/payment/order.aspx?id={0}", Context.CompanyProfile.UniqueId);
                }
                return null;
            }
        }

        /// <summary>
        /// Only vouchers that are Documents are opened; for any other voucher nothing happens. The
        /// documents area is brought forward first, then the matching document tab, and then the
        /// document is selected in it.
        /// </summary>
        public void OpenVoucher(Voucher voucher) {
            Document document = voucher as Document;
            if (document != null) {
                DocumentController controller = View.DocumentsController.View.GetController(document);
                View.Activate(View.DocumentsController.View);
                View.DocumentsController.View.Activate(controller.View);
                controller.SelectedObject = document;
            }
        }

        public void ExitApplication() {
            ExitApplication(true);
        }

        /// <summary>
        /// With confirm true the window is closed normally, so OnFormClosing asks the user. With
        /// false, AskForExit is cleared first so the closing code skips every prompt, and the whole
        /// application exits.
        /// </summary>
        public void ExitApplication(bool confirm) {
            if (!confirm) {
                AskForExit = false;
            }
            if (confirm) {
                View.Close();
                return;
            }
            Application.Exit();
        }

        /// <summary>
        /// Returns whether the view reports that scheduled documents are being sent. Any exception
        /// is logged and gives false, so a failure here never stops the close.
        /// </summary>
        private bool SendScheduledDocumentsOnExit() {
            bool result = false;
            try {
                if (View.InvokeRequired) {
                    BoolEventHandler handler = new BoolEventHandler(View.AutoSendScheduledDocuments);
                    IAsyncResult asyncResult = View.BeginInvoke(handler, new object[] { this, EventArgs.Empty });
                    while (!asyncResult.IsCompleted && asyncResult.AsyncWaitHandle.WaitOne(100, false)) {
                    }
                    // EndInvoke waits for the call on the UI thread to finish and gives back its
                    // boolean result.
                    result = (bool)View.EndInvoke(asyncResult);
                } else {
                    result = View.AutoSendScheduledDocuments(this, EventArgs.Empty);
                }
            } catch (Exception ex) {
                Alrato.Ff.App.Logic.BootStrapper.LogError(ex, true);
            }
            return result;
        }

        /// <summary>
        /// Does nothing beyond the base call when there is no session. If no company profile can be
        /// ensured, the application exits without confirmation and no background work is started.
        /// </summary>
        public override void OnFormShown() {
            base.OnFormShown();
            DataObjects.NET.Session session = Context.Session;
            if (session != null) {
                if (Context.CompanyProfile != null) {
                    messageLogic.UpdateWarnings(Context.CompanyProfile);
                }
                Context.CompanyProfileChanged += ContextOnCompanyProfileChanged;
                if (!companyProfileLogic.EnsureCompanyProfileExists()) {
                    ExitApplication(false);
                    return;
                }
                // Both jobs run on thread-pool threads, and each opens its own session instead of
                // sharing the UI session.
                ThreadPool.QueueUserWorkItem(DoBackroundOnlineChecks);
                ThreadPool.QueueUserWorkItem(StartBackgroundProcesses);
                AskForBackup = DataContext.DataConnection.SupportsBackup;
            }
        }

        private void ContextOnCompanyProfileChanged(object sender, EventArgs eventArgs) {
            messageLogic.UpdateWarnings(Context.CompanyProfile);
        }

        /// <summary>
        /// Prompts and shutdown steps run only while AskForExit is true, and only for a user close
        /// or an Application.Exit call. Other close reasons, such as a Windows shutdown, go
        /// straight to the base handler.
        /// </summary>
        public override void OnFormClosing(FormClosingEventArgs e) {
            if (AskForExit) {
                if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.ApplicationExitCall) {
                    if (bootStrapper.ShowDismissableDialog(Alrato.Ff.App.Logic.Settings.DismissableMessageHelper.Keys.ExitApplication,
                            Alrato.Ff.Localization.Strings.ConfirmExitApplication, View.Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                        e.Cancel = true;
                        return;
                    }

                    // Raising the flag and interrupting the sleeping upload thread ends the upload
                    // loop. Pending attachments are then saved with the UI session, and a failure
                    // here is rethrown wrapped with a message.
                    try {
                        stopBackgroundProcesses = true;
                        if (backgroundProcessesThread != null && backgroundProcessesThread.IsAlive) {
                            backgroundProcessesThread.Interrupt();
                        }
                        documentAttachmentsLogic.SavePendingAttachmentsToOnlineStorage(Session);
                    } catch (Exception ex) {
                        throw new Exception("Error while saving pending Attachments", ex);
                    }

                    bool sendingScheduled = SendScheduledDocumentsOnExit();

                    // Backup mode 1 asks each time: Yes backs up, No skips, and Cancel keeps the
                    // window open. Mode 2 always backs up, and any other value never does.
                    if (AskForBackup) {
                        if (UserSettings.Default.BackupMode == 1) {
                            string message = "";
                            if (UserSettings.Default.OnlineBackup) {
                                message = string.Format(Alrato.Ff.Localization.Strings.BackupConfirmationWithCloud,
                                    DataContext.DataConnection.GetBackupFolderFullPath(UserSettings.Default.BackupDirectory));
                            } else {
                                message = string.Format(Alrato.Ff.Localization.Strings.BackupConfirmationMessage,
                                    DataContext.DataConnection.GetBackupFolderFullPath(UserSettings.Default.BackupDirectory));
                            }
                            DialogResult result = MessageBox.Show(View, message, Alrato.Ff.Localization.Strings.BackupHeader,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel) {
                                e.Cancel = true;
                            } else {
                                this.BootStrapper.BackupDatabase = result == DialogResult.Yes;
                            }
                        } else {
                            bootStrapper.BackupDatabase = UserSettings.Default.BackupMode == 2;
                        }
                    }
                    // Copied on every confirmed close, including a close cancelled by the backup
                    // prompt.
                    bootStrapper.OnlineDatabaseBackup = UserSettings.Default.OnlineBackup;

                    // While scheduled documents are still being sent, this close is cancelled and
                    // a new thread exits 500 ms later. Because that exit passes false, AskForExit
                    // is cleared and the second close skips all of these prompts.
                    if (!e.Cancel && sendingScheduled) {
                        e.Cancel = true;
                        Thread exitThread = new Thread(DelayedExitApplication);
                        exitThread.Start();
                    }
                }
            }
            base.OnFormClosing(e);
        }

        private void DelayedExitApplication() {
            Thread.Sleep(500);
            ExitApplication(false);
        }

        /// <summary>
        /// User settings are saved after the form has closed, so changes made during the session
        /// are kept.
        /// </summary>
        public override void OnFormClosed() {
            UserSettings.Default.Save();
            base.OnFormClosed();
        }

        /// <summary>
        /// The wizard is modal, so the profile list is rebuilt only after it closes, and it then
        /// includes a company that was just registered.
        /// </summary>
        public void ShowNewCompanyWizard() {
            IWizardView view;
            RegisterCompanyProfileController controller;
            IControlFormView wizardWindow = bootStrapper.CreateWizardWindow<RegisterCompanyProfileController>(out view, out controller);
            wizardWindow.Text = Alrato.Ff.Localization.Strings.RegisterNewCompany;
            wizardWindow.ShowDialog(View);
            PopulateCompanyProfiles();
        }

        /// <summary>
        /// When online payment is enabled, the browser opens the purchase page instead of the local
        /// registration wizard. Until the startup probe finishes, the field reads false and the
        /// wizard is shown.
        /// </summary>
        public void ShowNewLicenseWizard(bool offline) {
            if (onlinePaymentIsEnabled) {
                Alrato.Ff.App.Logic.BootStrapper.TryOpenWeb(this.ShellController.BuyLicenseUrl);
                return;
            }
            IWizardView view;
            RegisterNewLicenseController controller;
            IControlFormView wizardWindow = bootStrapper.CreateWizardWindow<RegisterNewLicenseController>(out view, out controller);
            wizardWindow.Text = Alrato.Ff.Localization.Strings.RegisterNewLicense;
            wizardWindow.ShowDialog(View);
        }

        public void ShowSettings() {
            View.Activate(View.SettingsController.View);
            Alrato.Ff.App.Logic.Settings.ICompanyInfoView companyInfoView = View.SettingsController.View.CompanyInfo.View;
            companyInfoView.Activate(companyInfoView.LegalCompanyInformation.View);
        }

        /// <summary>
        /// Runs once per form show. All four helpers share one short-lived session, which is
        /// disposed when the last check returns.
        /// </summary>
        private void DoBackroundOnlineChecks(object state) {
            using (DataObjects.NET.Session session = DataContext.GetNewSession()) {
                companyProfileLogic.OnDoBackgroundOnlineChecks(session);
                messageLogic.OnDoBackroundOnlineChecks(session);
                upgradeLogic.OnDoBackroundOnlineChecks(session);
                sendProvidersLogic.OnDoBackgroundOnlineChecks(session);
            }
        }

        /// <summary>
        /// Records its own thread so OnFormClosing can interrupt it. Each pass opens a fresh
        /// session, uploads, and then sleeps 60 seconds; an interrupt ends the sleep early and the
        /// flag is checked again.
        /// </summary>
        private void StartBackgroundProcesses(object state) {
            backgroundProcessesThread = Thread.CurrentThread;
            while (!stopBackgroundProcesses) {
                using (DataObjects.NET.Session session = DataContext.GetNewSession()) {
                    documentAttachmentsLogic.DoBackgroundOnlineUploads(session);
                }
                try {
                    Thread.Sleep(60000);
                } catch (ThreadInterruptedException) {
                }
            }
        }

        /// <summary>
        /// Known command names run their actions. Separately, any command starting with "http" is
        /// opened in the browser, and anything else is ignored.
        /// </summary>
        public void OnInfoLabelLinkClicked(string command) {
            switch (command) {
                case "BuyLicense":
                    ShowNewLicenseWizard(false);
                    break;
                case "ShowUnpaidInvoices":
                    messageLogic.ShowUnpaidInvoices();
                    break;
            }
            if (command != null && command.StartsWith("http")) {
                Alrato.Ff.App.Logic.BootStrapper.TryOpenWeb(command);
            }
        }

        /// <summary>
        /// Shows the preview window without blocking and returns its controller, so the caller can
        /// keep working with the open preview.
        /// </summary>
        public PrintPreviewController ShowPrintPreview(RenderDocumentHandler documentHandler, string documentName) {
            IPrintPreviewView view;
            IControlFormView window = this.BootStrapper.CreateViewInWindow<IPrintPreviewView>(out view);
            window.FixedSize = false;
            view.Controller.ShowDocument(documentHandler, documentName);
            window.Show(View);
            return view.Controller;
        }

        /// <summary>
        /// The window created here is never shown; only the view's Print call is used to get the
        /// printer settings and the result.
        /// </summary>
        public bool ShowPrintDialog(out PrinterSettings settings) {
            IPrintPreviewView view;
            this.BootStrapper.CreateViewInWindow<IPrintPreviewView>(out view);
            return view.Print(out settings);
        }

        public void ShowAccountEntries() {
            View.Activate(View.JournalsController.View);
            View.JournalsController.View.Activate(View.JournalsController.View.AccountEntriesController.View);
        }

        public void GotoProduct(Product product) {
            View.Activate(View.ProductsController.View);
            View.ProductsController.SelectProduct(product);
        }

        /// <summary>
        /// Builds one { ID, Name } row per profile returned by the online service and hands the
        /// list to the view. Without a current profile the list is empty; for example, three
        /// profiles give three rows and a return value of 3.
        /// </summary>
        public int PopulateCompanyProfiles() {
            ArrayList profiles = new ArrayList();
            if (Context.CompanyProfile != null) {
                List<CompanyProfile> companyProfiles = Context.OnlineService.GetCompanyProfiles();
                foreach (CompanyProfile profile in companyProfiles) {
                    profiles.Add(new object[] { profile.ID, profile.Name });
                }
            }
            View.CompanyProfilesList = profiles;
            return profiles.Count;
        }

        /// <summary>
        /// Returns 0 when no company profile is selected.
        /// </summary>
        public long GetCurrentCompanyProfile() {
            if (Context.CompanyProfile != null) {
                return Context.CompanyProfile.ID;
            }
            return 0L;
        }

        /// <summary>
        /// The profile is loaded by ID from the UI session. The default is written and saved only
        /// when it differs, so choosing the current default again causes no settings write.
        /// </summary>
        public void ChangeCompanyProfile(long selectedCompanyProfileId) {
            Context.CompanyProfile = (CompanyProfile)Session[selectedCompanyProfileId];
            if (UserSettings.Default.DefaultCompanyProfile != selectedCompanyProfileId) {
                UserSettings.Default.DefaultCompanyProfile = selectedCompanyProfileId;
                UserSettings.Default.Save();
            }
        }

        /// <summary>
        /// Returns false only when the user cancels the warning. It is shown only for a Sent status
        /// while showFinalised is true or null. For example, status Sent with showFinalised null
        /// shows the dialog, while a null status returns true without it.
        /// </summary>
        public bool ShowFinalisedWarningMessage(DocumentStatus? status, bool? showFinalised) {
            if (showFinalised == false) {
                return true;
            }
            if (status != DocumentStatus.Sent) {
                return true;
            }
            DialogResult result = bootStrapper.ShowDismissableDialog(Alrato.Ff.App.Logic.Settings.DismissableMessageHelper.Keys.PrintWarningMessage,
                Alrato.Ff.Localization.Dialogs.DocumentFinalisedWarning, Alrato.Ff.Localization.Strings.Warning,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            if (result == DialogResult.Cancel) {
                return false;
            }
            return true;
        }
    }
}
