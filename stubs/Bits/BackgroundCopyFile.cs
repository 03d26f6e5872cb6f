// Stand-in for a file of a Windows BITS job (IBackgroundCopyFile). It downloads over HTTP into a
// temporary file beside the local name (as BITS does); an existing partial temporary file is
// continued with a Range request. Complete gives it the local name.
using System;
using System.IO;
using System.Net;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Service {
	public class BackgroundCopyFile : IBackgroundCopyFile {
		private const ulong BG_SIZE_UNKNOWN = ulong.MaxValue;

		private readonly string remoteName;
		private readonly string localName;
		private readonly string tempName;
		private ulong bytesTotal = BG_SIZE_UNKNOWN;
		private ulong bytesTransferred;
		private bool completed;

		internal BackgroundCopyFile(string remoteName, string localName) {
			this.remoteName = remoteName;
			this.localName = localName;
			// Named after the local file, so a partial file left by an earlier job for the same
			// file (e.g. before the application was restarted) is continued too.
			tempName = localName + ".bits.tmp";
		}

		internal bool Completed { get { lock (this) return completed; } }
		internal ulong BytesTotal { get { lock (this) return bytesTotal; } }
		internal ulong BytesTransferred { get { lock (this) return bytesTransferred; } }

		public void GetRemoteName(out string pVal) { pVal = remoteName; }
		public void GetLocalName(out string pVal) { pVal = localName; }

		public void GetProgress(out _BG_FILE_PROGRESS pVal) {
			lock (this) {
				pVal.BytesTotal = bytesTotal;
				pVal.BytesTransferred = bytesTransferred;
				pVal.Completed = completed ? 1 : 0;
			}
		}

		/// <summary>
		/// Downloads the rest of the file. Returns false when the job stopped it (suspend, cancel);
		/// a broken transfer throws, and what arrived stays in the temporary file for the retry.
		/// </summary>
		internal bool Download(BackgroundCopyJob job, int run) {
			long have = File.Exists(tempName) ? new FileInfo(tempName).Length : 0;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(remoteName);
			job.ApplyProxy(request);
			if (have > 0)
				request.AddRange(have);
			if (!job.StartRequest(run, request))
				return false;
			HttpWebResponse response;
			try {
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException ex) {
				HttpWebResponse error = ex.Response as HttpWebResponse;
				// The partial file already holds everything: nothing is left to ask for.
				if (have > 0 && error != null && error.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable) {
					error.Close();
					lock (this) {
						bytesTotal = bytesTransferred = (ulong)have;
						completed = true;
					}
					return true;
				}
				throw;
			}
			using (response) {
				bool resumed = have > 0 && response.StatusCode == HttpStatusCode.PartialContent;
				if (!resumed)
					have = 0;
				long total = response.ContentLength < 0 ? -1 : have + response.ContentLength;
				lock (this) {
					bytesTotal = total < 0 ? BG_SIZE_UNKNOWN : (ulong)total;
					bytesTransferred = (ulong)have;
				}
				job.Transferring(run);
				using (Stream input = response.GetResponseStream())
				using (FileStream output = new FileStream(tempName, resumed ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read)) {
					byte[] buffer = new byte[65536];
					int read;
					while ((read = input.Read(buffer, 0, buffer.Length)) > 0) {
						output.Write(buffer, 0, read);
						output.Flush();
						have += read;
						lock (this)
							bytesTransferred = (ulong)have;
						if (!job.Progressed(run))
							return false;
					}
				}
				if (total >= 0 && have < total)
					throw new WebException("The connection was closed before the whole file arrived.", WebExceptionStatus.ConnectionClosed);
				lock (this) {
					bytesTotal = (ulong)have;
					completed = true;
				}
				return true;
			}
		}

		/// <summary>
		/// Gives a transferred file its local name (replacing an older file there); drops an
		/// unfinished one.
		/// </summary>
		internal void Complete() {
			if (Completed) {
				if (File.Exists(localName))
					File.Delete(localName);
				File.Move(tempName, localName);
			}
			else
				DeleteTemporary();
		}

		internal void DeleteTemporary() {
			if (File.Exists(tempName))
				File.Delete(tempName);
		}
	}
}
