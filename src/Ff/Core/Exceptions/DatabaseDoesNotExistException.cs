/*
 * User-facing exception for a database that does not exist.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class DatabaseDoesNotExistException : UserMessageException
    {
        /// <summary>
        /// The Strings.DatabaseDoesNotExist template and the path go to UserMessageException as
        /// separate arguments instead of being formatted here.
        /// </summary>
        public DatabaseDoesNotExistException(string path)
            : base(Strings.DatabaseDoesNotExist, path)
        {
        }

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
