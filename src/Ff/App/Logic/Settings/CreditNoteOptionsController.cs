using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	/// <summary>
	/// Controlleraar of de Controle voor CreditNoteOptions
	/// </summary>
	public class CreditNoteOptionsController : DocumentOptionsBaseController
	{

		/// <summary>
		/// Instantieer een nieuwe exemplaar van <see cref="CreditNoteOptionsController"/>.
		/// </summary>
		/// <param name="view">De View waarvoor de CreditNoteOptionsController instantie wordt gemaakt.</param>
		public CreditNoteOptionsController(ICreditNoteOptionsView view)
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

			// Load the credit note layouts before binding, so a layout chosen in the options can
			// be found in the list.
			View.LoadLayouts(companyProfile, DocumentLayoutTypes.CreditNoteLayouts);
			View.SetDataBinding(this.Customer != null
				? this.Customer.CreditNoteOptions
				: companyProfile.CreditNoteOptions);
		}

		/// <summary>
		/// Stelt de DataBindings in wannneer er een andere Klant is gekozen
		/// </summary>
		protected override void OnCustomerSet()
		{
			// With no customer the view is bound to null, unlike at load time, where the company
			// options are used.
			this.View.SetDataBinding(this.Customer != null ? this.Customer.CreditNoteOptions : null);
		}
	}
}
