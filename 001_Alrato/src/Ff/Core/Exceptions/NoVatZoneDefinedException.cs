/*
 * VAT configuration exception that reports an entity with no VAT zone. It is built the same way as
 * NoVatGroupDefinedException and can be caught with it through their shared
 * VatConfigurationException base.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    public class NoVatZoneDefinedException : VatConfigurationException
    {
        /// <summary>
        /// The entity goes into the localized template through its ToString before chaining, so the
        /// text is fixed at construction. A null entity gives an empty text in that spot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatZoneDefinedException(EntityBase @object)
            : this(String.Format(Strings.NoVatZoneDefinedException, @object))
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatZoneDefinedException(string message, params object[] parameters) : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatZoneDefinedException(Exception innerException, string message, params object[] parameters) : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatZoneDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
