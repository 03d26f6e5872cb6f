/*
 * Signals that an expected database does not exist. Both constructors pass their arguments
 * unchanged to UserMessageException: one takes a cause, a message and format parameters, the other
 * takes serialization data.
 */
using System;
using Alrato.Ff.Localization;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class DatabaseDoesNotExistException : UserMessageException
    {
        public DatabaseDoesNotExistException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public DatabaseDoesNotExistException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
