/*
 * Reports an export failure and derives from GalsarixFakturaException, not UserMessageException.
 * Constructors without a message use the localized Strings.ExportException text, so a cause can be
 * wrapped without writing one. The others take an explicit message and an optional cause.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ExportException : GalsarixFakturaException
    {
        public ExportException()
            : base(Strings.ExportException)
        {
        }

        public ExportException(Exception innerException)
            : base(Strings.ExportException, innerException)
        {
        }

        public ExportException(string message)
            : base(message)
        {
        }

        public ExportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ExportException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
