/*
 * Collects country, company name, postal code and license key for offline license registration.
 * Each value is a read/write property of IRegisterOfflineLicenseView, backed directly by an
 * editor. The constructor fills the country drop-down and selects its first entry. It then
 * replaces the design-time captions with localized text and adds a colon after each field label.
 */
using System.Windows.Forms;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Registration
{
    using Core.Services;
    using Logic.Registration;

    public partial class RegisterOfflineLicenseControl : ControlBase, IRegisterOfflineLicenseView
    {
        #region Constructors

        public RegisterOfflineLicenseControl()
        {
            InitializeComponent();
            // Reload fills the drop-down first, so that SelectedIndex 0 refers to the first loaded
            // entry.
            ddCountry.Reload();
            ddCountry.SelectedIndex = 0;
            introLabel.Text = Dialogs.OfflineLicenseKeyIntro;
            countryLabel.Text = Localization.Dialogs.Country + ":";
            companyNameLabel.Text = Dialogs.CompanyName + ":";
            zipCodeLabel.Text = Dialogs.Zip + ":";
            licenseKeyLabel.Text = Dialogs.LicenseKey + ":";
        }

        #endregion Constructors

        #region Properties

        public Country Country
        {
            get { return ddCountry.Value; }
            // Writes straight to ddCountry.Value, so assigning Country changes the visible
            // selection.
            set { ddCountry.Value = value; }
        }

        public string CompanyName
        {
            get { return tbCompanyName.Text; }
            set { tbCompanyName.Text = value; }
        }

        public string PostalCode
        {
            get { return tbPostalCode.Text; }
            set { tbPostalCode.Text = value; }
        }

        public string LicenseKey
        {
            // Backed by tbLicenseKey, whose input mask is AAAA-AAAA-AAAA-AAAA, four groups of four
            // characters.
            get { return tbLicenseKey.Text; }
            set { tbLicenseKey.Text = value; }
        }

        public string OrganisationNumber
        {
            get { return null; }
            set
            {}
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The explicit interface members map the view's Enabled, Visible and UseWaitCursor onto
        /// the control's own properties.
        /// </summary>
        bool Logic.IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool Logic.IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool Logic.IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
        }

        #endregion Methods
    }
}
