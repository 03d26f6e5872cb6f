/*
 * User-facing exception for a database that could not be created, carrying the path both in the
 * localized message formatted from Strings.FailedToCreateDatabaseException and in the read-only
 * Path property.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class FailedToCreateDatabaseException : UserMessageException
    {
        private readonly string path;

        /// <summary>
        /// Path stays null when this constructor is used.
        /// </summary>
        public FailedToCreateDatabaseException()
        {
        }

        public FailedToCreateDatabaseException(string path, Exception innerException)
            : base(string.Format(Strings.FailedToCreateDatabaseException, path), innerException)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        public FailedToCreateDatabaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
