using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor InvoiceOptions
  /// </summary>
  public class InvoiceOptionsController : DocumentOptionsBaseController 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="InvoiceOptionsController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de InvoiceOptionsController instantie wordt gemaakt.</param>
    public InvoiceOptionsController(IInvoiceOptionsView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze InvoiceOptionsController instantie in.
    /// </summary>
    /// <value>De view voor deze InvoiceOptionsController instantie.</value>
    public new IInvoiceOptionsView View 
    {
      // Safe to cast because the constructor only accepts an IInvoiceOptionsView.
      get { return (IInvoiceOptionsView) base.View; }
    }

    /// <summary>
    /// Stelt de DataBindings in op de Control die is gekoppleerd aan deze instantie
    /// </summary>
    protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
    {
      // Run the base load first so that the Customer value read below reflects the base class's
      // state.
      base.OnLoadCompanyProfile(companyProfile);
      // Payment terms and layouts must be loaded before binding, so the bound selections can be
      // matched.
      View.LoadPaymentTerms(companyProfile.PaymentTerms);
      View.LoadLayouts(companyProfile, DocumentLayoutTypes.InvoiceLayouts);
      View.SetDataBinding(this.Customer != null
        ? this.Customer.InvoiceOptions
        : companyProfile.InvoiceOptions);
    }

    /// <summary>
    /// Stelt de DataBindings in wannneer er een andere Klant is gekozen
    /// </summary>
    protected override void OnCustomerSet()
    {
      // A null customer binds null here, not the company invoice options.
      this.View.SetDataBinding(this.Customer != null ? this.Customer.InvoiceOptions : null);
    }

    /// <summary>
    /// Start de wizard <see cref="ChangePaymentTerms"/>
    /// </summary>
    public void ChangePaymentTerms()
    {
      // Open the settings first, because the settings controller and its views are read from the
      // shell's view.
      this.ShellController.ShowSettings();
      SettingsController settings = ShellController.View.SettingsController;
      IDocumentOptionsView view = settings.View.DocumentOptions.View;
      // Activate the document options page before switching to its payment terms section.
      settings.View.Activate(view);
      view.ActivatePaymentTerms();
    }
  }
}
