/*
 * Exception that carries an email address with no registration. Every constructor stores the
 * address through the settable Email property, and passes any message and inner exception on to
 * FsException.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class EmailIsNotRegisteredException: FsException
	{
		private string email;

		public EmailIsNotRegisteredException(string email)
		{
			Email = email;
		}

		public EmailIsNotRegisteredException(string email, string message)
			: base(message)
		{
			Email = email;
		}

		public EmailIsNotRegisteredException(string email, string message, Exception innerException)
			: base(message, innerException)
		{
			Email = email;
		}

		public string Email
		{
			get { return email; }
			set { email = value; }
		}
	}
}
