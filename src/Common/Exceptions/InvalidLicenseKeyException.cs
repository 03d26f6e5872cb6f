/*
 * Exception for a license key that fails checking, built on UserMessageException. The
 * parameterless constructor takes its message from the Resources entry of the same name.
 * LicenseKey.ResolveKey throws it that way when a key's check bytes do not match.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Common.Properties;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class InvalidLicenseKeyException : UserMessageException
	{
		public InvalidLicenseKeyException() : this(Resources.InvalidLicenseKeyException)
		{

		}

		public InvalidLicenseKeyException(string message) : base(message)
		{
		}

		public InvalidLicenseKeyException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public InvalidLicenseKeyException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
