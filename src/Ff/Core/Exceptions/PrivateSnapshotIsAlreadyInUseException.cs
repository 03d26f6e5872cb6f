/*
 * Reports that a private snapshot is already in use. It offers the usual constructors: none, a
 * message, a message with a cause, and deserialization, all passed to GalsarixFakturaException.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class PrivateSnapshotIsAlreadyInUseException : GalsarixFakturaException
    {
        public PrivateSnapshotIsAlreadyInUseException()
        {
        }

        public PrivateSnapshotIsAlreadyInUseException(string message) : base(message)
        {
        }

        public PrivateSnapshotIsAlreadyInUseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public PrivateSnapshotIsAlreadyInUseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
