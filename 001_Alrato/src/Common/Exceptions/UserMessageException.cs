/*
 * Intermediate FsException layer from which InvalidLicenseKeyException derives. It adds no data,
 * and its serialization constructor gives subclasses a base to chain to when deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Common.Exceptions
{
    [Serializable]
    public class UserMessageException : FsException
    {
        public UserMessageException(string message) : base(message)
        {
        }

        public UserMessageException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public UserMessageException()
        {
        }

        public UserMessageException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
