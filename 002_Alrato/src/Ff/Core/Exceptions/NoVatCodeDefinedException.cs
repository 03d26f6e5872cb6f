/*
 * Signals that no VAT code is configured. It derives from VatConfigurationException, so handlers
 * for that type catch it too. Its constructors pass a message with format parameters, optionally a
 * cause, or serialization data to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    public class NoVatCodeDefinedException : VatConfigurationException
    {
        public NoVatCodeDefinedException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        public NoVatCodeDefinedException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public NoVatCodeDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
