/*
 * Signals that creating a database failed and exposes a Path property read from a readonly field.
 * It declares only a parameterless constructor and a deserialization constructor, both handled by
 * UserMessageException.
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

        public FailedToCreateDatabaseException()
        {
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
