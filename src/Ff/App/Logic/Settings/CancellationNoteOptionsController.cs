/*
 * Binds the cancellation-note options view to the selected customer's options or, without a
 * customer, to the company profile's. This happens after the base class loads the email templates
 * and this class loads the cancellation-note layouts.
 */
using Alrato.Ff.Core.Entities;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic.Settings
{
    /// <summary>
    /// Provides the default implementation for managing the properties of 
    /// cancellation-notes.
    /// </summary>
    public class CancellationNoteOptionsController : DocumentOptionsBaseController
    {
        /// <summary>
        /// Constructor to create a new instance.
        /// </summary>
        /// <param name="view">Reference to the this controller's view.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellationNoteOptionsController(ICancellationNoteOptionsView view)
            : base (view)
		{
		}

        public new ICancellationNoteOptionsView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ICancellationNoteOptionsView)base.View; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            // The base call loads email templates first, so they are present before layouts and
            // binding.
            base.OnLoadCompanyProfile(companyProfile);

            this.View.LoadLayouts(companyProfile, DocumentLayoutTypes.CancellationNoteLayouts);
            View.SetDataBinding(this.Customer != null ? this.Customer.CancellationNoteOptions : companyProfile.CancellationNoteOptions);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCustomerSet()
        {
            // Clearing the customer binds null rather than falling back to the company's options;
            // those are bound only on profile load.
            this.View.SetDataBinding(this.Customer != null ? this.Customer.CancellationNoteOptions : null);
        }
    }
}
