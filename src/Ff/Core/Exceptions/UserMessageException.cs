using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    /// <summary>
    /// These are exceptions which do not require a stack-trace, and will be shown to the user without it.
    /// </summary>
    [Serializable()]
    public class UserMessageException : GalsarixFakturaException
    {
        /// <summary>
        /// Message is left to the base default.
        /// </summary>
        public UserMessageException()
            : base()
        {
        }

        /// <summary>
        /// Throw an User message exception, which will be displayed to the user without a stack-trace.
        /// </summary>
        /// <param name="message">The message to be displayed</param>
        /// <param name="parameters">Message parameters</param>
        public UserMessageException(string message, params object[] parameters)
            : this(null, message, parameters)
        {
        }

        /// <summary>
        /// Throw an User message exception, which will be displayed to the user without a stack-trace.
        /// </summary>
        /// <param name="innerException"></param>
        /// <param name="message"></param>
        /// <param name="parameters"></param>
        public UserMessageException(Exception innerException, string message, params object[] parameters)
            : base(string.Format(message, parameters), innerException)
        {
        }

        /// <summary>
        /// Constructor required to deserialize the exception.
        /// </summary>
        public UserMessageException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Raised when cancelled amounts do not add up; the message is formatted from a localized text.
    /// </summary>
    [Serializable()]
    public class SumOfCancelledAmountException : UserMessageException
    {
        /// <summary>
        /// The message is formatted here and then again by the base constructor with no parameters,
        /// so braces in the names or amount can make that second format throw.
        /// </summary>
        public SumOfCancelledAmountException(string cancellationNoteName, string invoiceName, string incorrectAmount)
            : base(
            string.Format(Localization.Dialogs.SumOfCancelledAmount, cancellationNoteName, invoiceName, incorrectAmount))
        {
        }
    }
}
