/*
 * Exception for export failures. Its constructors either use the fixed localized export text or
 * take a caller's message, each with or without an inner exception.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    /// <summary>
    /// Derives from GalsarixFakturaException rather than UserMessageException. Messages are plain
    /// strings with no format parameters.
    /// </summary>
    [Serializable]
    public class ExportException : GalsarixFakturaException
    {
        /// <summary>
        /// Uses the localized default export text when no message is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportException()
            : base(Strings.ExportException)
        {
        }

        /// <summary>
        /// Keeps the default text but records the underlying failure as the inner exception, so
        /// callers still see the cause.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportException(Exception innerException) : base(Strings.ExportException, innerException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportException(string message) : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed for the Serializable attribute, so the exception can be rebuilt from serialized
        /// data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
