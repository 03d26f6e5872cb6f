/*
 * User-facing exception that signals a circular based-on reference. It has the localized default
 * text and pass-through constructors for a template with parameters, an inner exception, and
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class CircularBasedOnException : UserMessageException
    {
        /// <summary>
        /// Chains with the localized text as the template and no parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CircularBasedOnException()
            : this(Strings.CircularBasedOnException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CircularBasedOnException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        /// <summary>
        /// Carries an underlying failure as the inner exception beside the message and its
        /// parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CircularBasedOnException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CircularBasedOnException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
