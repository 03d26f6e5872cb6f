/*
 * Shows an application message as formatted link text, with an optional close panel on the right,
 * and sizes the control to fit the message. CreateController supplies an
 * ApplicationMessageController. The Close button and link clicks are passed to that controller,
 * and for a link click the controller decides whether the link opens and whether it is marked as
 * visited.
 */
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Localization;
using Infragistics.Win.FormattedLinkLabel;
using Common = Alrato.Common;
using LinkClickedEventArgs = Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs;

namespace Alrato.Ff.App.UI.General
{
    /// 
    ///This class is responsible for displaying 'important message' dialog 
    ///in the UI. 
    /// 
    public partial class ApplicationMessageControl : ControlBase, IApplicationMessageView
    {
        /// 
        ///Initialize a new instance of the 'ApplicationMessageControl'class.
        /// 
        public ApplicationMessageControl()
        {
            InitializeComponent();
            btnClose.Text = Dialogs.CloseButton;
        }

        #region Overrides of ControlBase

        protected override ControlControllerBase CreateController()
        {
            return new ApplicationMessageController(this);
        }

        public ApplicationMessageController Controller
        {
            // The cast relies on base.Controller being the ApplicationMessageController returned
            // by CreateController.
            get { return (ApplicationMessageController)base.Controller; }
        }

        #endregion

        #region IApplicationMessageView Members

        public void LoadMessage( Common.CommonService.ApplicationMessage message )
        {
            body.Value = message.Body;
            // The close panel's width is added only when ShowClose is set; with a 400x200 body and
            // the designer's 96-pixel panel, ClientSize becomes 496x200, or 400x200 without the
            // panel.
            ClientSize = new System.Drawing.Size( message.BodySize.Width + ( message.ShowClose ? ClosePanel.Width : 0 ), message.BodySize.Height );
            ClosePanel.Visible = message.ShowClose;
        }

        #endregion

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Controller.OnClose();
        }

        private void body_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            bool openLink;
            bool addToVisitedLinks;
            // The controller returns its decision through out parameters, and copying them back
            // into the event args makes the label act on that decision.
            Controller.OnLinkClicked( e.LinkRef, e.LinkText, out openLink, out addToVisitedLinks );
            e.OpenLink = openLink;
            e.AddToVisitedLinks = addToVisitedLinks;
        }
    }
}
