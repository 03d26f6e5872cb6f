/*
 * Root of the application's exception hierarchy: every exception here except
 * EmailAddressNotValidException derives from it, so callers can catch FsException alone. It adds
 * nothing to Exception beyond the four standard constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Common.Exceptions
{
    [Serializable]
    public class FsException : Exception
    {
        public FsException()
        {
        }

        public FsException(string message) : base(message)
        {
        }

        public FsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public FsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
