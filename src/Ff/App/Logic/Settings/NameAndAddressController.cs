/*
 * Keeps a name-and-address form in a two-state edit toggle. LoadCompanyProfile copies a profile's
 * name, address parts and country name into the view and remembers that profile. The first
 * OnChange call enters editing; the next sends the entered values through OnlineService, may show
 * a verification notice, and leaves editing. OnCancel leaves editing without sending anything.
 * After each switch the view gets the mode and is refilled from the remembered profile, so
 * LoadCompanyProfile must run before either handler.
 */
using System;

using Alrato.Ff.Core.Entities;

using DataObjects.NET;


namespace Alrato.Ff.App.Logic.Settings
{
    public class NameAndAddressController : ControlControllerBase
    {
        public NameAndAddressController(INameAndAddressView view)
            : base(view)
        {
        }

        #region View

        public INameAndAddressView View
        {
            get { return (INameAndAddressView)base.View; }
        }

        #endregion

        /// <summary>
        /// False means read-only; OnChange flips it to true, and back to false after submitting.
        /// </summary>
        private bool isEditing;

        public void LoadCompanyProfile(CompanyProfile companyProfile)
        {
            current = companyProfile;
            View.Company = current.Name;
            View.Address1 = current.Address.Address1;
            View.Address2 = current.Address.Address2;
            View.PostalCode = current.Address.PostalCode;
            View.City = current.Address.City;
            View.Country = current.Country.Name;
        }

        public void OnChange()
        {
            if (isEditing)
            {
                // Trimmed comparison, so " Acme" versus "Acme" counts as no rename and the layout
                // pass is skipped.
                if (current.Name.Trim() != View.Company.Trim())
                {
                    // the logo text has to change if only it is based on the company name
                    foreach (DocumentLayout layout in Context.CompanyProfile.DocumentLayouts)
                    {
                        // Only the first layout with the default settings name is examined, and
                        // its logo text is replaced only when it is non-empty and matches the old
                        // name after trimming.
                        if (layout.Name == Localization.Strings.DefaultLayoutSettingsName)
                        {
                            if (string.IsNullOrEmpty(layout.LogoText) || current.Name.Trim() != layout.LogoText.Trim())
                                break;
                            layout.LogoText = View.Company;
                            ShellController.View.SettingsController.View.RefreshLogoTextOnCompanyNameChange();
                            break;
                        }
                    }
                }
                bool needsVerification;
                // Runs whether or not the name changed; the service's needsVerification decides
                // whether the user is told.
                OnlineService.RequestCompanyAddressChange(current, View.Company, View.Address1, View.Address2,
                                                          View.PostalCode, View.City, out needsVerification);
                if (needsVerification)
                    System.Windows.Forms.MessageBox.Show(View,
                                                         Localization.Strings.
                                                             NameAndAddressChangeNeedsVerification,
                                                         FormController.View.Text, System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Asterisk);
                isEditing = false;
            }
            else
                isEditing = true;
            UpdateEditingState();
        }

        private void UpdateEditingState()
        {
            View.SetEditing(isEditing);
            // Refills the view from the stored profile, replacing whatever the user typed.
            LoadCompanyProfile(current);
        }

        public void OnCancel()
        {
            isEditing = false;
            UpdateEditingState();
        }

        private CompanyProfile current;
    }
}
