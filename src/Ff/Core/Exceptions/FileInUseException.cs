/*
 * Wraps an exception raised because a file is in use, giving it the localized FileInUseException
 * message. The second constructor supports deserialization.
 */
using System;
using Alrato.Ff.Localization;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class FileInUseException : GalsarixFakturaException
    {
        public FileInUseException(Exception innerException)
            : base(Strings.FileInUseException, innerException)
        {
        }

        public FileInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
