/*
 * Reports that the account entries do not add up to zero. It derives from UserMessageException,
 * and its constructors take a message with parameters, optionally a cause, or serialization data.
 */
using System;
using Alrato.Ff.Localization;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class SumOfAccountEntriesNotZeroException : UserMessageException
    {
        /// <summary>
        /// Without arguments, the localized default text is used and no format parameters are
        /// passed.
        /// </summary>
        public SumOfAccountEntriesNotZeroException()
            : this(Strings.SumOfAccountEntriesNotZeroException)
        {
        }

        public SumOfAccountEntriesNotZeroException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        public SumOfAccountEntriesNotZeroException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public SumOfAccountEntriesNotZeroException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
