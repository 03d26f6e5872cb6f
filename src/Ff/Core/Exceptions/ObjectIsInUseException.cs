/*
 * Special case of ObjectCannotBeDeletedException for an object that is still in use. It reuses the
 * protected template constructor with its own localized text and the object as parameter, so a
 * catch of the base type also handles it.
 */
using System;
using System.Runtime.Serialization;
using DataObjects.NET;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core.Exceptions
{
    [Serializable]
    public class ObjectIsInUseException : ObjectCannotBeDeletedException
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectIsInUseException(DataObject obj)
            : base(Strings.ObjectIsInUseException, obj)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectIsInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
