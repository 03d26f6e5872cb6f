/*
 * Downloads a product release's setup file through a background BITS job manager and reports
 * progress through three callbacks. DownloadPackage first looks for the file on disk, then for a
 * matching job of the current user. While searching, FindBitsJob cancels stale or failed jobs of
 * the same product. The caller is asked whether to start only when no job exists; the new job is
 * then created under a static lock and resumed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Alrato.Bits.Fs.Bits;
using Alrato.Common.CommonService;

namespace Alrato.LiveUpdate
	{
	public static class Downloader
		{
		static readonly object @lock = new Object();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DownloadPackage(ProductReleasePackageData package, DownloadPackageHandlers handlers, string downloadFolder)
			{
			ProductReleaseData pr = package.ProductRelease;
			string name = string.Format("{0} v{1}.{2}.{3}.{4}", package.ProductRelease.Product, pr.MajorVersion, pr.MinorVersion, pr.BuildNumber, pr.Revision);
			string localFile = Path.Combine(downloadFolder, name + Path.GetExtension(package.SetupUrl));

			// A file that was downloaded earlier is reported right away, and no job is touched.
			if (File.Exists(localFile))
				{
				handlers.NewVersionDownloaded(package, localFile);
				return;
				}

			Alrato.Bits.Fs.Bits.Manager manager = new Alrato.Bits.Fs.Bits.Manager();

			Job job;
			while (true)
				{
				job = FindBitsJob(manager, package, name, localFile);

				if (job != null)
					{
					if (job.State == JobState.Transferred)
						{
						// The job is completed before the callback receives the local path.
						job.Complete();
						handlers.NewVersionDownloaded(package, localFile);
						}
					else
						handlers.IsDownloadingNewVersion(package);
					return;
					}

				// Starts as true, so a handler that leaves it unchanged agrees to the download.
				bool startDownload = true;
				handlers.NewVersionAvailable(package, ref startDownload);
				if (!startDownload)
					return;

				// This static lock only serialises threads within this process.
				lock (@lock)
					{
					//check if in the progress of creating new job to prevent multiple jobs created for the same file at the same time
					job = FindBitsJob(manager, package, name, localFile);
					// Continuing re-enters the loop, whose first branch then reports the job
					// another thread created.
					if (job != null)
						continue;

					job = manager.CreateJob(name, "Upgrade to " + name);
					string folder = Path.GetDirectoryName(localFile);
					if (!Directory.Exists(folder))
						Directory.CreateDirectory(folder);
					job.AddFile(localFile, package.SetupUrl);
					}

				break;
				}


			// The job is resumed outside the lock; this is where the transfer of the new job
			// starts.
			job.ResumeJob();
			}


		/// <summary>
		/// Looks through current-user jobs whose display name starts with the product text. A job
		/// with exactly the expected name is kept only if one of its files matches both the setup
		/// URL and the local path and the job is not in Errors. Otherwise it is cancelled, as is
		/// any job of that product with a different name. Returns null when no usable job is left.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Job FindBitsJob(Alrato.Bits.Fs.Bits.Manager manager, ProductReleasePackageData package, string name, string localFile)
			{
			Job result = null;
			foreach (Job job in manager.GetListofJobs(JobType.CurrentUser))
				{
				if (job.DisplayName.StartsWith(package.ProductRelease.Product.ToString()))
					{
					if (job.DisplayName == name)
						{

						foreach (BITSFile file in job.Files())
							{
							if (file.RemoteName == package.SetupUrl
								&& file.LocalName == localFile)
								result = job;
							}

						if (result == null || result.State == JobState.Errors)
							{
							job.Cancel();
							result = null;
							}
						}
					else
						job.Cancel();
					}
				}
			return result;
			}
		}

	/// <summary>
	/// Holds the caller's three callbacks; calling one of them while it is null throws.
	/// </summary>
	public class DownloadPackageHandlers
		{
		private readonly NewVersionDownloadedHandler onNewVersionDownloadedHandler;
		private readonly NewVersionAvailableHandler onNewVersionAvailableHandler;
		private readonly IsDownloadingNewVersionHandler onIsDownloadingNewVersionHandler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DownloadPackageHandlers(NewVersionDownloadedHandler onNewVersionDownloadedHandler, NewVersionAvailableHandler onNewVersionAvailableHandler, IsDownloadingNewVersionHandler onIsDownloadingNewVersionHandler)
			{
			this.onNewVersionDownloadedHandler = onNewVersionDownloadedHandler;
			this.onNewVersionAvailableHandler = onNewVersionAvailableHandler;
			this.onIsDownloadingNewVersionHandler = onIsDownloadingNewVersionHandler;
			}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NewVersionDownloaded(ProductReleasePackageData package, string setupFile)
			{
			// BeginInvoke runs the handler on a thread-pool thread and returns without waiting for
			// it.
			onNewVersionDownloadedHandler.BeginInvoke( package, setupFile, null, null);
			}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NewVersionAvailable(ProductReleasePackageData package, ref bool startDownload)
			{
			// Runs synchronously, so the handler's answer in startDownload is visible before
			// DownloadPackage continues.
			onNewVersionAvailableHandler(package, ref startDownload);
			}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void IsDownloadingNewVersion(ProductReleasePackageData package)
			{
			onIsDownloadingNewVersionHandler(package);
			}
		}

	public delegate void NewVersionDownloadedHandler(ProductReleasePackageData package, string setupFile);
	public delegate void NewVersionAvailableHandler(ProductReleasePackageData package, ref bool startDownload);
	public delegate void IsDownloadingNewVersionHandler(ProductReleasePackageData package);
	}
