using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor EditPaymentTerms
  /// </summary>
  public class EditPaymentTermsController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="EditPaymentTermsController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de EditPaymentTermsController instantie wordt gemaakt.</param>
    public EditPaymentTermsController(IEditPaymentTermsView view) : base( view ) 
    {
      // Payment-term functions do not depend on the country, unlike the document functions used by
      // the e-mail and reminder editors.
      foreach (string function in DocumentReportContext.GetPaymentTermsFunctions())
      {
        // The same string is used as both the display name and the inserted text.
        view.RegisterTemplateFunction(function, function);
      }
    }
    
    /// <summary>
    /// Geeft of stelt de view voor deze EditPaymentTermsController instantie in.
    /// </summary>
    /// <value>De view voor deze EditPaymentTermsController instantie.</value>
    public new IEditPaymentTermsView View 
    {
      // Safe to cast because the constructor only accepts an IEditPaymentTermsView.
      get { return (IEditPaymentTermsView) base.View; }
    }

    /// <summary>
    /// Start het bewerken van een betalingstermijn
    /// </summary>
    /// <param name="paymentTerms">De betalingstermijn</param>
    public virtual void EditPaymentTerms(PaymentTerms paymentTerms)
    {
	    // Binds the given entity directly, so edits in the view go into it.
	    View.SetDataBinding( paymentTerms );
    }
  }
}
