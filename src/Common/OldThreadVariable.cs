using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Alrato.Common
{
    /// <summary>
    /// It is a persistent named but type safe way to hang around variables between method calls (and can be your depency injection in one thread).
    /// In this way - like the slogan of url rewriting - the url is the interface, you do not need a static singleton video call in your application.
    /// </summary>
    /// <example>
    /// Example use: 
    /// protected static void InitializeSystem() {
    ///    container = new UnityContainer();
    ///    using ( var typeMap = new ThreadVariable& lt; IUnityContainer & gt; (container))
    ///    {
    ///        --All that this using clause can see it, which are called into it.
    ///        container.Resolve&lt;IMyDependencyInjection1>();
    ///        object x = new MyClass();
    ///    }
    /// }
    /// This code is unintrusive, no other method signatures have changed that considers to be a dependency injection.
    /// Because of the named values you can have more than one type implemented, that through the same "channel" can be distributed to one Thread, that otherwise will not know each other.
    /// </example>
    [Obsolete("Use ThreadVariable instead!")]
    public class OldThreadVariable<T> : IDisposable
    {
        private readonly string key;
        private readonly LocalDataStoreSlot slot;
        private readonly int threadId;
        private readonly T value;
        private readonly OldThreadVariable<T> previous;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OldThreadVariable(T data)
            : this("default", data)
        {
 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OldThreadVariable(string key, T data)
            : this(GetSlot(key), data)
        {
            // Set only here; a variable built from a bare slot has a null Key.
            this.key = key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OldThreadVariable(LocalDataStoreSlot slot, T value)
        {
            // Pushes this scope onto the current thread's slot. The scope it hides is kept in
            // previous and restored on Dispose.
            this.slot = slot;
            this.value = value;
            this.threadId = Thread.CurrentThread.ManagedThreadId;
            this.previous = GetCurrentScope(slot);
            Thread.SetData(slot, this);
        }

        /// <summary>
        /// The Current default or {default(T)}
        /// </summary>
        public static T CurrentDefault
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetCurrent("default"); }
        }

        /// <summary>
        /// The Current or {default(T)}
        /// </summary>
        public T Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetCurrent(this.slot); }
        }

        /// <summary>
        ///  the unique named instance {or null}
        /// </summary>
        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.key; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Slot data is per thread, so only the creating thread can pop this scope. On any
            // other thread, Dispose does nothing.
            if (Thread.CurrentThread.ManagedThreadId == this.threadId)
            {
                // Restoring this.previous also drops any inner scopes still open above this one.
                // If this scope is no longer in the chain, nothing changes.
                for (var scope = GetCurrentScope(this.slot); scope != null; scope = scope.previous)
                {
                    if (scope == this) { Thread.SetData(this.slot, scope.previous); break; }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static OldThreadVariable<T> GetCurrentScope(LocalDataStoreSlot slot)
        {
            return (OldThreadVariable<T>)Thread.GetData(slot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetCurrent(string key)
        {
            return GetCurrent(GetSlot(key));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetCurrent(LocalDataStoreSlot slot)
        {
            var scope = GetCurrentScope(slot);
            // With no open scope on this thread, the result is default(T).
            if (scope != null) return scope.value;
            else return default(T);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static LocalDataStoreSlot GetSlot(string key)
        {
            return Thread.GetNamedDataSlot(MakeKey(key));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string MakeKey(string key)
        {
            // The type name prefix keeps equal keys for different T in separate slots.
            return typeof(T).FullName + "_" + key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearDefault()
        {
            // Drops the whole chain of "default" scopes on the current thread at once, not only
            // the newest one.
            Thread.SetData(GetSlot("default"), null);
        }
    }
}
