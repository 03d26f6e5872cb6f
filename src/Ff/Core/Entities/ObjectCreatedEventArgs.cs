/*
 * Event data holding one object of type T, set once by the constructor and read-only to callers
 * because the setter is private.
 */
using System;

using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Entities
{
    public class ObjectCreatedEventArgs<T> : EventArgs
    {
        public T Object
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectCreatedEventArgs(T @object)
        {
            this.Object = @object;
        }
    }
}
