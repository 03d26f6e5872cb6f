/*
 * Lets the user either create a new database or open an existing one, by expanding one of two
 * collapsible groups that each hold a path box and a browse button. Browse and OK clicks go to a
 * SelectDatabaseController, which reads the paths and the chosen mode back through the
 * ISelectDatabaseView properties. OK stays disabled until a group has been expanded. On first
 * display the control makes OK the host form's accept button and brings that form to the front.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI
{
    public partial class SelectDatabaseControl : ControlBase, ISelectDatabaseView
    {
        /// <summary>
        /// Set on the first visible showing inside a form, so the setup in OnVisibleChanged runs
        /// only once per control instance.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SelectDatabaseControl()
        {
            InitializeComponent();

            // Replaces the designer's default texts with the localized Dialogs strings.
            introLabel.Text = Dialogs.ChooseDatabaseInformation;
            groupCreateNewDb.Text = Dialogs.ChooseDatabaseNewDatabase;
            groupUseExistingDb.Text = Dialogs.ChooseDatabaseExistingDatabase;
            newDatabaseLocationLabel.Text = Dialogs.ChooseDatabaseNewLabel;
            btnBrowseCreate.Text = Dialogs.BrowseButton;
            existingLocationLabel.Text = Dialogs.ChooseDatabaseExistingLabel;
            btnBrowseOpen.Text = Dialogs.BrowseButton;
            // With no help link configured, the link label is hidden; otherwise it keeps its
            // layout and gets the localized text.
            if (string.IsNullOrEmpty(Links.SelectDatabaseHelp))
            {
                lnkSelectDatabaseFAQ.Visible = false;
            }
            else
            {
                lnkSelectDatabaseFAQ.Text = Dialogs.SelectDatabaseLinkText;
            }
            btnOk.Text = Dialogs.OkButton;
        }

        protected override ControlControllerBase CreateController()
        {return new SelectDatabaseController(this);}
        
        /// <summary>
        /// Casts the base controller to the type that CreateController returns.
        /// </summary>
        public new SelectDatabaseController Controller
        {get { return (SelectDatabaseController)base.Controller;}}

        /// <summary>
        /// Explicit interface members forward to the control's own properties, so the controller
        /// can drive them through the view interfaces.
        /// </summary>
        bool IControlView.Enabled { get { return Enabled; } set { Enabled = value; } }
        bool IView.Visible { get { return Visible; } set { Visible = value; } }
        bool IView.UseWaitCursor { get { return UseWaitCursor; } set { UseWaitCursor = value; } }
        
        #region UI event handlers

        private void group_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both groups share this handler and are passed together with the cancelable event
            // args to the base helper.
            CollapseOtherGroups(sender, e, true, groupCreateNewDb, groupUseExistingDb);
        }

        private void btnBrowseOpen_Click(object sender, EventArgs e)
        {
            Controller.OnBrowseOpen();
        }

        private void btnBrowseCreate_Click(object sender, EventArgs e)
        {
            Controller.OnBrowseCreate();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Controller.OnOk();
        }

        #endregion

        #region ISelectDatabaseView implementation

        public string LocatePath { get { return tbLocatePath.Text; } set { tbLocatePath.Text = value; } }
        public string CreatePath { get { return tbCreatePath.Text; } set { tbCreatePath.Text = value; } }
        /// <summary>
        /// True only while the existing-database group is expanded; with both groups collapsed it
        /// reads false.
        /// </summary>
        public bool IsLocatingDatabase { get { return groupUseExistingDb.Expanded; } }

        #endregion

        #region Overrides
        /// <summary>
        /// Stuff we need that can't be in the controller.  Happens on the first showing.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // ParentForm is null until the control sits in a form, so setup waits for a visible
            // showing with a parent; the flag stops it repeating when the control is hidden and
            // shown again.
            if(!_isInitialized && Visible && ParentForm != null)
            {
                _isInitialized = true;
                // Pressing Enter on the host form then triggers the OK button.
                ParentForm.AcceptButton = btnOk;

                // Both groups start collapsed, so OK stays disabled until the user picks one.
                groupUseExistingDb.Expanded = false;
                groupCreateNewDb.Expanded = false;
                // Make sure this form shows up on top of other stuff.
                ParentForm.TopMost = true;
                ParentForm.Focus();
                ParentForm.BringToFront();
            }
            base.OnVisibleChanged(e);
        }
        #endregion

        private void groupCreateNewDb_ExpandedStateChanged(object sender, EventArgs e)
        {
            // Shared by both groups; expanding enables OK, and collapsing never disables it again.
            if(((UltraExpandableGroupBox)sender).Expanded)
            {
                btnOk.Enabled = true;
            }
        }

        private void lnkSelectDatabaseFAQ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the configured help link through the shell's default handler.
            Process.Start(Link.Get(Links.SelectDatabaseHelp));
        }
    }
}
