using System;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using System.Runtime.CompilerServices;
using PerpetuumSoft.Reporting.DOM;
using Alrato.Data.Exceptions;

namespace Alrato.Ff.Core.Reporting
{
	/// <summary>
	/// Base render site. To add custom actions please inherit from this class and override desired actions.
	/// </summary>
	public class ReportRenderSite : PerpetuumSoft.Reporting.Rendering.IRenderSite
	{
		/// <summary>
		/// Report session.
		/// </summary>
		protected Session _session;

		/// <summary>
		/// Event is raised when preview has been canceled.
		/// </summary>
		private EventHandler _cancelRender;

		/// <summary>
		/// Tracks current transaction.
		/// </summary>
		protected TransactionController _tc;

		/// <summary>
		/// Creates new isntance.
		/// </summary>
		/// <param name="session">Session to use for report rendering.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReportRenderSite(Session session)
		{
			// The session is kept as given; a transaction is opened on it only when rendering
			// starts.
			_session = session;
		}

		/// <summary>
		/// Event is raised when preview has been canceled.
		/// </summary>
		public event EventHandler CancelRender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_cancelRender = (EventHandler)Delegate.Combine(_cancelRender, value);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_cancelRender = (EventHandler)Delegate.Remove(_cancelRender, value);
			}
		}
		#region IRenderSite Members

		/// <summary>
		/// Called when report progress is beginning.
		/// </summary>
		/// <remarks>
		/// Opens transaction for report rendering.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProgressStart()
		{
			// Each render runs in its own transaction, which ProgressEnd closes; a second call
			// without ProgressEnd replaces the controller without closing the first.
			_tc = _session.CreateTransactionController();
		}

		/// <summary>
		/// Called when report progress is ended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProgressEnd()
		{
			// ProgressEnd without a prior ProgressStart, or a repeated call, does nothing because
			// the controller is cleared after use.
			if (_tc != null)
			{
				try
				{
					// A failed commit is rolled back and swallowed, so rendering never fails at
					// this point.
					_tc.Commit();
				}
				catch
				{
					_tc.Rollback();
				}
				// Cleared so a later ProgressEnd cannot commit the same transaction twice.
				_tc = null;
			}
		}

		/// <summary>
		/// Used to show progress of report creation.
		/// </summary>
		/// <param name="state">State of processing.</param>
		/// <param name="subState">Substate of processing.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowProgress(string state, string subState)
		{
		}

		/// <summary>
		/// Called when error in rendering occured.
		/// </summary>
		/// <remarks>
		/// This action will raise ReportCompileError event.
		/// </remarks>
		/// <param name="e">Template error.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowError(Exception e)
		{
			// With no subscriber, errors reported here are dropped silently.
			if (ReportCompileError != null)
			{
				// Only template script errors get the layout details, since those point at a
				// specific template to inspect.
				if (e is PerpetuumSoft.Reporting.Rendering.ScriptException)
				{
					// Reads the "document" data source of the current context; journal contexts
					// register "vouchers" instead, so the cast yields null there.
					Alrato.Ff.Core.Entities.Document document = ReportContext.Current.ReportManager.DataSources["document"] as Alrato.Ff.Core.Entities.Document;
					// Stays null when no document is available, so the wrapping exception then
					// carries only the inner script error.
					string exceptionMessage = null;
					if (document != null)
					{
						DocumentLayout docLayout = document.DocumentLayout;
						const string EXCEPTION_TEMPLATE = "Doc Layout:{0}\nTemplate:{1}\nPageHeaderTemplate:{2}";
						exceptionMessage = String.Format(EXCEPTION_TEMPLATE, docLayout.Name, docLayout.TemplateResolved, docLayout.PageHeaderTemplateResolved);
					}
					// The sender is null because the event is static and shared by all render
					// sites.
					ReportCompileError(null, new ExceptionEventArgs(new Exception(exceptionMessage, e), Strings.ErrorWhileGeneratingReport));
				}
				else
				{
					ReportCompileError(null, new ExceptionEventArgs(e));
				}
			}
		}

		/// <summary>
		/// Called when preview has been completed.
		/// </summary>
		/// <param name="document">Rendered document.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DocumentCompleted(PerpetuumSoft.Reporting.DOM.Document document)
		{
		}

		/// <summary>
		/// Cancel rendering.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyCancelRendering()
		{
		}

		/// <summary>
		/// Handle general exception.
		/// </summary>
		/// <param name="e">Exception to handle.</param>
		/// <remarks>
		/// Raises ReportRuntimeError event.
		/// </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HandleException(Exception e)
		{
			if (ReportRuntimeError != null)
			{
				// The sender is null here too; subscribers get no reference to this site.
				ReportRuntimeError(null, new ExceptionEventArgs(e));
			}
		}

		/// <summary>
		/// Handle exception occured during report rendering.
		/// </summary>
		/// <param name="e">Exception to handle.</param>
		/// <returns>True if exception should be handled on caller side, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HandleRenderingException(Exception e)
		{
			// Always asks the caller to handle the exception itself.
			return true;
		}
		#endregion

		/// <summary>
		/// Raised when report compile error detected.
		/// </summary>
		public static event EventHandler<ExceptionEventArgs> ReportCompileError;

		/// <summary>
		/// Raised when report runtime error occured.
		/// </summary>
		public static event EventHandler<ExceptionEventArgs> ReportRuntimeError;
	} 
}
