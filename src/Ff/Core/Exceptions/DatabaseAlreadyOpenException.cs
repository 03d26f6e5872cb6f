/*
 * Reports that a database is already open elsewhere. The main constructor fills a localized
 * template with the user and machine. The others pass a cause with a message and parameters, or
 * serialization data, to UserMessageException.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class DatabaseAlreadyOpenException : UserMessageException
    {
        public DatabaseAlreadyOpenException(string user, string machine)
            : base(string.Format(Strings.DatabaseAlreadyOpenExceptionText, user, machine))
        {
        }

        public DatabaseAlreadyOpenException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public DatabaseAlreadyOpenException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
