// Stand-in for the Windows BITS service (Background Intelligent Transfer Service), COM class
// CLSID_BackgroundCopyManager / IBackgroundCopyManager. BITS is not there outside Windows, so
// Alrato.Bits.Fs.Bits.Manager creates this class instead. The job queue is shared by all
// instances in the process, as the service's queue is shared by all its clients.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Service {
	public class BackgroundCopyManager : IBackgroundCopyManager {
		internal const int BG_E_NOT_FOUND = unchecked((int)0x80200001);
		internal const int BG_E_INVALID_STATE = unchecked((int)0x80200002);
		internal const int BG_E_EMPTY = unchecked((int)0x80200003);
		internal const int BG_E_PROTOCOL_NOT_AVAILABLE = unchecked((int)0x80200005);
		internal const int BG_E_ERROR_INFORMATION_UNAVAILABLE = unchecked((int)0x8020000F);
		internal const int BG_E_HTTP_ERROR_BASE = unchecked((int)0x80190000);
		internal const int E_INVALIDARG = unchecked((int)0x80070057);
		internal const int E_ACCESSDENIED = unchecked((int)0x80070005);
		internal const int HRESULT_PATH_NOT_FOUND = unchecked((int)0x80070003);
		internal const uint BG_JOB_ENUM_ALL_USERS = 0x0001;

		/// <summary>
		/// Seconds a job waits after a transient error before it retries; new jobs start with it.
		/// 600 is the BITS default.
		/// </summary>
		public static uint DefaultMinimumRetryDelay = 600;

		/// <summary>
		/// Jobs live only in this list for the life of the process, whereas BITS keeps its queue
		/// across restarts of the service and of the machine.
		/// </summary>
		private static readonly List<BackgroundCopyJob> jobs = new List<BackgroundCopyJob>();

		internal static string CurrentOwner {
			get { return Environment.UserDomainName + "\\" + Environment.UserName; }
		}

		internal static void Remove(BackgroundCopyJob job) {
			lock (jobs)
				jobs.Remove(job);
		}

		internal static COMException Error(int hResult) {
			return new COMException(Describe(hResult), hResult);
		}

		internal static string Describe(int hResult) {
			switch (hResult) {
				case BG_E_NOT_FOUND: return "The requested job was not found.";
				case BG_E_INVALID_STATE: return "The requested action is not allowed in the current job state.";
				case BG_E_EMPTY: return "There are currently no files attached to this job.";
				case BG_E_PROTOCOL_NOT_AVAILABLE: return "No network protocol is available that supports the URL.";
				case BG_E_ERROR_INFORMATION_UNAVAILABLE: return "No error information is available.";
				case E_INVALIDARG: return "The parameter is incorrect.";
				case HRESULT_PATH_NOT_FOUND: return "The system cannot find the path specified.";
			}
			if ((hResult & unchecked((int)0xFFFF0000)) == BG_E_HTTP_ERROR_BASE)
				return string.Format("HTTP status {0}.", hResult & 0xFFFF);
			return string.Format("Error 0x{0:X8}.", hResult);
		}

		public void CreateJob(string DisplayName, BG_JOB_TYPE Type, out Guid pJobId, out IBackgroundCopyJob ppJob) {
			// Upload and upload-reply jobs give E_INVALIDARG here, whereas BITS creates them.
			if (DisplayName == null || Type != BG_JOB_TYPE.BG_JOB_TYPE_DOWNLOAD)
				throw Error(E_INVALIDARG);
			BackgroundCopyJob job = new BackgroundCopyJob(DisplayName, CurrentOwner, DefaultMinimumRetryDelay);
			lock (jobs)
				jobs.Add(job);
			pJobId = job.Id;
			ppJob = job;
		}

		public void GetJob(ref Guid jobID, out IBackgroundCopyJob ppJob) {
			Guid id = jobID;
			lock (jobs) {
				BackgroundCopyJob job = jobs.Find(j => j.Id == id);
				if (job == null)
					throw Error(BG_E_NOT_FOUND);
				if (job.Owner != CurrentOwner)
					throw Error(E_ACCESSDENIED);
				ppJob = job;
			}
		}

		public void EnumJobs(uint dwFlags, out IEnumBackgroundCopyJobs ppenum) {
			string owner = CurrentOwner;
			lock (jobs)
				ppenum = new EnumBackgroundCopyJobs(jobs.FindAll(j => (dwFlags & BG_JOB_ENUM_ALL_USERS) != 0 || j.Owner == owner));
		}

		public void GetErrorDescription(int hResult, uint LanguageId, out string pErrorDescription) {
			pErrorDescription = Describe(hResult);
		}
	}
}
