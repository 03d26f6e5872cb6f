/*
 * Exception that carries an email address that is already registered. Every constructor stores the
 * address through the settable Email property, and passes any message and inner exception on to
 * FsException.
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class EmailIsAlreadyRegisteredException: FsException
	{
		private string email;

		public EmailIsAlreadyRegisteredException(string email)
		{
			Email = email;
		}

		public EmailIsAlreadyRegisteredException(string email, string message)
			: base(message)
		{
			Email = email;
		}

		public EmailIsAlreadyRegisteredException(string email, string message, Exception innerException)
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
