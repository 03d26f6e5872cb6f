/*
 * Exception for buying an upgrade license without owning the license it upgrades from. The
 * parameterless constructor supplies a fixed message, and the other constructors pass theirs to
 * FsException.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class UpgradeFromLicenseNotFoundException : FsException
	{
		public UpgradeFromLicenseNotFoundException() :
			base("You can only buy this upgrade license if you already own the right license.")
		{
		}

		public UpgradeFromLicenseNotFoundException(string message)
			: base(message)
		{
		}

		public UpgradeFromLicenseNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
