/*
 * Signals that a database has a later version than the running application. The parameterless
 * constructor uses the base defaults. The others pass a cause, a message and parameters, or
 * serialization data, to UserMessageException.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class DatabaseIsNewerThanApplicationException : UserMessageException
    {
        public DatabaseIsNewerThanApplicationException()
        {
        }

        public DatabaseIsNewerThanApplicationException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public DatabaseIsNewerThanApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
