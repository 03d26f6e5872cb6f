using System;
using System.Threading;

namespace Alrato.Common
{
    /// <summary>
    /// A value per thread that is set for a scope: <c>using (variable.Use(value)) { ... }</c> makes
    /// <paramref name="value"/> the current value of the calling thread until the scope is disposed,
    /// after which the value that was current before comes back. Scopes nest; other threads do not
    /// see the value.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    public class ThreadVariable<T>
    {
        private readonly ThreadLocal<Scope> current = new ThreadLocal<Scope>();

        /// <summary>
        /// Gets whether the calling thread has a current value.
        /// </summary>
        public bool HasCurrent
        {
            get { return current.Value != null; }
        }

        /// <summary>
        /// Gets the current value of the calling thread.
        /// </summary>
        /// <exception cref="InvalidOperationException">If the calling thread has no current value.</exception>
        public T Current
        {
            get
            {
                Scope scope = current.Value;
                if (scope == null)
                    throw new InvalidOperationException("The thread variable of type " + typeof(T).FullName + " has no current value on this thread.");
                return scope.Value;
            }
        }

        /// <summary>
        /// Gets the current value of the calling thread, or <c>default(T)</c> if it has none.
        /// </summary>
        public T CurrentOrDefault
        {
            get
            {
                Scope scope = current.Value;
                return scope != null ? scope.Value : default(T);
            }
        }

        /// <summary>
        /// Makes <paramref name="value"/> the current value of the calling thread until the returned
        /// object is disposed.
        /// </summary>
        public IDisposable Use(T value)
        {
            Scope scope = new Scope(this, value, current.Value);
            current.Value = scope;
            return scope;
        }

        private sealed class Scope : IDisposable
        {
            private readonly ThreadVariable<T> owner;
            private readonly Scope previous;
            private readonly int threadId;
            private bool disposed;

            public readonly T Value;

            public Scope(ThreadVariable<T> owner, T value, Scope previous)
            {
                this.owner = owner;
                this.Value = value;
                this.previous = previous;
                this.threadId = Thread.CurrentThread.ManagedThreadId;
            }

            public void Dispose()
            {
                // Only the thread that opened the scope can close it; a second Dispose does nothing.
                if (disposed || Thread.CurrentThread.ManagedThreadId != threadId)
                    return;
                disposed = true;

                // Scopes opened inside this one and not disposed yet are closed with it.
                for (Scope scope = owner.current.Value; scope != null; scope = scope.previous)
                {
                    if (scope == this)
                    {
                        owner.current.Value = previous;
                        break;
                    }
                }
            }
        }
    }
}
