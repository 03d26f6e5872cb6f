// Stand-in for the enumerators of the Windows BITS service (IEnumBackgroundCopyJobs,
// IEnumBackgroundCopyFiles): a snapshot list walked one element at a time.
using System;
using System.Collections.Generic;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Service {
	internal class Enumerator<T> where T : class {
		private readonly List<T> items;
		private int position;

		internal Enumerator(List<T> items, int position) {
			this.items = items;
			this.position = position;
		}

		internal List<T> Items { get { return items; } }
		internal int Position { get { return position; } }

		internal void Next(uint celt, out T item, out uint fetched) {
			// Only one element per call is allowed and any other celt gives E_INVALIDARG, whereas
			// BITS fills up to celt elements of an array.
			if (celt != 1)
				throw BackgroundCopyManager.Error(BackgroundCopyManager.E_INVALIDARG);
			if (position < items.Count) {
				item = items[position++];
				fetched = 1;
			}
			else {
				item = null;
				fetched = 0;
			}
		}

		internal void Skip(uint celt) {
			position = (int)Math.Min((long)items.Count, position + (long)celt);
		}

		internal void Reset() {
			position = 0;
		}
	}

	public class EnumBackgroundCopyJobs : IEnumBackgroundCopyJobs {
		private readonly Enumerator<IBackgroundCopyJob> jobs;

		internal EnumBackgroundCopyJobs(List<BackgroundCopyJob> jobs) {
			this.jobs = new Enumerator<IBackgroundCopyJob>(jobs.ConvertAll(j => (IBackgroundCopyJob)j), 0);
		}

		private EnumBackgroundCopyJobs(Enumerator<IBackgroundCopyJob> jobs) {
			this.jobs = jobs;
		}

		public void Next(uint celt, out IBackgroundCopyJob rgelt, out uint pceltFetched) { jobs.Next(celt, out rgelt, out pceltFetched); }
		public void Skip(uint celt) { jobs.Skip(celt); }
		public void Reset() { jobs.Reset(); }
		public void Clone(out IEnumBackgroundCopyJobs ppenum) { ppenum = new EnumBackgroundCopyJobs(new Enumerator<IBackgroundCopyJob>(jobs.Items, jobs.Position)); }
		public void GetCount(out uint puCount) { puCount = (uint)jobs.Items.Count; }
	}

	public class EnumBackgroundCopyFiles : IEnumBackgroundCopyFiles {
		private readonly Enumerator<IBackgroundCopyFile> files;

		internal EnumBackgroundCopyFiles(List<BackgroundCopyFile> files) {
			this.files = new Enumerator<IBackgroundCopyFile>(files.ConvertAll(f => (IBackgroundCopyFile)f), 0);
		}

		private EnumBackgroundCopyFiles(Enumerator<IBackgroundCopyFile> files) {
			this.files = files;
		}

		public void Next(uint celt, out IBackgroundCopyFile rgelt, out uint pceltFetched) { files.Next(celt, out rgelt, out pceltFetched); }
		public void Skip(uint celt) { files.Skip(celt); }
		public void Reset() { files.Reset(); }
		public void Clone(out IEnumBackgroundCopyFiles ppenum) { ppenum = new EnumBackgroundCopyFiles(new Enumerator<IBackgroundCopyFile>(files.Items, files.Position)); }
		public void GetCount(out uint puCount) { puCount = (uint)files.Items.Count; }
	}
}
