using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor EditEmailTemplate
  /// </summary>
  public class EditEmailTemplateController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="EditEmailTemplateController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de EditEmailTemplateController instantie wordt gemaakt.</param>
    public EditEmailTemplateController(IEditEmailTemplateView view) : base( view ) 
    {
      // get document functions
      string document;
      // Functions are fetched for the profile's country. With no profile loaded yet, null is
      // passed as the country.
      foreach (string function in DocumentReportContext.GetDocumentFunctions(
        (Context.CompanyProfile != null) ? Context.CompanyProfile.Country : null))
      {
        document = function;
        // Each function is registered with the same value as both its name and its insert text.
        view.RegisterTemplateFunction(document, document);
      }
    }
    
    /// <summary>
    /// Geeft of stelt de view voor deze EditEmailTemplateController instantie in.
    /// </summary>
    /// <value>De view voor deze EditEmailTemplateController instantie.</value>
    public new IEditEmailTemplateView View 
    {
      // Safe to cast because the constructor only accepts an IEditEmailTemplateView.
      get { return (IEditEmailTemplateView) base.View; }
    }

    /// <summary>
    /// Start het bewerken van een email sjabloon
    /// </summary>
    /// <param name="EmailTemplate">Het email sjabloon</param>
    public virtual void EditEmailTemplate( Core.Entities.EmailTemplate EmailTemplate )
    {
      // Binds the given template directly, so edits in the view go into that entity.
      View.SetDataBinding( EmailTemplate );
    }
  }
}
