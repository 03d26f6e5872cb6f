using System;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Exceptions;
using ExceptionEventArgs = Alrato.Data.Exceptions.ExceptionEventArgs;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic.Shared
{
    /// <summary>
    /// Controls <c>UnhandledExceptionView</c>.
    /// </summary>
    public class UnhandledExceptionController : ControlControllerBase
    {
        private readonly IBootStrapper bootStrapper;
        private Exception exception;

        /// <summary>
        /// Constructor
        /// </summary>
        public UnhandledExceptionController(IUnhandledExceptionView view, IBootStrapper bootStrapper)
            : base(view)
        {
            this.bootStrapper = bootStrapper;
        }

        #region View
        /// <summary>
        /// <value>Typed reference of <see cref="ControlControllerBase.View"/>.</value>
        /// </summary>
        public IUnhandledExceptionView View
        {
            get
            {
                return (IUnhandledExceptionView)base.View;
            }
        }
        #endregion

        /// <summary>
        /// Left empty on purpose, so that showing an error never loads the company profile again.
        /// </summary>
        protected override void HookupCompanyProfileLogic()
        {
            // override, so that this controller never loads the company profile.
            // Else, it will handle an exception thrown in the ctor when the profile
            // is being loaded.
        }

        /// <summary>
        /// Called when the user clicks on the button to send the automatic report.
        /// </summary>
        public void OnSend()
        {
            IReportExceptionView reportExceptionView;
            IControlFormView reportExceptionForm = bootStrapper.CreateViewInWindow<IReportExceptionView>(out reportExceptionView);

            reportExceptionView.Controller.LoadException(exception);

            try
            {
                // The company details are optional for the report, so any failure while reading
                // them is ignored and the dialog is still shown.
                if (Context != null && Context.CompanyProfile != null)
                {
                    CompanyProfile profile = Context.CompanyProfile;
                    string email = null;
                    if (profile.EmailAddresses != null)
                    {
                        // The first company email address is used; with an empty list, null is
                        // passed.
                        email = profile.EmailAddresses.Count <= 0 ? null : profile.EmailAddresses[0].Address;
                    }
                    reportExceptionView.Controller.SetCompanyNameAndEmail(profile.Name, email);
                }
            }
            catch { }

            reportExceptionForm.StartPosition = FormStartPosition.CenterScreen;
            if (this.ShellController != null && this.ShellController.View != null)
            {
                // When a shell window exists the dialog is owned by it; otherwise it is shown
                // without an owner.
                reportExceptionForm.ShowDialog(this.ShellController.View);
            }
            else
            {
                reportExceptionForm.ShowDialog(null);
            }

            CloseForm();
        }

        /// <summary>
        /// Handles the given exception by loading it into the exception view.
        /// </summary>
        /// <remarks>
        /// Does not display any dialog.
        /// </remarks>
        public void LoadException(ExceptionEventArgs args)
        {
            // The exception is kept so that OnSend can pass it on to the report view.
            exception = args.Exception;
            View.LoadException(args.Exception, args.Message);
        }

        /// <summary>
        /// Called when the user clicks on the button to exit the view.
        /// </summary>
        public void OnClose()
        {
            CloseForm();
        }
    }
}
