/*
 * Provides the VAT options view for sales document settings. The designer builds three drop-downs
 * bound to EditingObject.VatMode, VatGroup and VatZone, each paired with a check box that starts
 * hidden. CreateController attaches a SalesDocumentVatOptionsController to this view.
 * LoadCompanyProfile limits the group and zone lists to the company's country, and SetDataBinding
 * sets the edited options and shows the check boxes only when those options have a BasedOn value.
 */
using System.Windows.Forms;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;
using Infragistics.Win;
using Alrato.Ff.Core;

namespace Alrato.Ff.App.UI.Settings
{
    public partial class SalesDocumentVatOptionsControl : ControlBase, ISalesDocumentVatOptionsView
    {
        public SalesDocumentVatOptionsControl()
        {
            InitializeComponent();

            EnableBindingManager = true;
            // These assignments replace the label text set by the designer with names built by
            // GetProperTaxName.
            vatModeLabel.Text = GetProperTaxName(Dialogs.VatMode) + ":";
            vatGroupLabel.Text = GetProperTaxName(Dialogs.VatGroup) + ":";
            vatZoneLabel.Text = GetProperTaxName(Dialogs.VatZone) + ":";

        }


        protected override ControlControllerBase CreateController()
        {
            return new SalesDocumentVatOptionsController(this);
        }

        public new SalesDocumentVatOptionsController Controller
        {
            get { return (SalesDocumentVatOptionsController)base.Controller; }
        }

        public void LoadCompanyProfile(CompanyProfile companyProfile)
        {
            // Country is assigned to both drop-downs before either one is reloaded.
            vatGroupDropDown1.Country = companyProfile.Country;
            vatZoneDropDown1.Country = companyProfile.Country;
            vatGroupDropDown1.Reload();
            vatZoneDropDown1.Reload();
        }

        public void SetDataBinding(SalesDocumentOptions salesDocumentOptions)
        {
            this.EditingObject = salesDocumentOptions;
            // For example, if BasedOn is set and VatGroup is null, the group check box becomes
            // visible and SetState receives true. Without BasedOn, all three boxes stay hidden and
            // SetState is not called.
            var useDefaults = salesDocumentOptions.BasedOn != null;

            useDefaultsVatMode.Visible = useDefaults;
            useDefaultVatGroup.Visible = useDefaults;
            useDefaultVatZone.Visible = useDefaults;
            if (useDefaults)
            {
                useDefaultsVatMode.SetState(!salesDocumentOptions.VatMode.HasValue);
                useDefaultVatGroup.SetState(salesDocumentOptions.VatGroup == null);
                useDefaultVatZone.SetState(salesDocumentOptions.VatZone == null);
            }
        }
        #region IView members

        #region Implementation of IControlView

        /// <summary>
        /// These explicit interface members pass straight through to the control's own Enabled,
        /// Visible and UseWaitCursor.
        /// </summary>
        bool IControlView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion Implementation of IControlView

        #region Implementation of IView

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

        #endregion Implementation of IView

        #endregion
    }
}
