/*
 * Exception for a constructor used where it should not be. The Type overload builds its message
 * from the type's short name; for a type named Order the message is "Order.OnCreate() - Invalid
 * use of constructor.".
 */
using System;

namespace Alrato.Common.Exceptions
{
	[Serializable]
	public class UseOfInvalidConstructorException : FsException
	{
		public UseOfInvalidConstructorException()
		{
		}

		public UseOfInvalidConstructorException(string message) : base(message)
		{
		}

		public UseOfInvalidConstructorException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public UseOfInvalidConstructorException(Type type) : base(type.Name + ".OnCreate() - Invalid use of constructor.")
		{
		}
	}
}
