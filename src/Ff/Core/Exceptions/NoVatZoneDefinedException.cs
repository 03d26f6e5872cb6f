/*
 * Reports an entity that has no VAT zone. It derives from VatConfigurationException, so handlers
 * for VAT setup problems catch it too.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    public class NoVatZoneDefinedException : VatConfigurationException
    {
        /// <summary>
        /// Fills the localized template with the entity's string form, then chains to the message
        /// constructor with no format parameters.
        /// </summary>
        public NoVatZoneDefinedException(EntityBase @object)
            : this(string.Format(Strings.NoVatZoneDefinedException, @object))
        {
        }

        public NoVatZoneDefinedException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        public NoVatZoneDefinedException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public NoVatZoneDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
