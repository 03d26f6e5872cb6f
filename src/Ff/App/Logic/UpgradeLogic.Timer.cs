using System;
using System.IO;
using Alrato.Common.CommonService;
using Alrato.LiveUpdate;

namespace Alrato.Ff.App.Logic
{
    internal partial class UpgradeLogic
    {
        /// <summary>
        /// Runs every 30 seconds once a new version is announced: looks again at the download of the
        /// package (the timer's state). When the transfer is done, onNewVersionDownloaded offers the
        /// installation and stops the timer; while it still runs, or when no download was started,
        /// nothing is shown.
        /// </summary>
        private void checkForUpgradeTimer_Timer(object state)
        {
            ProductReleasePackageData package = (ProductReleasePackageData)state;
            try
            {
                DownloadPackageHandlers handlers = new DownloadPackageHandlers(
                    onNewVersionDownloaded,
                    delegate(ProductReleasePackageData p, ref bool startDownload) { startDownload = false; },
                    delegate(ProductReleasePackageData p) { });
                Downloader.DownloadPackage(package, handlers, Path.GetTempPath());
            }
            catch (Exception)
            {
            }
        }
    }
}
