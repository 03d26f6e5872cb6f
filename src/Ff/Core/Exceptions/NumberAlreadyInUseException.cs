/*
 * User-facing exception for a number that is already taken. It offers a convenience constructor
 * for a bare number and pass-through constructors for a template with parameters, an inner
 * exception, and serialization.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class NumberAlreadyInUseException : UserMessageException
    {
        /// <summary>
        /// Passes the localized AnObject text as parameter 0 and the number as parameter 1 to the
        /// NumberAlreadyInUse template, so a caller that only knows the number still gets a generic
        /// subject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NumberAlreadyInUseException(object number)
            : this(Strings.NumberAlreadyInUse, Strings.AnObject, number)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NumberAlreadyInUseException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NumberAlreadyInUseException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NumberAlreadyInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
