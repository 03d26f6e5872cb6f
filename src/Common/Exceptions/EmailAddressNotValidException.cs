/*
 * Exception that carries the email address that failed validation, and it derives directly from
 * Exception rather than FsException. The address is held in a readonly field and exposed through
 * Email. It is written to serialization data and read back under the same "email" key, so the
 * address survives a serialization round trip.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class EmailAddressNotValidException: Exception
	{
		private readonly string email;
		
		public EmailAddressNotValidException(string email)
		{
			this.email = email;
		}
		
		public EmailAddressNotValidException(string email, string message) : base(message)
		{
			this.email = email;
		}
		
		public EmailAddressNotValidException(string email, string message, Exception innerException) : base(message, innerException)
		{
			this.email = email;
		}
		
		public EmailAddressNotValidException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			email = info.GetString("email");
		}
		
		public string Email
		{
			get { return email; }
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// This key must match the one read in the serialization constructor, or the address is
			// lost on deserialization.
			info.AddValue("email", email);
			
			base.GetObjectData(info, context);
		}
	}
}
