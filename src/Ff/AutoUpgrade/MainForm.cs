/*
 * Checks online for an automatic upgrade, downloads it and runs its installer. On Shown,
 * CheckForUpgrade runs on a pool thread and sets hasUpgrade once a package is found; its callback
 * exits the app otherwise. The two-second timer then has Downloader fetch the package to the temp
 * folder, and the downloaded handler starts the setup file and exits.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Alrato.LiveUpdate;

namespace Alrato.Ff.AutoUpgrade
{
    public partial class MainForm : Form
    {
        private bool hasUpgrade;
        private ProductReleaseData release;

        public MainForm()
        {
            InitializeComponent();

            this.lblStatus.Text = Dialogs.AutomaticUpdateInfo;
            this.Text = Dialogs.AutomaticUpdateHeader;
        }

        /// <summary>
        /// Always accepts the download offer, so no prompt appears.
        /// </summary>
        private static void OnNewVersionAvailable(ProductReleasePackageData package, ref bool startDownload)
        {
            startDownload = true;
        }

        private void OnNewVersionDownloaded(ProductReleasePackageData package, string setupFile)
        {
            // Stopping the timer first means no later tick asks Downloader for the package again.
            this.timer.Enabled = false;
            try
            {
                Process.Start(setupFile, package.ExecuteArguments);
            }
            catch (Win32Exception)
            {
                // If the setup file cannot be started, the app does not exit; the form stays open
                // with the timer stopped.
                return;
            }

            Application.Exit();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            lock (this)
            {
                // A tick already queued before the timer was disabled is ignored.
                if (this.timer.Enabled == false) return;
                try
                {
                    if (this.hasUpgrade)
                    {
                        ProductReleasePackageData upgradeToPackage = this.release.AutoUpgradeTo;
                        Downloader.DownloadPackage(upgradeToPackage, new DownloadPackageHandlers(OnNewVersionDownloaded, OnNewVersionAvailable, delegate { }), System.IO.Path.GetTempPath());
                    }
                }
                catch (Exception ex)
                {
                    this.timer.Enabled = false;
                    MessageBox(string.Format(Localization.Strings.AnErrorOccured, ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            new ThreadStart(this.CheckForUpgrade).BeginInvoke(CheckForUpgrade_Callback, null);
        }

        private void CheckForUpgrade_Callback(IAsyncResult ar)
        {
            // Reached after every path of CheckForUpgrade, including the error returns. Any
            // failure or missing upgrade therefore ends the app once its message box is closed.
            if (this.hasUpgrade == false) Application.Exit();
        }

        private void CheckForUpgrade()
        {
            try
            {
                this.release = OnlineService.GetReleaseData();

                if (this.release.AutoUpgradeTo == null)
                {
                    MessageBox(Localization.Strings.NoUpdateAvailable, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (CantConnectToFsException ex)
            {
                MessageBox(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox(string.Format(Localization.Strings.AnErrorOccured, ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Set last, so the timer never sees hasUpgrade true while release is unset.
            this.hasUpgrade = true;
        }

        private delegate void MessageBoxHandler(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        private void MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Called from the background thread; Invoke marshals to the UI thread and blocks until
            // the box is dismissed.
            if(InvokeRequired)
            {
                Invoke(new MessageBoxHandler(MessageBox), text, caption, buttons, icon);
            }
            else
                System.Windows.Forms.MessageBox.Show(this, text, caption, buttons, icon);
        }
    }
}
