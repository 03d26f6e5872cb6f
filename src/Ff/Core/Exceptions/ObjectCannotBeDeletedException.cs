/*
 * User-facing exception naming a data object that cannot be deleted; the object goes to the base
 * as the only format parameter.
 */
using System;
using System.Runtime.Serialization;
using DataObjects.NET;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ObjectCannotBeDeletedException : UserMessageException
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectCannotBeDeletedException(DataObject obj)
            : base(Strings.ObjectCannotBeDeletedException, obj)
        {
        }

        /// <summary>
        /// Protected, so derived types such as ObjectIsInUseException can supply a different
        /// template with the object as its parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected ObjectCannotBeDeletedException(string message, params object[] parameters)
            : base(message, parameters)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectCannotBeDeletedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
