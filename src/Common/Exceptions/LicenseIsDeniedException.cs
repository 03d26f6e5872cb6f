/*
 * Exception for a refused license request, carrying two flags, Trial and AlreadyRequested, backed
 * by plain fields with public setters. Only the two-flag constructor sets them and supplies its
 * fixed message. The other constructors leave both flags false unless a caller sets them
 * afterwards.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class LicenseIsDeniedException : FsException
	{
		public LicenseIsDeniedException()
		{
		}

		private bool trial;
		/// <summary>
		/// Backing field for AlreadyRequested.
		/// </summary>
		private bool requested;

		public LicenseIsDeniedException(bool trial, bool alreadyRequested)
			: base("You cannot get this license because you already have a license that denies this action.")
		{
			Trial = trial;
			AlreadyRequested = alreadyRequested;
		}
		
		public LicenseIsDeniedException(string message) : base(message)
		{
		}

		public LicenseIsDeniedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public LicenseIsDeniedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public bool Trial
		{
			get { return trial; }
			set { trial = value; }
		}

		public bool AlreadyRequested
		{
			get { return requested; }
			set { requested = value; }
		}
	}
}
