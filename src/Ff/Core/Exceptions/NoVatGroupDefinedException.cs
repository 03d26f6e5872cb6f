/*
 * Reports an entity that has no VAT group. It derives from VatConfigurationException, so handlers
 * for VAT setup problems catch it too.
 */
using System;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    public class NoVatGroupDefinedException : VatConfigurationException
    {
        /// <summary>
        /// Fills the localized template with the entity's string form, then chains to the message
        /// constructor with an empty parameter list.
        /// </summary>
        public NoVatGroupDefinedException(EntityBase @object)
            : this(string.Format(Strings.NoVatGroupDefinedException, @object))
        {
        }

        public NoVatGroupDefinedException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        public NoVatGroupDefinedException(Exception innerException, string message, params object[] parameters)
            : base(innerException, message, parameters)
        {
        }

        public NoVatGroupDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
