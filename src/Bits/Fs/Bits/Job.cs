using System;
using System.Collections.Generic;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Fs.Bits {
	/// <summary>
	/// Managed front of one BITS job (IBackgroundCopyJob).
	/// </summary>
	public class Job {
		private readonly IBackgroundCopyJob job;

		internal Job(IBackgroundCopyJob job) {
			this.job = job;
		}

		public string DisplayName {
			get {
				string name;
				job.GetDisplayName(out name);
				return name;
			}
		}

		/// <summary>
		/// JobState and BG_JOB_STATE share their numbers, so the value converts directly.
		/// </summary>
		public JobState State {
			get {
				BG_JOB_STATE state;
				job.GetState(out state);
				return (JobState)state;
			}
		}

		/// <summary>
		/// Adds the file to download from remoteName to localName; the folder of localName must exist.
		/// </summary>
		public void AddFile(string localName, string remoteName) {
			job.AddFile(remoteName, localName);
		}

		public List<BITSFile> Files() {
			IEnumBackgroundCopyFiles files;
			job.EnumFiles(out files);
			List<BITSFile> result = new List<BITSFile>();
			while (true) {
				IBackgroundCopyFile file;
				uint fetched;
				files.Next(1, out file, out fetched);
				if (fetched == 0)
					break;
				result.Add(new BITSFile(file));
			}
			return result;
		}

		/// <summary>
		/// Starts (or restarts) the transfer of a suspended job.
		/// </summary>
		public void ResumeJob() {
			job.Resume();
		}

		/// <summary>
		/// Ends a transferred job: the files get their local names and the job leaves the queue.
		/// </summary>
		public void Complete() {
			job.Complete();
		}

		/// <summary>
		/// Stops the job, deletes its unfinished files and removes it from the queue.
		/// </summary>
		public void Cancel() {
			job.Cancel();
		}
	}
}
