/*
 * User-facing exception for account entries that do not all share the same customer. Its name has
 * no Exception suffix, but it derives from UserMessageException and has the same constructor set
 * as the others.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class CustomerNotSameOnAllAccountEntries : UserMessageException
    {
        /// <summary>
        /// Chains to the message constructor with the localized text and no parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerNotSameOnAllAccountEntries()
            : this(Strings.CustomerNotSameOnAllAccountEntries)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerNotSameOnAllAccountEntries(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        /// <summary>
        /// Keeps the underlying failure as the inner exception beside the message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerNotSameOnAllAccountEntries(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CustomerNotSameOnAllAccountEntries(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
