/*
 * Runs cleanup callbacks for an owning object once, keeping two last-in-first-out stacks: managed
 * handlers from Register and unmanaged ones from RegisterUnmanaged. Dispose(bool) takes a lock,
 * marks the helper as disposing, runs the managed stack only when disposing is true and the
 * unmanaged stack whenever it exists, then marks it disposed. A thread data slot lets the
 * disposing thread pass EnsureNotDisposed, so its own handlers can call it. Other threads get
 * ObjectDisposedException while disposal runs.
 */
namespace Alrato.Ff.App.Logic {

	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Threading;

	using Alrato.Ff.App.Logic.Exceptions;

	/// <summary>
	/// Helper class for implementing type-safe and thread-safe disposer.
	/// </summary>
	public class DisposingHelper : IDisposable {

		#region Declarations

		public delegate void DisposeHandler();

		#endregion

		#region Fields

		private readonly object disposeLock = new object();
		private readonly Stack<DisposeHandler> safeDisposers = new Stack<DisposeHandler>(4);
		private Stack<DisposeHandler> unmanagedDisposers;
		private bool isDisposed;

		private bool isDisposing;
		/// <summary>
		/// Allocated afresh by each Dispose call that gets past the isDisposed checks; only the
		/// disposing thread's slot holds true, so IsDisposingInThread is false on every other
		/// thread.
		/// </summary>
		private LocalDataStoreSlot isDisposingInThreadSlot;
		private readonly object owner;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DisposingHelper(object owner) {
			this.owner = owner;
		}

		#endregion

		#region Properties

		public bool IsDisposingInThread {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				if (isDisposingInThreadSlot == null) return false;
				return Thread.GetData(isDisposingInThreadSlot) as bool? == true;
			}
		}

		public bool IsDisposed {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				lock (disposeLock) return isDisposed;
			}
		}

		public object Owner {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return owner; }
		}

		public bool IsDisposing {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isDisposing; }
		}

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(owner);
			GC.SuppressFinalize(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Register(DisposeHandler handler) {
			// Handlers run in reverse order of registration: registering A and then B runs B
			// first, then A.
			safeDisposers.Push(handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RegisterUnmanaged(DisposeHandler handler) {
			if (unmanagedDisposers == null) unmanagedDisposers = new Stack<DisposeHandler>();
			unmanagedDisposers.Push(handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnsureNotDisposed() {
			// While disposal is in progress only the disposing thread passes; any other thread
			// fails here without waiting for the lock that Dispose holds.
			if (isDisposing && !IsDisposingInThread)
				throw new ObjectDisposedException(GetType().FullName);

			lock (disposeLock) {
				if (isDisposed)
					throw new ObjectDisposedException(GetType().FullName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose(bool disposing) {
			// The check is repeated inside the lock because another thread may finish disposal in
			// between.
			if (isDisposed) return;

			lock (disposeLock) {
				if (isDisposed) return;
				isDisposingInThreadSlot = Thread.AllocateDataSlot();
				Thread.SetData(isDisposingInThreadSlot, true);
				isDisposing = true;

				try {
					try {
						// With disposing false only unmanaged handlers run, and the managed stack
						// is left as it is; the leftover check below ignores that stack in this
						// case.
						if (disposing)
							RunDisposers(safeDisposers);
					}
					finally {
						// Unmanaged handlers run from a finally, so they still run when a managed
						// handler's failure makes RunDisposers throw.
						if (unmanagedDisposers != null)
							RunDisposers(unmanagedDisposers);
					}
				}
				finally {
					// RunDisposers empties each stack it runs even when handlers throw, so a leftover
					// entry means a disposer was registered while disposal was running.
					if ((disposing && safeDisposers.Count > 0) || (unmanagedDisposers != null && unmanagedDisposers.Count > 0)) {
						// This should never happen.
						throw new InvalidOperationException("Not all disposers were run.");
					}
					// Reached even after handler failures, so a later call does not retry
					// disposal.
					isDisposed = true;
					isDisposing = false;
					Thread.SetData(isDisposingInThreadSlot, false);
				}
			}
		}

		/// <exception cref="DisposingErrorException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunDisposers(Stack<DisposeHandler> disposers) {
			// Exceptions are collected instead of stopping at the first, so every handler runs.
			// They are then thrown together as one DisposingErrorException naming the owner's
			// type, with the last collected exception also passed on its own.
			var exceptions = new List<Exception>(disposers.Count);
			RunDisposers(exceptions, disposers);
			if (exceptions.Count > 0)
				throw new DisposingErrorException(exceptions.ToArray(),
					owner.GetType(), exceptions[exceptions.Count - 1]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RunDisposers(ICollection<Exception> exceptions, Stack<DisposeHandler> disposers) {
			if (disposers.Count == 0) return;

			try {
				try {
					// Each handler is popped before it is invoked, so every call shrinks the stack
					// by one and the recursion in the finally stops once the stack is empty.
					disposers.Pop()();
				}
				catch (Exception e) {
					exceptions.Add(e);
				}
			}
			finally {
				RunDisposers(exceptions, disposers);
			}
		}

		#endregion

	}

}
