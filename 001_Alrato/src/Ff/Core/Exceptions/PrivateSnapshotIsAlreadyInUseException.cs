/*
 * Exception raised when a private snapshot is already in use. Unlike most exceptions here it
 * derives from GalsarixFakturaException, and it offers the usual message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class PrivateSnapshotIsAlreadyInUseException : GalsarixFakturaException
    {
        /// <summary>
        /// Supplies no text of its own, so the message is whatever the base parameterless
        /// constructor sets. No localized string is used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrivateSnapshotIsAlreadyInUseException()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrivateSnapshotIsAlreadyInUseException(string message)
            : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrivateSnapshotIsAlreadyInUseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrivateSnapshotIsAlreadyInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
