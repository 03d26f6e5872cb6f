/*
 * Base type for exceptions that refuse a deletion, so one handler can catch every such case.
 */
using System;
using System.Runtime.Serialization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ObjectCannotBeDeletedException : UserMessageException
    {
        /// <summary>
        /// This constructor is protected, so instances built from a message come only from derived
        /// classes.
        /// </summary>
        protected ObjectCannotBeDeletedException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        public ObjectCannotBeDeletedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
