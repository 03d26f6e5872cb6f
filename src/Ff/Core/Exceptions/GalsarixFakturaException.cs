/*
 * Serializable application exception deriving from FsException; its constructors only forward to
 * the base, including the serialization constructor used when an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;
using Alrato.Common.Exceptions;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable()]
    public class GalsarixFakturaException : FsException
	{
        public GalsarixFakturaException() : base() { }

        public GalsarixFakturaException(string message) : base(message) { }
        public GalsarixFakturaException(string message, Exception innerException) : base(message, innerException) { }
        public GalsarixFakturaException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
