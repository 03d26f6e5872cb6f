/*
 * Implements the reporting engine's render-site callbacks for one data session. ProgressStart
 * opens a transaction controller on the session and ProgressEnd commits it, so the two are meant
 * to be called as a pair around rendering. Compile and runtime errors reported by the engine are
 * not handled here. They are forwarded to static events, so a handler subscribed once hears errors
 * from every instance. Those events are updated with a compare-and-swap loop so that concurrent
 * subscribers do not overwrite each other's changes.
 */
using System;
using System.Threading;
using Alrato.Data.Exceptions;
using Alrato.Ff.Localization;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Rendering;
using DataObjects.NET;
using PerpetuumSoft.Reporting.Export.Pdf;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
    public class ReportRenderSite:IRenderSite
    {
        protected Session _session;

        public ReportRenderSite(Session session)
        {
            _session = session;
        }

        private EventHandler _cancelRender;

        public event EventHandler CancelRender
        {
            add { _cancelRender += value; }
            remove { _cancelRender -= value; }
        }

        protected TransactionController _tc;

        public void ProgressStart()
        {
            // Opens the transaction that ProgressEnd later commits; the field holds it between the
            // two calls.
            _tc = _session.CreateTransactionController();
        }

        public void ProgressEnd()
        {
            // Does nothing if ProgressStart was not called or the transaction has already been
            // ended.
            if (_tc != null) {                
                try
                {
                    _tc.Commit();
                }
                catch
                {
                    // If the commit throws, the transaction is rolled back and the exception is
                    // not passed on to the caller.
                    _tc.Rollback();
                }
                // Clearing the field makes a second ProgressEnd call a no-op.
                _tc = null;

            }
        }

        public void ShowProgress(string state, string subState)
        {
            
        }

        /// <summary>
        /// When no handler is subscribed to ReportCompileError, the error is not reported anywhere
        /// by this method.
        /// </summary>
        public void ShowError(Exception e)
        {
            if (_reportCompileError != null)
            {
                // For script errors, the document's layout and template names are added as the
                // message of a wrapping exception, with the original error kept as the inner
                // exception. This only happens if the current context holds an Entities.Document
                // under the "document" key; otherwise no extra text is added.
                if (e is ScriptException)
                {
                    Entities.Document document = ReportContext.Current.ReportManager.DataSources["document"] as Entities.Document;
                    string sAdditional = null;
                    if (document != null)
                    {
                        Entities.DocumentLayout layout = document.DocumentLayout; 
                        sAdditional = "Doc Layout:{0}\nTemplate:{1}\nPageHeaderTemplate:{2}";
                        sAdditional = String.Format(sAdditional, layout.Name, layout.TemplateResolved,layout.PageHeaderTemplateResolved);
                    }                    
                    _reportCompileError(null,
                        new ExceptionEventArgs(new Exception(sAdditional,e), Strings.ErrorWhileGeneratingReport));
                }
                else
                {
                    _reportCompileError(null, new ExceptionEventArgs(e));
                }                
            }
        }

        public static event EventHandler<ExceptionEventArgs> ReportCompileError
        {
            add
            {
                AddHandler(ref _reportCompileError ,value);
            }
            remove
            {
                RemoveHandler(ref _reportCompileError, value);
            }
        }

        private static EventHandler<ExceptionEventArgs> _reportCompileError;


        public void DocumentCompleted(Document document)
        {
            
        }

        public void NotifyCancelRendering()
        {
            
        }

        public void HandleException(Exception e)
        {
            if (_reportRuntimeError != null)
            {
                _reportRuntimeError(null,new ExceptionEventArgs(e));
            }
        }

        public static event EventHandler<ExceptionEventArgs> ReportRuntimeError
        {
            add
            {
                AddHandler(ref _reportRuntimeError, value);
            }
            remove
            {
                RemoveHandler(ref _reportRuntimeError, value);
                
            }
        }
        private static EventHandler<ExceptionEventArgs> _reportRuntimeError;

        /// <summary>
        /// Always returns true, whatever the exception.
        /// </summary>
        public bool HandleRenderingException(Exception e)
        {
            return true;
        }

        /// <summary>
        /// Adds a handler without a lock. It combines the new handler with a snapshot of the field
        /// and stores the result only if the field still holds that snapshot. If another thread
        /// changed the field in between, it retries with the newer value.
        /// </summary>
        private static void AddHandler(ref EventHandler<ExceptionEventArgs> handlers, EventHandler<ExceptionEventArgs> value)
        {
            EventHandler<ExceptionEventArgs> current = handlers;
            EventHandler<ExceptionEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ExceptionEventArgs> combined = (EventHandler<ExceptionEventArgs>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref handlers, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Mirrors AddHandler for removal. Removing a handler that is not present leaves the list
        /// unchanged, and removing the last handler sets the field to null.
        /// </summary>
        private static void RemoveHandler(ref EventHandler<ExceptionEventArgs> handlers, EventHandler<ExceptionEventArgs> value)
        {
            EventHandler<ExceptionEventArgs> current = handlers;
            EventHandler<ExceptionEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<ExceptionEventArgs> remaining = (EventHandler<ExceptionEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref handlers, remaining, previous);
            } while (current != previous);
        }
    }
}
