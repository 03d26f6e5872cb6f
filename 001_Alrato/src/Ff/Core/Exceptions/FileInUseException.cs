/*
 * Exception that wraps an underlying failure with the fixed localized file-in-use text. Apart from
 * deserialization, it can only be built by supplying that inner exception.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class FileInUseException : GalsarixFakturaException
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FileInUseException(Exception innerException)
            : base(Strings.FileInUseException, innerException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FileInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
