/*
 * VAT configuration exception that reports an entity with no VAT group. Deriving from
 * VatConfigurationException lets one catch handle it together with the other VAT setup errors.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    public class NoVatGroupDefinedException : VatConfigurationException
    {
        /// <summary>
        /// Puts the entity's ToString text into the template right here, then chains to the message
        /// constructor with an empty parameter array. A null entity leaves an empty text in its
        /// place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatGroupDefinedException(EntityBase @object)
            : this(String.Format(Strings.NoVatGroupDefinedException, @object))
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatGroupDefinedException(string message, params object[] parameters) : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatGroupDefinedException(Exception innerException, string message, params object[] parameters) : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatGroupDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
