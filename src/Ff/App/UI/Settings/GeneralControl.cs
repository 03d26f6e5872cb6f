/*
 * A settings user control that stacks expandable groups for units, e-mail templates and settings,
 * local, PDF and cloud backups, attachments, re-opening closed documents, currency, customers and
 * other options. It titles them from localized strings and hands its logic to a GeneralController
 * made by CreateController. The constructor dereferences Controller to subscribe to the
 * attachments control's OnEnabled event. Expanding one of nine listed groups runs
 * CollapseOtherGroups. Each visibility change shows or hides the re-open group and its spacer
 * panel from a user setting.
 */
using System;
using System.ComponentModel;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Localization;

using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Alrato.Ff.App.UI.Settings
{
    /// <summary>
    /// A type-safe Windows Control for working with the GeneralControl Controller.
    /// </summary>
    public partial class GeneralControl : ControlBase, IGeneralView
    {
        #region StandardServices

        /// <summary>
        /// Creates an instance of the Controller object.
        /// </summary>
        protected override ControlControllerBase CreateController()
        {
            return new GeneralController(this);
        }

        /// <summary>
        /// Typed view of the base controller; the cast assumes base.Controller holds the
        /// GeneralController from CreateController, otherwise it throws InvalidCastException.
        /// </summary>
        new public GeneralController Controller
        {
            get { return (GeneralController)base.Controller; }
        }

        #endregion

        #region Control Setup

        /// <summary>
        /// Safe constructor.
        /// </summary>
        public GeneralControl() {
            #region Setup

            // Must run first, since the lines below overwrite captions and labels on the controls
            // it creates.
            InitializeComponent();

            groupUnits.Text = Localization.Dialogs.Units;
            groupEmailTemplates.Text = Localization.Dialogs.EmailTemplates;
            groupEmailSettings.Text = Localization.Dialogs.EmailSettings;
            
            groupBackupSettings.Text = Localization.Dialogs.BackupSettings;
            cloudBackupSettingsGroup.Text = Localization.Dialogs.CloudBackupSettings;
            pdfBackupSettingsGroup.Text = Localization.Dialogs.PdfBackupSettings;
            
            groupReopenInvoice.Text = Localization.Dialogs.ReopenInvoice;
            groupEmailSettings.Text = Localization.Dialogs.EmailSettings;
            groupCurrency.Text = Localization.Dialogs.CurrencyFormatSettings;
            groupAttachments.Text = Localization.Dialogs.Attachments;
            groupCustomers.Text = Localization.Dialogs.Customers;
            groupOther.Text = Localization.Dialogs.OtherSettings;
            usFilenamePattern.Label = Localization.Dialogs.DocumentFileNamePatternLabel;
            usFilenamePattern.Description = Localization.Dialogs.DocumentFileNamePatternDescription;
            usFilenamePattern.Tooltip = Localization.Dialogs.DocumentFileNamePatternTooltip;
            usBackDating.Label = Localization.Dialogs.BackDatingLabel;
            usBackDating.Description = Localization.Dialogs.BackDatingDescription;
            #endregion

            EditAttachmentsSettingsControl control = editAttachmentsSettingsControl1;
            // Walks the controller chain down to the messages view; a null link anywhere along it
            // throws during construction.
            control.OnEnabled += Controller.ShellController.View.DocumentsController.View.InvoiceController.View.Messages.View.OnAttachmentsEnabled;

        }
        /// <summary>
        /// The designer creates this group collapsed, so this opens the e-mail templates section
        /// directly.
        /// </summary>
        public void ActivateEmailTemplatesView() { groupEmailTemplates.Expanded = true; }

        #endregion

        public void DocumentAttachmentsChanged(object sender, EventArgs eventArgs)
        {
            // From a non-UI thread, re-enters itself on the control's thread through Invoke, which
            // blocks until that call finishes; the original event args are replaced by
            // EventArgs.Empty.
            if(InvokeRequired)
            {
                EventHandler eventHandler = DocumentAttachmentsChanged;
                Invoke(eventHandler, sender, EventArgs.Empty);
                return;
            }
            
            editAttachmentsSettingsControl1.DocumentAttachmentsChanged(sender, EventArgs.Empty);
            return;
        }
        /// <summary>
        /// Collapses other groups when one is expanded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void group_ExpandedStateChanging(object sender, CancelEventArgs e)
        {
            // Only these nine groups are passed; the PDF and cloud backup groups have no
            // ExpandedStateChanging subscription in the designer.
            CollapseOtherGroups(sender, e, groupUnits, groupEmailTemplates, groupEmailSettings, groupBackupSettings, groupAttachments, groupReopenInvoice, groupCurrency,
                groupCustomers, groupOther);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs before base.OnVisibleChanged, so VisibleChanged subscribers see the updated
            // group visibility.
            ApplyOpenCloseFunctionality();
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Shows the group for re-opening closed documents only when the admin visibility override is set
        /// </summary>
        private void ApplyOpenCloseFunctionality()
        {
            // panel6 is the 5-pixel spacer paired with this group, toggled with it so no empty gap
            // remains; when shown, the group is reset to collapsed on every visibility change.
            if (Logic.UserSettings.Default.OpenClosedEntriesAdminVisibilityOverride)
            {
                groupReopenInvoice.Visible = true;
                panel6.Visible = true;
                groupReopenInvoice.Expanded = false;

            }
            else
            {
                groupReopenInvoice.Visible = false;
                panel6.Visible = false;
            }
        }

        
    }
}
