/*
 * VAT configuration exception for a zone, group and date at which conflicting VAT codes are
 * defined. Unlike NoVatGroupDefinedException, it does not format the text itself but passes the
 * template and the values on to its base.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    public class ConflictingVatCodesDefinedException : VatConfigurationException
    {
        /// <summary>
        /// Hands over the zone name, group name and date as parameters 0 to 2. A null zone or group
        /// throws NullReferenceException when its Name is read, before the base constructor runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConflictingVatCodesDefinedException(VatZone vatZone, VatGroup vatGroup, DateTime dateTime)
            : this(Strings.ConflictingVatCodesDefinedException, vatZone.Name, vatGroup.Name, dateTime)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConflictingVatCodesDefinedException(string message, params object[] parameters) : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConflictingVatCodesDefinedException(Exception innerException, string message, params object[] parameters) : base(innerException, message, parameters)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConflictingVatCodesDefinedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
