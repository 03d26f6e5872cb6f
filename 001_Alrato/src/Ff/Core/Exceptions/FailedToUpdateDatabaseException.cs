/*
 * Signals a failed database update, carrying the database path both in the localized message
 * formatted from Strings.FailedToUpdateDatabaseException and in the read-only Path property.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class FailedToUpdateDatabaseException : GalsarixFakturaException
    {
        private readonly string path;

        /// <summary>
        /// Path stays null when this constructor is used.
        /// </summary>
        public FailedToUpdateDatabaseException()
        {
        }

        public FailedToUpdateDatabaseException(string path, Exception innerException)
            : base(string.Format(Strings.FailedToUpdateDatabaseException, path), innerException)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        public FailedToUpdateDatabaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
