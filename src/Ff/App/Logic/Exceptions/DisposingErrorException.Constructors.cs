using System;

namespace Alrato.Ff.App.Logic.Exceptions
{
    public partial class DisposingErrorException
    {
        /// <summary>
        /// Message used when no format is given: {0} is the type that was disposed, {1} the number
        /// of disposers that failed.
        /// </summary>
        private const string DefaultFormat = "Disposing {0} failed: {1} error(s) occurred.";

        /// <summary>
        /// The failures of the disposers of <paramref name="type"/>, with
        /// <paramref name="innerException"/> (usually the last of them) as the inner exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DisposingErrorException(Exception[] exceptions, Type type, Exception innerException)
            : this(exceptions, type, null, innerException)
        {
        }

        /// <summary>
        /// As above with the message built from <paramref name="format"/>: {0} is the type's name,
        /// {1} the number of exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DisposingErrorException(Exception[] exceptions, Type type, string format, Exception innerException)
            : base(string.Format(format ?? DefaultFormat, type == null ? null : type.FullName, exceptions == null ? 0 : exceptions.Length), innerException)
        {
            this.exceptions = exceptions;
            this.type = type;
        }
    }
}
