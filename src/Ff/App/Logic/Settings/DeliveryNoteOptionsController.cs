using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
    /// <summary>
    /// Controlleraar of de Controle voor DeliveryNoteOptions
    /// </summary>
    public class DeliveryNoteOptionsController : DocumentOptionsBaseController
    {


        /// <summary>
        /// Instantieer een nieuwe exemplaar van <see cref="DeliveryNoteOptionsController"/>.
        /// </summary>
        /// <param name="view">De View waarvoor de DeliveryNoteOptionsController instantie wordt gemaakt.</param>
        public DeliveryNoteOptionsController(IDeliveryNoteOptionsView view)
            : base(view)
        {
        }

        /// <summary>
        /// Stelt de DataBindings in op de Control die is gekoppleerd aan deze instantie
        /// </summary>
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            // Run the base load first so that the Customer value read below reflects the base
            // class's state.
            base.OnLoadCompanyProfile(companyProfile);

            // Load the delivery note layouts before binding, so the bound layout is already
            // present in the list.
            View.LoadLayouts(companyProfile, DocumentLayoutTypes.DeliveryNoteLayouts);
            View.SetDataBinding(this.Customer != null
                ? this.Customer.DeliveryNoteOptions
                : companyProfile.DeliveryNoteOptions);
        }

        /// <summary>
        /// Stelt de DataBindings in wannneer er een andere Klant is gekozen
        /// </summary>
        protected override void OnCustomerSet()
        {
            // Called whenever the customer changes. A null customer binds null rather than the
            // company's delivery note options.
            this.View.SetDataBinding(this.Customer != null ? this.Customer.DeliveryNoteOptions : null);
        }
    }
}
