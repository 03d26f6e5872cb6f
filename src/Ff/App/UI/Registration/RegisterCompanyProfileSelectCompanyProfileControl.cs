/*
 * A registration wizard page shown when a company is already registered under the entered e-mail
 * address, letting the user pick one of the listed company profiles or tick a box to register a
 * new company. A presenter reads the choice through List, which hands out the embedded profiles
 * control's controller, and through AddNewCompanyProfile, which reads or sets the checkbox;
 * ticking or unticking it raises AddNewCompanyProfileChanged.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Localization;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.App.Logic.Registration;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.UI.Registration
{
    public partial class RegisterCompanyProfileSelectCompanyProfile : ControlBase, Logic.IView, Logic.IControlView, IRegisterCompanyProfileSelectCompanyProfileView
    {
        public RegisterCompanyProfileSelectCompanyProfile()
        {
            InitializeComponent();

            // Localized strings replace the texts set in InitializeComponent, so this must run
            // after it.
            label.Text = Dialogs.CompanyExistsOnEmail;
            chkCreateNewFsAccount.Text = Dialogs.RegisterNewCompany;
        }

        #region IRegisterCompanyProfileSelectCompanyProfileView Members

        public AvailableCompanyProfilesController List
        {
            get
            {
                // Not a copy: callers get the nested control's own controller.
                return companyProfilesControl.Controller;
            }
        }

        public bool AddNewCompanyProfile
        {
            get
            {
                return chkCreateNewFsAccount.Checked;
            }
            set
            {
                chkCreateNewFsAccount.Checked = value;
            }
        }

        #endregion

        #region Event Handlers

        public event EventHandler AddNewCompanyProfileChanged;

        /// <summary>
        /// Forwards the checkbox's sender and args unchanged; with no subscribers nothing happens.
        /// </summary>
        private void chkCreateNewFsAccount_CheckedChanged(object sender, EventArgs e)
        {
            if (AddNewCompanyProfileChanged != null)
                AddNewCompanyProfileChanged(sender, e);
        }
        #endregion
    }
}
