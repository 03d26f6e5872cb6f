using System;
using System.Collections.Generic;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Fs.Bits {
	/// <summary>
	/// Managed front of the BITS job queue (IBackgroundCopyManager). Jobs live in the BITS service,
	/// not in this object, so every new Manager sees the same jobs.
	/// </summary>
	public class Manager {
		/// <summary>
		/// CLSID_BackgroundCopyManager, the COM class of the BITS service.
		/// </summary>
		private static readonly Guid BackgroundCopyManagerClsid = new Guid("4991D34B-80A1-4291-83B6-3328366B9097");
		/// <summary>
		/// Where there is no COM (Mono outside Windows) this assembly stands in for the BITS service.
		/// </summary>
		private const string StandInTypeName = "Alrato.Bits.Service.BackgroundCopyManager, Alrato.Bits.Service";

		private readonly IBackgroundCopyManager manager;

		public Manager() {
			manager = CreateBackgroundCopyManager();
		}

		private static IBackgroundCopyManager CreateBackgroundCopyManager() {
			Type type = Environment.OSVersion.Platform == PlatformID.Win32NT
				? Type.GetTypeFromCLSID(BackgroundCopyManagerClsid, true)
				: Type.GetType(StandInTypeName, true);
			return (IBackgroundCopyManager)Activator.CreateInstance(type);
		}

		/// <summary>
		/// Creates a download job; BITS creates it suspended, so files can be added before
		/// ResumeJob starts the transfer.
		/// </summary>
		public Job CreateJob(string displayName, string description) {
			Guid jobId;
			IBackgroundCopyJob job;
			manager.CreateJob(displayName, BG_JOB_TYPE.BG_JOB_TYPE_DOWNLOAD, out jobId, out job);
			job.SetDescription(description);
			return new Job(job);
		}

		/// <summary>
		/// The jobs of the current user (JobType.CurrentUser) or of all users (JobType.AllUsers,
		/// which BITS only allows administrators).
		/// </summary>
		public List<Job> GetListofJobs(JobType jobType) {
			IEnumBackgroundCopyJobs jobs;
			manager.EnumJobs((uint)jobType, out jobs);
			List<Job> result = new List<Job>();
			while (true) {
				IBackgroundCopyJob job;
				uint fetched;
				jobs.Next(1, out job, out fetched);
				if (fetched == 0)
					break;
				result.Add(new Job(job));
			}
			return result;
		}
	}
}
