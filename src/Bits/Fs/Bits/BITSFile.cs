using System;
using Alrato.Bits.Interop;

namespace Alrato.Bits.Fs.Bits {
	/// <summary>
	/// Managed front of one file of a BITS job (IBackgroundCopyFile).
	/// </summary>
	public class BITSFile {
		private readonly IBackgroundCopyFile file;

		internal BITSFile(IBackgroundCopyFile file) {
			this.file = file;
		}

		public string RemoteName {
			get {
				string name;
				file.GetRemoteName(out name);
				return name;
			}
		}

		public string LocalName {
			get {
				string name;
				file.GetLocalName(out name);
				return name;
			}
		}
	}
}
