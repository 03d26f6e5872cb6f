/*
 * Shows an ApplicationMessage in a view and governs how its form may close. LoadMessage stores the
 * message and sets the form's ControlBox from ShowClose. Once the form is first visible, a
 * FormClosing handler blocks user closing of a message without ShowClose until OnClose lifts the
 * block. A link to "Close" closes the form, and other links go to LinkClicked subscribers, whose
 * answers decide the out values.
 */
using System;
using Alrato.Common.CommonService;

namespace Alrato.Ff.App.Logic.Shared
{
    public class ApplicationMessageController : ControlControllerBase
    {
        ApplicationMessage message;

        [System.Diagnostics.DebuggerStepThrough()]
        public ApplicationMessageController(IApplicationMessageView view) : base(view)
        {
        }

        public IApplicationMessageView View
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return (IApplicationMessageView)base.View;
            }
        }
        public ApplicationMessage Message
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return message; }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public void LoadMessage(ApplicationMessage value)
        {
            // Must run before the form can close, because the closing check reads
            // message.ShowClose.
            message = value;
            View.LoadMessage(value);
            FormController.View.ControlBox = value.ShowClose;
        }

        public event EventHandler<LinkClickedEventArgs> LinkClicked;
        public event EventHandler Close;

        [System.Diagnostics.DebuggerStepThrough()]
        public override void OnFirstTimeVisible()
        {
            base.OnFirstTimeVisible();
            FormController.View.FormClosing += new System.Windows.Forms.FormClosingEventHandler(View_OnFormClosing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        void View_OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancels only when all three conditions hold: OnClose has not run yet, the user
            // started the close, and the message has ShowClose false.
            if (!allowClose && e.CloseReason == System.Windows.Forms.CloseReason.UserClosing &&
                !message.ShowClose)
            {
                e.Cancel = true;
            }
        }
        
        bool allowClose;

        [System.Diagnostics.DebuggerStepThrough()]
        public void OnClose()
        {
            if (Close != null)
            {
                Close(this, EventArgs.Empty);
            }
            // Set after the Close handlers run but before CloseForm, so this close passes the
            // FormClosing check whatever reason it reports.
            allowClose = true;
            CloseForm();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public void OnLinkClicked(string linkRef, string linkText, out bool openLink, out bool addToVisitedLinks)
        {
            if (linkRef == "Close")
            {
                addToVisitedLinks = false;
                openLink = false;
                OnClose();
                return;
            }

            // The args are built from linkRef, linkText, whether linkRef starts with "http", and
            // false. With no subscriber, openLink and addToVisitedLinks are whatever those args
            // report.
            var eventResult = new LinkClickedEventArgs(linkRef, linkText, linkRef.StartsWith("http"), false);
            if (LinkClicked != null)
            {
                LinkClicked(this, eventResult);
            }
            openLink = eventResult.OpenLink;
            addToVisitedLinks = eventResult.AddToVisitedLinks;
        }
    }
}
