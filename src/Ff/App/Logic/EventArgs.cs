/*
 * Wraps one value of any type in an event-arguments object so that event handlers receive it
 * through Data.
 */
using System;

namespace Alrato.Ff.App.Logic
{
    [Serializable]
    public class EventArgs<T> : EventArgs
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EventArgs(T data)
        {
            this.Data = data;
        }

        public T Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            // The setter is private, so Data keeps the value given to the constructor and handlers
            // cannot replace it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set;
        }
    }

}
