/*
 * VAT configuration exception for a zone and group that have no VAT code for a given date. As in
 * ConflictingVatCodesDefinedException, the template and the values are passed to the base
 * unformatted.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    public class NoVatCodeDefinedException : VatConfigurationException
    {
        /// <summary>
        /// Parameters 0, 1 and 2 are the zone name, group name and date. A null zone or group fails
        /// with NullReferenceException before the base constructor is reached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatCodeDefinedException(VatZone vatZone, VatGroup vatGroup, DateTime dateTime)
            : this(Strings.NoVatCodeDefinedException, vatZone.Name, vatGroup.Name, dateTime)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatCodeDefinedException(string message, params object[] parameters) : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatCodeDefinedException(Exception innerException, string message, params object[] parameters) : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoVatCodeDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
