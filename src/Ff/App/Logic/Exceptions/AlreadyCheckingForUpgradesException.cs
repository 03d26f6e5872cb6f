/*
 * Exception type for an upgrade check requested while one is already running. It offers the
 * default, message, inner-exception and serialization constructors, each passing its arguments
 * straight to the shared base exception.
 */
using System;
using Alrato.Ff.Core.Exceptions;
using System.Runtime.Serialization;

namespace Alrato.Ff.App.Logic.Exceptions
{
    [Serializable]
    public class AlreadyCheckingForUpgradesException : GalsarixFakturaException
    {
        public AlreadyCheckingForUpgradesException() : base() { }
        public AlreadyCheckingForUpgradesException(string message) : base(message) { }
        public AlreadyCheckingForUpgradesException(string message, Exception innerException) : base(message, innerException) { }
        public AlreadyCheckingForUpgradesException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
