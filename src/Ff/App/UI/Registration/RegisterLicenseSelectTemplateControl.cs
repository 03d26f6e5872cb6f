/*
 * Serves as the license-template selection view. It hosts an available-license-templates control
 * and exposes that control's controller through IRegisterLicenseAvailableTemplatesView. After
 * InitializeComponent, the intro and VAT captions are replaced with localized text.
 */
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Registration;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.UI.Registration
{
    public partial class RegisterLicenseSelectTemplateControl : ControlBase, IRegisterLicenseAvailableTemplatesView
    {
        #region Constructors

        public RegisterLicenseSelectTemplateControl()
        {
            // This runs first, because it creates introLabel and pricesExcludesVatLabel before
            // their texts are set.
            InitializeComponent();
            introLabel.Text = Dialogs.SelectLicense;
            pricesExcludesVatLabel.Text = Dialogs.PricesExcludingVat;
        }

        #endregion Constructors

        #region Properties

        public AvailableLicenseTemplatesController List
        {
            // Passes through the embedded control's Controller, so the logic works on the template
            // list directly.
            get { return availableLicenseTemplatesControl1.Controller; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The explicit IControlView and IView members forward to the inherited control properties.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool IView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IView.UseWaitCursor
        {
            get { return UseWaitCursor; }
            set { UseWaitCursor = value; }
        }

        #endregion Methods
    }
}
