/*
 * User-facing exception for an operation that needs a customer when none is set. It has the
 * localized default text and pass-through constructors for a template with parameters, an inner
 * exception, and serialization.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class CustomerIsNotSetException : UserMessageException
    {
        /// <summary>
        /// Chains with the localized text as the template and an empty parameter array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerIsNotSetException()
            : this(Strings.CustomerIsNotSetException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerIsNotSetException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as the inner exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerIsNotSetException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerIsNotSetException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
