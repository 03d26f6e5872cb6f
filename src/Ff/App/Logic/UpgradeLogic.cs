/*
 * Finds, downloads and launches product upgrades from the online service. CheckForUpgrades blocks
 * overlapping runs with a lock-protected flag and fetches release data. When an automatic-upgrade
 * package exists, it hands the package to the downloader with three callbacks. Those callbacks may
 * run off the UI thread, so they marshal to the shell view before showing dialogs. One asks
 * whether to download, one reports a download already in progress, and one offers to install,
 * which starts the setup file and exits the application. A 30-second timer starts when a new
 * version is reported and is disposed once the download finishes or on Dispose.
 */
using System;
using System.Threading;
using System.ComponentModel;
using Alrato.Ff.App.Logic;
using Alrato.Data;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Services;
using Alrato.Ff.App.Logic.Exceptions;
using System.Windows.Forms;
using System.IO;
using Alrato.LiveUpdate;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core;
using Alrato.Common.CommonService;
using System.Diagnostics;
using DataObjects.NET;
using Timer = System.Threading.Timer;
using LinkClickedEventArgs = Alrato.Ff.App.Logic.Shared.LinkClickedEventArgs;

namespace Alrato.Ff.App.Logic
{
    internal partial class UpgradeLogic : IDisposable
    {
        private IBootStrapper bootStrapper;
        private ShellController shell;
        private IShellView view;

        private BackgroundWorker bwCheckForUpgrades;
        /// <summary>
        /// Guards isCheckingForUpgrades, which the background worker and other callers may touch
        /// from different threads.
        /// </summary>
        private object isCheckingForUpgradesLock;
        private bool isCheckingForUpgrades = false;
        /// <summary>
        /// Carries the user's answer from the UI-thread callback back to the downloader's thread
        /// through newVersionAvailable.
        /// </summary>
        private bool startDownloadUserAnswer = false;
        private Timer checkForUpgradeTimer = null;
        /// <summary>
        /// Set by the background worker path; when true the user is asked before downloading
        /// instead of downloading silently.
        /// </summary>
        private bool userInitiatedCheckForUpgrades = false;

        public UpgradeLogic(ShellController shell)
        {
            this.shell = shell;
            this.bootStrapper = shell.BootStrapper;
            this.view = shell.View;

            // The worker runs CheckForUpgrades off the UI thread and reports its result in
            // RunWorkerCompleted.
            bwCheckForUpgrades = new BackgroundWorker();
            isCheckingForUpgradesLock = new object();

            bwCheckForUpgrades.DoWork += new DoWorkEventHandler(bwCheckForUpgrades_DoWork);
            bwCheckForUpgrades.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwCheckForUpgrades_RunWorkerCompleted);
        }


        /// <summary>
        /// Checks the online services for any available upgrades.
        /// If such exists then it shows message about that.
        /// When downloaded it prompts the user if the update should take place.
        /// </summary>
        public ProductReleasePackageData CheckForUpgrades()
        {
            // Claims the flag under the lock, so a second concurrent call fails at once with
            // AlreadyCheckingForUpgradesException instead of starting a second download.
            lock (isCheckingForUpgradesLock)
            {
                if (isCheckingForUpgrades)
                    throw new AlreadyCheckingForUpgradesException();

                isCheckingForUpgrades = true;
            }

            try
            {
                ProductReleaseData productReleaseData = OnlineService.GetReleaseData();
                if (productReleaseData != null)
                {
                    ProductReleasePackageData releaseData = productReleaseData.AutoUpgradeTo;
                    if (releaseData != null)
                    {
                        DownloadPackageHandlers handlers = new DownloadPackageHandlers(onNewVersionDownloaded, newVersionAvailable, onIsDownloadingNewVersion);
                        // Downloads into the temp folder, and the handlers decide whether the
                        // download starts and what follows. The package is returned as soon as
                        // this call returns.
                        Downloader.DownloadPackage(releaseData, handlers, Path.GetTempPath());
                        return releaseData;
                    }
                }
                return null;
            }
            catch (CantConnectToFsException)
            {
                // Connection failures pass through unchanged so callers can tell them apart; any
                // other error is wrapped with a localized message.
                throw;
            }
            catch (Exception ex)
            {
                throw new FailedToUpgradeException(Strings.CheckForUpgradesError, ex);
            }
            finally
            {
                // Clearing the flag in finally lets later checks run even after a failure.
                lock (isCheckingForUpgradesLock)
                {
                    isCheckingForUpgrades = false;
                }
            }
        }


