/*
 * Base for controllers that own a form. It keeps the shell controller given at construction and
 * hands it to the base class through GetShellController. It builds the context service lazily on
 * first use, and it offers empty form-lifecycle hooks for subclasses to override.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using DataObjects.NET;
using Alrato.Ff.App.Api;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
    public class FormControllerBase : ControllerBase
    {
        private readonly ShellController shellController;
        private ContextService context;

        public FormControllerBase(IFormView view, ShellController shellController) : base(view)
        {
            this.shellController = shellController;
        }

        protected virtual ContextService GetContextService()
        {
            // Without a shell controller, a fresh ContextService is used instead of the shell's
            // context.
            return this.ShellController != null ? this.ShellController.Context : new ContextService();
        }

        protected override ShellController GetShellController()
        {
            return shellController;
        }

        public new IFormView View { get { return (IFormView)base.View; } }

        public override ContextService Context
        {
            // The first read caches the result of GetContextService. Assigning null makes the next
            // read build the context again.
            get { return context ?? (context = GetContextService()); }
            set
            {
                context = value;
            }
        }

        /// <summary>
        /// The four lifecycle hooks do nothing here; subclasses override only the ones they need.
        /// </summary>
        public virtual void OnFormShown()
        {

        }

        public virtual void OnFormLoad()
        {
        }

        public virtual void OnFormClosed()
        {
        }

        public virtual void OnFormClosing(FormClosingEventArgs e)
        {
        }
    }
}
