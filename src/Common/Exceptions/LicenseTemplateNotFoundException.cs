/*
 * Exception with a fixed message for a requested license that has no template, and it takes no
 * arguments.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class LicenseTemplateNotFoundException: FsException
	{
		public LicenseTemplateNotFoundException()
			: base("No template found for the license you requested")
		{
		}
	}
}
