/*
 * Common base for the VAT setup exceptions, among them NoVatGroupDefined, NoVatZoneDefined,
 * NoVatCodeDefined and ConflictingVatCodesDefined, so one catch handles all of these. It adds no
 * text of its own and passes the message, parameters and inner exception straight to
 * UserMessageException.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    public class VatConfigurationException : UserMessageException
    {
        /// <summary>
        /// Leaves the message to the base parameterless constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VatConfigurationException()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VatConfigurationException(string message, params object[] parameters) : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VatConfigurationException(Exception innerException, string message, params object[] parameters) : base(innerException, message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VatConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
