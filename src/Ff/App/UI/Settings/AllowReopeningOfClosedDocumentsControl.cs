/*
 * Shows one button that toggles the user setting for reopening closed documents, with a Yes/No
 * confirmation before each change. The caption names the action a click will take. It is set from
 * the setting at construction and flipped after each confirmed change.
 */
using System;
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Settings
{
    public partial class AllowReopeningOfClosedDocumentsControl : UserControl
    {
        public AllowReopeningOfClosedDocumentsControl()
        {
            InitializeComponent();

            btnEnable.Text = UserSettings.Default.AllowReopeningOfClosedDocuments ? Dialogs.Disable : Dialogs.Enable;
            lblNote.Text = Strings.ReopenClosedInvoicesNote;

            // An empty FAQ link hides the label instead of formatting an empty address into it.
            if (Links.FaqReopenClosedDocs.Length > 0)
                faqLink.Value = String.Format(Strings.ForFaqClickHere, Link.Get(Links.FaqReopenClosedDocs));
            else
                faqLink.Visible = false;
        }

        private void btnEnable_Click(object sender, EventArgs e)
        {
            // The setting is read on each click, so the branch follows the currently stored value.
            bool enabled = UserSettings.Default.AllowReopeningOfClosedDocuments;
            if (enabled == false)
            {
                DialogResult result = MessageBox.Show(Dialogs.ReopenInvoiceEnable, Strings.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                // Answering No leaves both the setting and the caption unchanged.
                if (result == DialogResult.Yes)
                {
                    UserSettings.Default.AllowReopeningOfClosedDocuments = true;
                    btnEnable.Text = Dialogs.Disable;
                }
            }
            else
            {
                DialogResult result = MessageBox.Show(Dialogs.ReopenInvoiceDisable, Strings.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    UserSettings.Default.AllowReopeningOfClosedDocuments = false;
                    btnEnable.Text = Dialogs.Enable;
                }
            }
        }
    }
}
