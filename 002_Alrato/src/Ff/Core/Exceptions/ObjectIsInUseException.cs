/*
 * Narrows ObjectCannotBeDeletedException, so its handlers catch this too; the class declares only
 * a deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ObjectIsInUseException : ObjectCannotBeDeletedException
    {
        public ObjectIsInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
