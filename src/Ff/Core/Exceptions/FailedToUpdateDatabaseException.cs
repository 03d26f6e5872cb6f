/*
 * Reports a failed database update and keeps the database path available to handlers through Path.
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

        public FailedToUpdateDatabaseException()
        {
        }

        /// <summary>
        /// The path is written into the localized message and also stored in the field. The
        /// parameterless constructor leaves Path null.
        /// </summary>
        public FailedToUpdateDatabaseException(string path, Exception innerException)
            : base(string.Format(Strings.FailedToUpdateDatabaseException, path), innerException)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        public FailedToUpdateDatabaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
