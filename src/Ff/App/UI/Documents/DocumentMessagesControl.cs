/*
 * A tabbed control for editing a document's introduction, closing text and internal comments, with
 * extra tabs for calculation, customer notes and attachments. SetDataBinding sets EditingObject
 * and decides whether the Customer tab is shown. It then loads the document's attachments into the
 * attachments control's controller. Finally it switches the Attachments tab between the attachment
 * list and the settings panel, based on the company profile. Every tab is found by the string key
 * set in the designer, such as "Document1" or "Calculation", so those keys must stay in step.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.UI.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Documents
{
    public partial class DocumentMessagesControl : ControlBase, IDocumentMessagesView
    {
        public DocumentMessagesControl()
            : base()
        {
            InitializeComponent();
            base.EnableBindingManager = true;

            // The localized captions replace the designer text; the lookups throw if a key no
            // longer matches the designer.
            tabs.Tabs["Document1"].Text = Dialogs.IntroductionText;
            tabs.Tabs["Document2"].Text = Dialogs.ClosingText;
            tabs.Tabs["Document3"].Text = Dialogs.InternalComments;
            tabs.Tabs["Calculation"].Text = Dialogs.TabCalculation;
            tabs.Tabs["Customer"].Text = Dialogs.TabCustomerNotes;
            tabs.Tabs["Attachments"].Text = Dialogs.Attachments;


            // captions, labels
            lblAttachmentsIntro.Text = Dialogs.AttachmentsIntroText;
            lnkAttachmentsFAQ.Text = Dialogs.AttachmentsFaqLinkText;

            // With no company profile, the Attachments tab shows the settings panel instead of the
            // attachment list.
            if (Controller.Context.CompanyProfile != null)
                ShowAttachmentsOrSettings(Controller.Context.CompanyProfile.AttachmentsEnabled);
            else ShowAttachmentsOrSettings(false);
        }
        #region IDocumentMessagesView

        protected override ControlControllerBase CreateController()
        {
            return new DocumentMessagesController(this);
        }

        #region Controller
        public new DocumentMessagesController Controller
        {
            get { return (DocumentMessagesController)base.Controller; }
        }
        #endregion

        public bool ReadOnly
        {
            get 
            { 
                // Only Message1 is read. The setter changes the attachments control, Message2 and
                // Message1, and leaves Message3 and tbNotes as they are.
                return Message1.ReadOnly;
            }
            set
            {
                documentAttachmentsControl1.ReadOnly = value;
                Message2.ReadOnly = value;
                Message1.ReadOnly = value;
            }
        }

        public void SetDataBinding(Document document)
        {
            if (document != null)
            {
                // A document with no customer gets an empty expression for the notes editor
                // instead of the Customer.Notes path. A null document leaves the existing
                // expression in place.
                this.bm.SetBindingExpression(tbNotes,
                   (document.Customer != null) ? "EditingObject.Customer.Notes" : "");
            }

            EditingObject = document;
            // A null document still clears EditingObject, but it skips the tab and attachment
            // updates.
            if (document == null) return;

            if (document.Customer == null)
            {
                // Selection moves to Introduction before the Customer tab is hidden, so a hidden
                // tab is not left active.
                if (tabs.Tabs["Customer"].Active)
                    tabs.SelectedTab = tabs.Tabs["Document1"];

                tabs.Tabs["Customer"].Visible = false;
            }
            else
            {
                tabs.Tabs["Customer"].Visible = true;

                // The Customer tab is brought forward only when the customer has notes. This is
                // skipped while attachments are being changed, so rebinding during that work keeps
                // the current tab.
                if (!string.IsNullOrEmpty(document.Customer.Notes) && !DocumentAttachmentsController.IsChangingAttachments)
                    tabs.SelectedTab = tabs.Tabs["Customer"];
            }

            DocumentAttachmentsController.LoadAttachments(document.Attachments);
            // The list is shown only when a profile exists and has AttachmentsEnabled set;
            // otherwise the settings panel is shown.
            ShowAttachmentsOrSettings(Controller.Context.CompanyProfile != null && Controller.Context.CompanyProfile.AttachmentsEnabled);
        }

        public void RegisterTemplateFunction(string functionName, string caption)
        {
            this.Message1.AddFunction(functionName, caption);
            this.Message2.AddFunction(functionName, caption);
            this.Message3.AddFunction(functionName, caption);
        }

        /// <summary>
        /// Wired to the settings control's OnEnabled event. It switches to the list without
        /// checking the company profile again.
        /// </summary>
        public void OnAttachmentsEnabled(object sender, EventArgs e)
        {
            ShowAttachmentsOrSettings(true);
        }

        #region Calculation
        public SalesItemCalculationController SalesItemsCalculation
        {
            get { return this.salesItemCalculationControl1.Controller; }
        }
        #endregion

        public DocumentCostSummaryController DocumentCostSummaryController
        {
            get { return this.documentCostSummaryControl1.Controller; }
        }
        public DocumentAttachmentsController DocumentAttachmentsController
        {
            get { return this.documentAttachmentsControl1.Controller; }
        }

        public bool ShowCalculation
        {
            get { return tabs.Tabs["Calculation"].Visible;}
            set { tabs.Tabs["Calculation"].Visible = value; }
        }

        public bool ShowAttachments
        {
            get { return tabs.Tabs["Attachments"].Visible; }
            set
            {
                // The current selection is saved and restored, so toggling the Attachments tab's
                // visibility does not change which tab is selected.
                var selectedTab = tabs.SelectedTab;
                tabs.Tabs["Attachments"].Visible = value;
                tabs.SelectedTab = selectedTab;
            }
        }
        #endregion
        #region EventHooks

        private void DocumentMessagesControl_Resize(object sender, EventArgs e)
        {
            // Sizes come from the active page's client rectangle. The calculation controls split
            // it 60/40: at width 745, the item calculation gets 447 and the cost summary starts at
            // x 447 with width 298.
            if (tabs.ActiveTab == null) return;
            var r = tabs.ActiveTab.TabPage.ClientRectangle;
            Message1.SetBounds(0, 0, r.Width, r.Height);
            Message2.SetBounds(0, 0, r.Width, r.Height);
            Message3.SetBounds(0, 0, r.Width, r.Height);
            salesItemCalculationControl1.SetBounds(0, 0, (int)(r.Width * 0.6), r.Height);
            documentCostSummaryControl1.SetBounds((int)(r.Width * 0.6), 0, (int)(r.Width * 0.4), r.Height);
        }

        #endregion


        private void tabs_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Feature tracking is sent only for the Calculation and Attachments tabs.
            if (e.Tab.Key == "Calculation")
            {
                TrackerbirdHelper.FeatureTrack("Shell", "Calc");
            }
            if (e.Tab.Key == "Attachments")
            {
                TrackerbirdHelper.FeatureTrack("Shell", "Attachments");
            }
        }

        private void lnkAttachmentsFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Link.Get(Links.FaqOnlineAttachments));
        }

        private void ShowAttachmentsOrSettings(bool showAttachments)
        {
            // The chained assignment shows the settings panel when attachments are off and the
            // intro label when they are on. The FAQ link appears only with the settings panel, and
            // only if the link key is non-empty.
            lblAttachmentsIntro.Visible = !(editAttachmentsSettingsControl1.Visible = !showAttachments);
            lnkAttachmentsFAQ.Visible = !showAttachments && !string.IsNullOrEmpty(Links.FaqOnlineAttachments);
            documentAttachmentsControl1.Visible = showAttachments;
        }
    }
}
