using System;
using System.Runtime.Serialization;

namespace Alrato.Common.Exceptions
{
	/// <summary>
	/// Forteller at det som er gitt i exceptionen skal vises til brukeren
	/// </summary>
	[Serializable]
	public class UserMessageException: FsException
	{
		public UserMessageException(string message): base(message)
		{
		}

		public UserMessageException(string message, Exception innerException): base(message, innerException)
		{
		}

		/// <summary>
		/// The parameterless form leaves the message at the base default.
		/// </summary>
		public UserMessageException()
		{
			
		}

		public UserMessageException(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}
	}
}
