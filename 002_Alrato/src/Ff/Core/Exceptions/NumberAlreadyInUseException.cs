/*
 * A user-facing exception for a number that is already taken. A message with format parameters,
 * optionally with a cause, or serialization data goes straight to UserMessageException; the class
 * adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class NumberAlreadyInUseException : UserMessageException
    {
        public NumberAlreadyInUseException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        public NumberAlreadyInUseException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public NumberAlreadyInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
