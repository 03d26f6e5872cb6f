/*
 * Reports that a database was not closed properly, naming the user and machine in a localized
 * template. The other constructors pass serialization data, or a cause with a message and
 * parameters, to UserMessageException.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class DatabaseWasNotClosedProperlyException : UserMessageException
    {
        public DatabaseWasNotClosedProperlyException(string user, string machine)
            : base(string.Format(Strings.DatabaseWasNotClosedProperlyExceptionText, user, machine))
        {
        }

        public DatabaseWasNotClosedProperlyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DatabaseWasNotClosedProperlyException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }
    }
}
