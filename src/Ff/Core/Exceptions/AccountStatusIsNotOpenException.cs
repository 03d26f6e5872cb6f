/*
 * User-facing exception for an action that needs an open account status. Its constructors follow
 * the pattern of the other UserMessageException types here: localized default text, template with
 * parameters, inner exception, and serialization.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class AccountStatusIsNotOpenException : UserMessageException
    {
        /// <summary>
        /// Uses the localized text as the message template with an empty parameter array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountStatusIsNotOpenException()
            : this(Strings.AccountStatusIsNotOpenException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountStatusIsNotOpenException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        /// <summary>
        /// Keeps the original failure as the inner exception beside the user message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountStatusIsNotOpenException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AccountStatusIsNotOpenException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
