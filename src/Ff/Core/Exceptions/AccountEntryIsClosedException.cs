/*
 * User-facing exception for an operation on an account entry that is closed. It has a localized
 * default text, pass-through constructors for a custom template with parameters (with or without
 * an inner exception), and the serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class AccountEntryIsClosedException : UserMessageException
    {
        /// <summary>
        /// Chains to the message constructor with the localized text and no parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountEntryIsClosedException()
            : this(Strings.AccountEntryIsClosedException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountEntryIsClosedException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountEntryIsClosedException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        /// <summary>
        /// Required by the Serializable attribute to rebuild the exception from stored data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountEntryIsClosedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
