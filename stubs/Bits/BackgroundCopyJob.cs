// Stand-in for a job of the Windows BITS service (IBackgroundCopyJob). A job is created
// suspended; Resume starts a background thread that downloads its files one after the other.
// A broken transfer puts the job in TRANSIENT_ERROR and it retries after MinimumRetryDelay,
// continuing the partial files; an error that will not go away (e.g. HTTP 404) puts it in ERROR.
// Complete gives the files their local names, Cancel drops them; both end the job.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Service {
	public class BackgroundCopyJob : IBackgroundCopyJob {
		private const uint BG_NOTIFY_JOB_TRANSFERRED = 0x0001;
		private const uint BG_NOTIFY_JOB_ERROR = 0x0002;

		private readonly object sync = new object();
		private readonly Guid id = Guid.NewGuid();
		private readonly string owner;
		private readonly List<BackgroundCopyFile> files = new List<BackgroundCopyFile>();
		private readonly DateTime creationTime = DateTime.UtcNow;
		private DateTime modificationTime = DateTime.UtcNow;
		private DateTime transferCompletionTime;
		private string displayName;
		private string description = "";
		private BG_JOB_STATE state = BG_JOB_STATE.BG_JOB_STATE_SUSPENDED;
		private BG_JOB_PRIORITY priority = BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;
		private uint notifyFlags = BG_NOTIFY_JOB_TRANSFERRED | BG_NOTIFY_JOB_ERROR;
		private object notifyInterface;
		private uint minimumRetryDelay;
		private uint noProgressTimeout = 1209600;
		private uint errorCount;
		private BackgroundCopyError error;
		private BG_JOB_PROXY_USAGE proxyUsage = BG_JOB_PROXY_USAGE.BG_JOB_PROXY_USAGE_PRECONFIG;
		private string proxyList;
		private string proxyBypassList;

		// Each start of the transfer thread gets a new run number; Suspend, Cancel and Complete
		// raise it, which tells a running thread to stop.
		private int run;
		private Thread worker;
		private HttpWebRequest request;
		private bool retryNow;

		internal BackgroundCopyJob(string displayName, string owner, uint minimumRetryDelay) {
			this.displayName = displayName;
			this.owner = owner;
			this.minimumRetryDelay = minimumRetryDelay;
		}

		internal Guid Id { get { return id; } }
		internal string Owner { get { return owner; } }

		private bool IsFinal {
			get { return state == BG_JOB_STATE.BG_JOB_STATE_ACKNOWLEDGED || state == BG_JOB_STATE.BG_JOB_STATE_CANCELLED; }
		}

		private void CheckNotFinal() {
			if (IsFinal)
				throw BackgroundCopyManager.Error(BackgroundCopyManager.BG_E_INVALID_STATE);
		}

		private void SetState(BG_JOB_STATE value) {
			state = value;
			modificationTime = DateTime.UtcNow;
		}

		public void AddFileSet(uint cFileCount, _BG_FILE_INFO[] pFileSet) {
			for (int i = 0; i < cFileCount; i++)
				AddFile(pFileSet[i].RemoteName, pFileSet[i].LocalName);
		}

		public void AddFile(string RemoteUrl, string LocalName) {
			Uri uri;
			if (!Uri.TryCreate(RemoteUrl, UriKind.Absolute, out uri) || LocalName == null || !System.IO.Path.IsPathRooted(LocalName))
				throw BackgroundCopyManager.Error(BackgroundCopyManager.E_INVALIDARG);
			// Only HTTP and HTTPS remote names are accepted. BITS also takes SMB (UNC) paths,
			// which here end in BG_E_PROTOCOL_NOT_AVAILABLE.
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
				throw BackgroundCopyManager.Error(BackgroundCopyManager.BG_E_PROTOCOL_NOT_AVAILABLE);
			if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(LocalName)))
				throw BackgroundCopyManager.Error(BackgroundCopyManager.HRESULT_PATH_NOT_FOUND);
			lock (sync) {
				CheckNotFinal();
				files.Add(new BackgroundCopyFile(RemoteUrl, LocalName));
				if (state == BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED) {
					SetState(BG_JOB_STATE.BG_JOB_STATE_QUEUED);
					StartWorker();
				}
				else
					modificationTime = DateTime.UtcNow;
			}
		}

		public void EnumFiles(out IEnumBackgroundCopyFiles pEnum) {
			lock (sync)
				pEnum = new EnumBackgroundCopyFiles(new List<BackgroundCopyFile>(files));
		}

		public void Suspend() {
			lock (sync) {
				CheckNotFinal();
				if (state == BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED || state == BG_JOB_STATE.BG_JOB_STATE_SUSPENDED)
					return;
				StopWorker();
				SetState(BG_JOB_STATE.BG_JOB_STATE_SUSPENDED);
			}
		}

		public void Resume() {
			lock (sync) {
				CheckNotFinal();
				if (files.Count == 0)
					throw BackgroundCopyManager.Error(BackgroundCopyManager.BG_E_EMPTY);
				switch (state) {
					case BG_JOB_STATE.BG_JOB_STATE_SUSPENDED:
					case BG_JOB_STATE.BG_JOB_STATE_ERROR:
						SetState(BG_JOB_STATE.BG_JOB_STATE_QUEUED);
						StartWorker();
						break;
					case BG_JOB_STATE.BG_JOB_STATE_TRANSIENT_ERROR:
						// Retries at once instead of waiting out the retry delay.
						retryNow = true;
						Monitor.PulseAll(sync);
						break;
				}
			}
		}

		public void Cancel() {
			List<BackgroundCopyFile> ended = End(BG_JOB_STATE.BG_JOB_STATE_CANCELLED);
			foreach (BackgroundCopyFile file in ended)
				file.DeleteTemporary();
		}

		public void Complete() {
			List<BackgroundCopyFile> ended = End(BG_JOB_STATE.BG_JOB_STATE_ACKNOWLEDGED);
			foreach (BackgroundCopyFile file in ended)
				file.Complete();
		}

		/// <summary>
		/// Stops the transfer, waits until its thread let go of the files and takes the job out of
		/// the queue.
		/// </summary>
		private List<BackgroundCopyFile> End(BG_JOB_STATE final) {
			Thread stopped;
			lock (sync) {
				CheckNotFinal();
				stopped = StopWorker();
				SetState(final);
			}
			if (stopped != null && stopped != Thread.CurrentThread)
				stopped.Join(10000);
			BackgroundCopyManager.Remove(this);
			lock (sync)
				return new List<BackgroundCopyFile>(files);
		}

		public void GetId(out Guid pVal) { pVal = id; }
		/// <summary>
		/// Every job reports itself as a download; BITS also has upload and upload-reply jobs.
		/// </summary>
		public void GetType(out BG_JOB_TYPE pVal) { pVal = BG_JOB_TYPE.BG_JOB_TYPE_DOWNLOAD; }

		public void GetProgress(out _BG_JOB_PROGRESS pVal) {
			pVal = new _BG_JOB_PROGRESS();
			lock (sync) {
				pVal.FilesTotal = (uint)files.Count;
				foreach (BackgroundCopyFile file in files) {
					ulong total = file.BytesTotal;
					pVal.BytesTotal = total == ulong.MaxValue || pVal.BytesTotal == ulong.MaxValue ? ulong.MaxValue : pVal.BytesTotal + total;
					pVal.BytesTransferred += file.BytesTransferred;
					if (file.Completed)
						pVal.FilesTransferred++;
				}
			}
		}

		public void GetTimes(out _BG_JOB_TIMES pVal) {
			lock (sync) {
				pVal.CreationTime = FileTime(creationTime);
				pVal.ModificationTime = FileTime(modificationTime);
				pVal.TransferCompletionTime = transferCompletionTime == default(DateTime) ? new _FILETIME() : FileTime(transferCompletionTime);
			}
		}

		private static _FILETIME FileTime(DateTime time) {
			long value = time.ToFileTimeUtc();
			_FILETIME result;
			result.dwLowDateTime = (uint)(value & 0xFFFFFFFF);
			result.dwHighDateTime = (uint)(value >> 32);
			return result;
		}

		public void GetState(out BG_JOB_STATE pVal) { lock (sync) pVal = state; }

		public void GetError(out IBackgroundCopyError ppError) {
			lock (sync) {
				if (error == null || (state != BG_JOB_STATE.BG_JOB_STATE_ERROR && state != BG_JOB_STATE.BG_JOB_STATE_TRANSIENT_ERROR))
					throw BackgroundCopyManager.Error(BackgroundCopyManager.BG_E_ERROR_INFORMATION_UNAVAILABLE);
				ppError = error;
			}
		}

		public void GetOwner(out string pVal) { pVal = owner; }
		public void SetDisplayName(string Val) { lock (sync) { CheckNotFinal(); displayName = Val; } }
		public void GetDisplayName(out string pVal) { lock (sync) pVal = displayName; }
		public void SetDescription(string Val) { lock (sync) { CheckNotFinal(); description = Val ?? ""; } }
		public void GetDescription(out string pVal) { lock (sync) pVal = description; }
		/// <summary>
		/// The priority is only stored and read back: each resumed job downloads on its own thread
		/// at once, whereas BITS orders transfers between jobs by priority.
		/// </summary>
		public void SetPriority(BG_JOB_PRIORITY Val) { lock (sync) { CheckNotFinal(); priority = Val; } }
		public void GetPriority(out BG_JOB_PRIORITY pVal) { lock (sync) pVal = priority; }
		public void SetNotifyFlags(uint Val) { lock (sync) { CheckNotFinal(); notifyFlags = Val; } }
		public void GetNotifyFlags(out uint pVal) { lock (sync) pVal = notifyFlags; }
		public void SetNotifyInterface(object Val) { lock (sync) { CheckNotFinal(); notifyInterface = Val; } }
		public void GetNotifyInterface(out object pVal) { lock (sync) pVal = notifyInterface; }
		public void SetMinimumRetryDelay(uint Seconds) { lock (sync) { CheckNotFinal(); minimumRetryDelay = Seconds; } }
		public void GetMinimumRetryDelay(out uint Seconds) { lock (sync) Seconds = minimumRetryDelay; }
		public void SetNoProgressTimeout(uint Seconds) { lock (sync) { CheckNotFinal(); noProgressTimeout = Seconds; } }
		public void GetNoProgressTimeout(out uint Seconds) { lock (sync) Seconds = noProgressTimeout; }
		public void GetErrorCount(out uint Errors) { lock (sync) Errors = errorCount; }

		public void SetProxySettings(BG_JOB_PROXY_USAGE ProxyUsage, string ProxyList, string ProxyBypassList) {
			if (ProxyUsage == BG_JOB_PROXY_USAGE.BG_JOB_PROXY_USAGE_OVERRIDE ? string.IsNullOrEmpty(ProxyList) : (ProxyList != null || ProxyBypassList != null))
				throw BackgroundCopyManager.Error(BackgroundCopyManager.E_INVALIDARG);
			lock (sync) {
				CheckNotFinal();
				proxyUsage = ProxyUsage;
				proxyList = ProxyList;
				proxyBypassList = ProxyBypassList;
			}
		}

		public void GetProxySettings(out BG_JOB_PROXY_USAGE pProxyUsage, out string pProxyList, out string pProxyBypassList) {
			lock (sync) {
				pProxyUsage = proxyUsage;
				pProxyList = proxyList;
				pProxyBypassList = proxyBypassList;
			}
		}

		/// <summary>
		/// This always refuses with E_ACCESSDENIED, whereas BITS lets a caller with administrator
		/// rights take over the job.
		/// </summary>
		public void TakeOwnership() {
			throw BackgroundCopyManager.Error(BackgroundCopyManager.E_ACCESSDENIED);
		}

		internal void ApplyProxy(HttpWebRequest web) {
			lock (sync) {
				if (proxyUsage == BG_JOB_PROXY_USAGE.BG_JOB_PROXY_USAGE_NO_PROXY)
					web.Proxy = null;
				else if (proxyUsage == BG_JOB_PROXY_USAGE.BG_JOB_PROXY_USAGE_OVERRIDE)
					web.Proxy = new WebProxy(proxyList.Split(' ', ';')[0], true, proxyBypassList == null ? null : proxyBypassList.Split(new[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries));
			}
		}

		// ---- transfer thread ----

		private void StartWorker() {
			int current = ++run;
			retryNow = false;
			worker = new Thread(() => Transfer(current));
			worker.IsBackground = true;
			worker.Name = "BITS job " + displayName;
			worker.Start();
		}

		private Thread StopWorker() {
			Thread stopped = worker;
			run++;
			worker = null;
			if (request != null) {
				request.Abort();
				request = null;
			}
			Monitor.PulseAll(sync);
			return stopped;
		}

		internal bool StartRequest(int current, HttpWebRequest web) {
			lock (sync) {
				if (current != run)
					return false;
				request = web;
				return true;
			}
		}

		internal void Transferring(int current) {
			lock (sync) {
				if (current == run && state != BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING)
					SetState(BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING);
			}
		}

		private DateTime lastProgress;

		internal bool Progressed(int current) {
			lock (sync) {
				lastProgress = DateTime.UtcNow;
				return current == run;
			}
		}

		private void Transfer(int current) {
			lastProgress = DateTime.UtcNow;
			while (true) {
				BackgroundCopyFile file = null;
				try {
					while (true) {
						lock (sync) {
							if (current != run)
								return;
							file = files.Find(f => !f.Completed);
							if (file == null) {
								request = null;
								transferCompletionTime = DateTime.UtcNow;
								SetState(BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED);
								break;
							}
							if (state != BG_JOB_STATE.BG_JOB_STATE_TRANSFERRING)
								SetState(BG_JOB_STATE.BG_JOB_STATE_CONNECTING);
						}
						if (!file.Download(this, current))
							return;
					}
					Notify(current, BG_NOTIFY_JOB_TRANSFERRED);
					return;
				}
				catch (Exception ex) {
					BackgroundCopyError failure = new BackgroundCopyError(ex, file);
					lock (sync) {
						if (current != run)
							return;
						request = null;
						errorCount++;
						error = failure;
						if (!failure.Transient || (DateTime.UtcNow - lastProgress).TotalSeconds > noProgressTimeout) {
							SetState(BG_JOB_STATE.BG_JOB_STATE_ERROR);
							worker = null;
						}
						else {
							SetState(BG_JOB_STATE.BG_JOB_STATE_TRANSIENT_ERROR);
							DateTime retryAt = DateTime.UtcNow.AddSeconds(minimumRetryDelay);
							while (current == run && !retryNow && DateTime.UtcNow < retryAt)
								Monitor.Wait(sync, TimeSpan.FromMilliseconds(Math.Max(1, Math.Min(1000, (retryAt - DateTime.UtcNow).TotalMilliseconds))));
							retryNow = false;
							if (current != run)
								return;
							SetState(BG_JOB_STATE.BG_JOB_STATE_QUEUED);
							continue;
						}
					}
					Notify(current, BG_NOTIFY_JOB_ERROR);
					return;
				}
			}
		}

		/// <summary>
		/// Only the transferred and error flags lead to a callback. BITS also calls JobModification
		/// when BG_NOTIFY_JOB_MODIFICATION is set, which this stub never does.
		/// </summary>
		private void Notify(int current, uint what) {
			IBackgroundCopyCallback callback;
			BackgroundCopyError failure;
			lock (sync) {
				callback = (notifyFlags & what) != 0 ? notifyInterface as IBackgroundCopyCallback : null;
				failure = error;
			}
			if (callback == null)
				return;
			try {
				if (what == BG_NOTIFY_JOB_TRANSFERRED)
					callback.JobTransferred(this);
				else
					callback.JobError(this, failure);
			}
			catch (Exception) {
				// BITS ignores a failing callback; the state can still be polled.
			}
		}
	}
}
