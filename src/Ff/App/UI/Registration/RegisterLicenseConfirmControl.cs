/*
 * The last page of the license order, showing the license text read-only, a link to the terms as a
 * PDF and an acceptance checkbox. Confirmed reads or sets that checkbox, and each change of it is
 * passed on as ConfirmedChanged. Clicking the link writes the PDF from the resources to the temp
 * folder and opens it.
 */
using System;
using Alrato.Ff.Localization;
using System.Diagnostics;
using System.IO;
using Alrato.Ff.App.Logic.Registration;

namespace Alrato.Ff.App.UI.Registration {
    public partial class RegisterLicenseConfirmControl : ControlBase, Logic.IView, Logic.IControlView, IRegisterNewLicenseConfirmView {
        private System.Windows.Forms.RichTextBox rtfLicense;
        private Alrato.WinForms.Editors.WinfraCheckEditor chkAcceptConditions;
        private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel openTermsAndConditionsLink;
        private Infragistics.Win.Misc.UltraLabel finishLabel;


        public RegisterLicenseConfirmControl() {
            InitializeComponent();
            // The license is loaded as RTF from the resources after InitializeComponent, replacing
            // the designer's empty text.
            rtfLicense.Rtf = Properties.Resources.RtfLicense;
            // The link label takes formatted markup, so the localized value must carry its own
            // anchor for LinkClicked to fire.
            openTermsAndConditionsLink.Value = Dialogs.OpenTermsAndConditionsLink;
            chkAcceptConditions.Text = Dialogs.AcceptLicenseAgreement;
            finishLabel.Text = Dialogs.FinishLicenseOrderText;

        }

        #region IRegisterNewLicenseConfirmView Members


        public bool Confirmed {
            get { return chkAcceptConditions.Checked; }
            set { chkAcceptConditions.Checked = value; }
        }

        #endregion

        #region Event Handlers

        public event EventHandler ConfirmedChanged;

        private void chkAccept_CheckedChanged(object sender, EventArgs e) {
            if (ConfirmedChanged != null)
                ConfirmedChanged(sender, e);
        }
        #endregion

        #region IRegisterNewLicenseConfirmView Members

        public void SetInvoicePrice(decimal price) {
        }

        #endregion

        private void ultraFormattedLinkLabel1_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e) {
            // A fixed file name means each click writes over the same temp file.
            string filePath = Path.Combine(Path.GetTempPath(), Strings.PdfLicenseConditionsFilename);
            System.IO.File.WriteAllBytes(filePath, Properties.Resources.PdfLicense);
            // Opens the PDF with whatever program the system has for it.
            try {
                Process.Start(filePath);
            } catch {
                // If that fails, Explorer is opened with the "/Select," switch so the written file
                // is at least shown highlighted in its folder.
                Process.Start("Explorer.exe", "/Select," + filePath);
            }
        }
    }
}
