/*
 * User-facing exception raised when a database's version is newer than the application's, carrying
 * the path and both version strings into the localized message.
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

        /// <summary>
        /// Arguments follow the template Strings.DatabaseIsNewerThanApplication in the order path,
        /// database version, application version.
        /// </summary>
        public DatabaseIsNewerThanApplicationException(string path, string dbVersion, string appVersion)
            : base(Strings.DatabaseIsNewerThanApplication, path, dbVersion, appVersion)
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