        private void onIsDownloadingNewVersion(ProductReleasePackageData package)
        {
            // Re-enters on the UI thread and stops here, since the message box must be shown on
            // the view's thread.
            if (view.InvokeRequired)
            {
                view.Invoke(new IsDownloadingNewVersionHandler(onIsDownloadingNewVersion), new object[] { package });
                return;
            }

            MessageBox.Show(view, Strings.UpdateIsBeingDownloadedMessage, Strings.NewVersionMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void onNewVersionDownloaded(ProductReleasePackageData package, string setupFile)
        {
            if (view.InvokeRequired)
            {
                view.Invoke(new NewVersionDownloadedHandler(onNewVersionDownloaded), new object[] { package, setupFile });
                return;
            }

            // The download is finished, so the periodic timer is no longer needed.
            if (checkForUpgradeTimer != null)
            {
                checkForUpgradeTimer.Dispose();
                checkForUpgradeTimer = null;
            }

            // A server-supplied install message replaces the yes/no box: its StartInstall link
            // closes the dialog and installs, and Cancel only closes it.
            if (!string.IsNullOrEmpty(package.StartInstallMessage.Body))
            {
                ApplicationMessageController ctl = null;

                EventHandler<LinkClickedEventArgs> handler = delegate(object sender, LinkClickedEventArgs e)
                {
                    if (e.LinkRef == "StartInstall")
                    {
                        e.AddToVisitedLinks = false;
                        e.OpenLink = false;

                        ctl.OnClose();
                        StartInstallation(package, setupFile);
                    }
                    else if (e.LinkRef == "Cancel")
                    {
                        e.AddToVisitedLinks = false;
                        e.OpenLink = false;

                        ctl.OnClose();
                    }
                };

                ShowMessage(package.StartInstallMessage, handler, out ctl);
                return;
            }

            DialogResult result = MessageBox.Show(view, Strings.NewVersionDownloadedMessage, Strings.NewVersionMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                StartInstallation(package, setupFile);
            }
        }

        private void ShowMessage(ApplicationMessage message, EventHandler<LinkClickedEventArgs> onLinkClicked, out ApplicationMessageController ctl)
        {
            IApplicationMessageView view;
            IControlFormView dialog = bootStrapper.CreateViewInWindow<IApplicationMessageView>(out view);

            // The controller is handed out through ctl before ShowDialog blocks, so link handlers
            // can already use it to close the dialog.
            ctl = view.Controller;
            ctl.LoadMessage(message);

            dialog.Text = message.Subject;
            ctl.LinkClicked += onLinkClicked;

            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.ShowDialog(shell.View);
        }


        private void StartInstallation(ProductReleasePackageData package, string setupFile)
        {
            // Turns off the exit prompt so Application.Exit proceeds without asking.
            this.shell.AskForExit = false;

            try
            {
                // If the setup file can't be started, the Win32Exception is swallowed and the
                // application stays open.
                Process.Start(setupFile, package.ExecuteArguments);

                Application.Exit();
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        private void newVersionAvailable(ProductReleasePackageData package, ref bool startDownload)
        {
            // Runs on the downloader's side. It seeds the shared answer with the incoming default
            // and blocks on Invoke while the UI callback overwrites it. It then returns the answer
            // through ref.
            startDownloadUserAnswer = startDownload;

            view.Invoke(new OnNewVersionAvailableHandlerTmp(onNewVersionAvailable), new object[]{package});

            startDownload = startDownloadUserAnswer;
        }

        private delegate void OnNewVersionAvailableHandlerTmp(ProductReleasePackageData package);

        private void onNewVersionAvailable(ProductReleasePackageData package)
        {
            // Only one timer is created even if this callback runs again. The package is passed to
            // it as timer state.
            if (checkForUpgradeTimer == null)
            {
                checkForUpgradeTimer = new Timer(
                    new TimerCallback(checkForUpgradeTimer_Timer),
                    package,
                    TimeSpan.FromSeconds(30), //First check after 30 seconds.
                    TimeSpan.FromSeconds(30)); //Every 30 seconds.
            }

            if (!string.IsNullOrEmpty(package.AvailableMessage.Body))
            {
                bool startChecking = false;
                ApplicationMessageController ctl = null;

                EventHandler<LinkClickedEventArgs> handler = delegate(object sender, LinkClickedEventArgs e)
                {
                    if (e.LinkRef == "Cancel")
                    {
                        e.AddToVisitedLinks = false;
                        e.OpenLink = false;

                        startChecking = true;
                        ctl.OnClose();
                    }
                };

                ShowMessage(package.AvailableMessage, handler, out ctl);
                // The download proceeds unless Cancel was clicked; closing the dialog any other
                // way leaves startChecking false, so the answer is true.
                this.startDownloadUserAnswer = !startChecking;
                return;
            }

            //If user initiated check for upgrades then ask, otherwise download without asking.
            if (this.userInitiatedCheckForUpgrades)
                this.startDownloadUserAnswer = MessageBox.Show(view, Strings.NewVersionAvailableMessage, Strings.NewVersionMessageTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
            else
                this.startDownloadUserAnswer = true;
        }

        private void bwCheckForUpgrades_DoWork(object sender, DoWorkEventArgs e)
        {
            // Marks the check as user-started, so onNewVersionAvailable asks before downloading.
            this.userInitiatedCheckForUpgrades = true;
            e.Result = CheckForUpgrades();
        }

        private void bwCheckForUpgrades_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Worker errors are converted by the online service and passed to the shared
                // exception handler.
                bootStrapper.HandleException(this, new Alrato.Data.Exceptions.ExceptionEventArgs(OnlineService.ConvertException(e.Error)));
                return;
            }

            ProductReleasePackageData releaseData = (ProductReleasePackageData)e.Result;
            // A null result means no upgrade was found, and only this user-started path tells the
            // user so.
            if (releaseData == null)
            {
                MessageBox.Show(view, Strings.NoAvailableUpgrades, view.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Do online checks for upgrades.
        /// </summary>
        public void OnDoBackroundOnlineChecks(Session session)
        {
            try
            {
                // Background checks swallow every error, including a check that is already
                // running.
                CheckForUpgrades();
            }
            catch
            {
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
           // Stops the timer before releasing the worker.
           if (checkForUpgradeTimer != null)
           {
               checkForUpgradeTimer.Dispose();
               checkForUpgradeTimer = null;
           }
           bwCheckForUpgrades.Dispose();
        }

        #endregion

        public class FailedToUpgradeException : GalsarixFakturaException
        {
            public FailedToUpgradeException(string message, Exception innerException) : base(message, innerException) { }
        }
    }
}
