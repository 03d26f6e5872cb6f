using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
    /// <summary>
    /// Controlleraar of de Controle voor GeneralOptions
    /// </summary>
    public class GeneralOptionsController : ControlControllerBase
    {
        /// <summary>
        /// Null until a customer is chosen. While null, the screen shows and edits the company-wide
        /// document options.
        /// </summary>
        private Customer _customer;
        /// <summary>
        /// Stays null until OnLoadCompanyProfile runs. SetLanguage and SetPreferredSendMethod do
        /// nothing before then.
        /// </summary>
        private CompanyProfile _companyProfile;
        /// <summary>
        /// Instantieer een nieuwe exemplaar van <see cref="GeneralOptionsController"/>.
        /// </summary>
        /// <param name="view">De View waarvoor de GeneralOptionsController instantie wordt gemaakt.</param>
        public GeneralOptionsController(IGeneralOptionsView view)
            : base(view)
        {
        }
        /// <summary>
        /// Geeft of stelt de view voor deze GeneralOptionsController instantie in.
        /// </summary>
        /// <value>De view voor deze GeneralOptionsController instantie.</value>
        public new IGeneralOptionsView View
        {
            // The base class stores the view as the general type. This cast is valid because the
            // constructor only accepts an IGeneralOptionsView.
            get { return (IGeneralOptionsView) base.View; }
        }
        /// <summary>
        /// Wordt aangeroepen wanneer Bedrijfsprofiel is geladen, doet alles wat extra gedaan moet worden na het laden van bedrijfsprofiel in deze instantie
        /// </summary>
        /// <param name="companyProfile">Het bedrijfsprofiel</param>
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            // Store the profile before calling SetLanguage, because SetLanguage skips all work
            // while this field is null.
            _companyProfile = companyProfile;
            // Load the country-dependent lists before binding, so the bound values can be matched
            // against the items in those lists.
            View.LoadCountryRelatedLists(companyProfile.Country);
            // Customer options take priority over the company defaults when a customer is already
            // set at load time.
            View.SetDataBinding(this.Customer != null ? this.Customer.DocumentOptions : companyProfile.DocumentOptions);
            SetLanguage();
            base.OnLoadCompanyProfile(companyProfile);
        }
        private void SetLanguage()
        {
            if (_companyProfile != null)
            {
                // A customer with no language of its own inherits the company language. The same
                // fallback applies to the send method below.
                if (_customer != null && _customer.DocumentOptions.Language != null)
                {
                    View.Language = _customer.DocumentOptions.Language;
                }
                else
                {
                    View.Language = _companyProfile.DocumentOptions.Language;
                }
            }
        }

        /// <summary>
        /// Fills the view's send method from the customer, falling back to the company default. It
        /// does nothing until a company profile has been loaded.
        /// </summary>
        private void SetPreferredSendMethod()
        {
            if (_companyProfile != null)
            {
                if (_customer != null && _customer.DocumentOptions.PreferredSendMethod != null)
                {
                    View.PreferredSendMethod = _customer.DocumentOptions.PreferredSendMethod;
                }
                else
                {
                    View.PreferredSendMethod = _companyProfile.DocumentOptions.PreferredSendMethod;
                }
            }
        }

        /// <summary>
        /// Stel de Klant in
        /// </summary>
        public Customer Customer
        {
            get { return _customer; }
            set
            {
                _customer = value;
                // This flag is raised only while language and send method are pushed to the view,
                // then cleared, so the view can tell these programmatic changes apart from user
                // edits.
                View.IsChangingCustomer = true;
                SetLanguage();
                SetPreferredSendMethod();
                View.IsChangingCustomer = false;
                // Rebinds to the new customer's options. A null customer binds null here, not the
                // company defaults as OnLoadCompanyProfile does.
                this.View.SetDataBinding( value != null ? value.DocumentOptions : null );
            }
        }
    }
}
