/*
 * Shows an exception's message above its full text and sends Send and Close clicks to an
 * UnhandledExceptionController, which is built with the bootstrapper given to the constructor.
 * Layout is set in code. The control's width caps the label's width, a label resize moves the
 * buttons and the details box below it, and CalcHeight sets the overall height, adding 200 pixels
 * while More has the details expanded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.General
{
    /// 
    ///Represents a exception handler form which is used
    ///to display exception and report it to server.
    /// 
    public partial class UnhandledExceptionControl : ControlBase, IUnhandledExceptionView
    {
        public UnhandledExceptionControl(IBootStrapper bootStrapper)
        {
            this.bootStrapper = bootStrapper;
            InitializeComponent();
            // Called directly with null arguments, which the handler never reads, so the label's
            // width cap is set before any text is loaded.
            ErrorForm_Resize(null, null);
            btnClose.Text = Dialogs.CloseButton;
            btnSend.Text = Dialogs.SendButton;
            btnMore.Text = Dialogs.MoreButton;
        }

        private bool moreVisible;
        /// <summary>
        /// Kept only to be passed to the controller in CreateController.
        /// </summary>
        private readonly IBootStrapper bootStrapper;

        protected override ControlControllerBase CreateController()
        {
            return new UnhandledExceptionController(this, bootStrapper);
        }

        public UnhandledExceptionController Controller
        {
            get { return (UnhandledExceptionController) base.Controller; }
        }

        public void LoadException(Exception exception, string message)
        {
            // An explicit message wins; a null or empty one falls back to exception.Message, so
            // exception itself must not be null.
            lblMessage.Text = string.IsNullOrEmpty(message) ? exception.Message : message;
            tbDetails.Text = exception.ToString();
        }

        private void ErrorForm_Resize(object sender, EventArgs e)
        {
            // A zero MaximumSize height leaves the height unlimited, so the label wraps within the
            // width minus 24 pixels, which is 423 pixels at the designer width of 447.
            lblMessage.MaximumSize = new Size(ClientSize.Width - 24, 0);
        }

        private void lblMessage_Resize(object sender, System.EventArgs e)
        {
            // The buttons sit 15 pixels below the label's bottom; a label at top 15 with height 13
            // puts them at 43.
            btnSend.Top = 
                btnClose.Top =
                    btnMore.Top =
                        lblMessage.Top + lblMessage.Height + 15;

            // The details box starts 24 pixels below the buttons, at 43 + 23 + 24 = 90 in the
            // example above.
            tbDetails.Top = btnClose.Top + btnClose.Height + 24;
            CalcHeight();
        }

        private void CalcHeight()
        {
            // Collapsed, the height ends 12 pixels under the buttons (43 + 23 + 12 = 78);
            // expanded, 200 pixels are added, giving 278.
            ClientSize = new Size(ClientSize.Width, btnClose.Top + btnClose.Height + 12 + (moreVisible ? 200 : 0));
            // The details box fills down to a 12-pixel bottom margin, which is 278 - 90 - 12 = 176
            // pixels when expanded.
            tbDetails.Height = ClientSize.Height - tbDetails.Top - 12;
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            moreVisible = !moreVisible;
            btnMore.Text = moreVisible ? Strings.ErrorMessageShowLess : Strings.ErrorMessageShowMore;
            CalcHeight();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Controller.OnSend();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Controller.OnClose();
        }
    }
}
