using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor LegalCompanyInformation
  /// </summary>
  public class LegalCompanyInformationController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="LegalCompanyInformationController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de LegalCompanyInformationController instantie wordt gemaakt.</param>
    public LegalCompanyInformationController(ILegalCompanyInformationView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze LegalCompanyInformationController instantie in.
    /// </summary>
    /// <value>De view voor deze LegalCompanyInformationController instantie.</value>
    public new ILegalCompanyInformationView View 
    {
      // Safe to cast because the constructor only accepts an ILegalCompanyInformationView.
      get { return (ILegalCompanyInformationView) base.View; }
    }

    /// <summary>
    /// Start het laden van het bedrijfsprofiel
    /// </summary>
    /// <param name="companyProfile">Het bedrijfsprofiel</param>
    public void LoadCompanyProfile(Core.Entities.CompanyProfile companyProfile)
    {
      // Binds the profile directly, so edits in the view go into the company's legal details.
      View.SetDataBinding(companyProfile);
    }
  }
}
