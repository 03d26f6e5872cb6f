/*
 * Exception for a failed log-on. Its constructors pass the message and inner exception to
 * FsException, and the one taking only an inner exception supplies a fixed English message.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class InvalidCredentialsException : FsException
	{
		public InvalidCredentialsException()
		{
		}

		public InvalidCredentialsException(string message) : base(message)
		{
		}

		public InvalidCredentialsException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public InvalidCredentialsException(Exception innerException)
			: base("Cannot log on with the given credentials", innerException)
		{
		}
	}
}
