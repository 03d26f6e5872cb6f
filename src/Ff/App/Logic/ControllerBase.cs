/*
 * Abstract base for controllers, pairing one view with the data session and services reached
 * through a ContextService supplied by subclasses. Session and ShellController are looked up
 * lazily and cached, while the service properties ask the session on each access. The transaction
 * helpers let subclasses run data work either with exceptions propagating or as a boolean result
 * with optional error display. Everything registered with Disposer is released by Dispose.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Infragistics.Documents.Excel;
using DataObjects.NET.Exceptions;
using Alrato.Common;
using Alrato.Ff.App.Logic.Customers;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Alrato.Data;
using Alrato.Data.Exceptions;
using DataObjects.NET;
using Alrato.Ff.App.Logic.Shared;
using System.Runtime.CompilerServices;
using System.Threading;
using Utils = Alrato.Data.Utils;

namespace Alrato.Ff.App.Logic
{
	public abstract class ControllerBase : IDisposable
	{
		/// <summary>
		/// Collects cleanup actions registered by subclasses; Dispose forwards to it.
		/// </summary>
		private readonly DisposingHelper disposer;
		private readonly IView view;
		private Session session;
		private ShellController shellController;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ControllerBase(IView view)
		{
			disposer = new DisposingHelper(this);

			this.view = view;
		}

		#region Public static properties

		/// <summary>
		/// A single static flag shared by every controller in the process.
		/// </summary>
		static bool isActive;
		public static bool IsActive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isActive; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { isActive = value; }
		}

		#endregion

		#region Public properties

		public ShellController ShellController
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return shellController == null ? shellController = GetShellController() : shellController; }
		}

		public IView View
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return view; }
		}

		public Session Session
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (session == null ? (session = Context.Session) : session); }
		}

		#region Services

		protected CreationService Create
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Session.GetService<CreationService>(); }
		}

		protected LookupService Lookup
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Session.GetService<LookupService>(); }
		}

		public OnlineService OnlineService
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Session.GetService<OnlineService>(); }
		}

		protected DisposingHelper Disposer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return disposer; }
		}
		#endregion
		#endregion

		#region Virtual/Abstract methods

		public abstract ContextService Context { get; set; }

		protected abstract ShellController GetShellController();

		#endregion

		#region Dispose

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			disposer.Dispose();
		}

		#endregion

		#region Data stuff wraping utility methods for children

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ExecTransactionally(Session.TransactionalOperation handler)
		{
			Utils.ExecTransactionally(Context.Session, TransactionMode.Default, handler);
		}

		/// <summary>
		/// Shows no message on failure: the callers report a false result themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryExecTransactionally(Session.TransactionalOperation handler)
		{
			return TryExecTransactionally(handler, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryExecTransactionally(Session.TransactionalOperation handler, bool showExceptionMessage)
		{
			return TryExecTransactionally(handler, showExceptionMessage, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool TryExecTransactionally(Session.TransactionalOperation handler, bool showExceptionMessage,
			bool mayHaveRollback)
		{
			bool success;
			try
			{
				Utils.ExecTransactionally(Context.Session, TransactionMode.ReadCommitted, handler);
				success = true;
			}
			catch (Exception e)
			{
				// With mayHaveRollback set, a TransactionIsFinishedException is treated as an
				// expected outcome; for example, (handler, true, true) returns false without
				// showing a message.
				if (mayHaveRollback && e is TransactionIsFinishedException)
				{
					success = false;
				}
				else
				{
					// Other exceptions are reported through the shell's bootstrapper only when
					// showExceptionMessage is true; either way the method returns false instead of
					// throwing.
					if (showExceptionMessage)
						ShellController.BootStrapper.HandleException(this, new ExceptionEventArgs(e));
					success = false;
				}
			}
			return success;
		}
		#endregion

		#region Re-usable methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ReloadIfVisible(ThreadStart reloadHandler, ref bool reload)
		{
			// A hidden view runs nothing and gets reload set to true, leaving the caller to reload
			// later; a visible view reloads now and clears the flag.
			if (View.Visible)
			{
				// Off the UI thread the reload is queued with BeginInvoke, so reload is cleared
				// before the handler has actually run.
				if (View.InvokeRequired)
					View.BeginInvoke(new ThreadStart(reloadHandler));
				else
					reloadHandler();

				reload = false;
			}
			else
				reload = true;
		}
		#endregion
	}
}
