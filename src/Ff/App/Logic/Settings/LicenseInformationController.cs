using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor LicenseInformation
  /// </summary>
  public class LicenseInformationController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="LicenseInformationController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de LicenseInformationController instantie wordt gemaakt.</param>
    public LicenseInformationController(ILicenseInformationView view) : base( view ) {}
    
    /// <summary>
    /// Geeft of stelt de view voor deze LicenseInformationController instantie in.
    /// </summary>
    /// <value>De view voor deze LicenseInformationController instantie.</value>
    public new ILicenseInformationView View 
    {
      // Safe to cast because the constructor only accepts an ILicenseInformationView.
      get { return (ILicenseInformationView) base.View; }
    }

    /// <summary>
    /// Haal de Licentie informatie op
    /// </summary>
    public void GetLicenseInformation()
    {
      // With no current license, the key and expiry shown in the view are left unchanged.
      if (Context.CompanyProfile.CurrentLicense == null) return;
      View.LicenseKey = Context.CompanyProfile.CurrentLicense.Key;
      // The expiry date is shown in the short date format of the current culture.
      View.LicenseExpires = Context.CompanyProfile.LicenseExpires.ToShortDateString();
    }
    
    /// <summary>
    /// Toon de Licentie Wizard <see cref="ShowRenewLicenseWizard"/>
    /// </summary>
    public void ShowRenewLicenseWizard()
    {
      // The wizard is opened with false, the same flag every time it is started from this screen.
      this.ShellController.ShowNewLicenseWizard(false);
    }

    /// <summary>
    /// Wordt aangeroepen wanneer Bedrijfsprofiel is geladen, doet alles wat extra gedaan moet worden na het laden van bedrijfsprofiel in deze instantie
    /// </summary>
    /// <param name="companyProfile">Het bedrijfsprofiel</param>
    protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
    {
      base.OnLoadCompanyProfile(companyProfile);
      // The license fields are refreshed after each profile load, so they always show the profile
      // that was loaded last.
      GetLicenseInformation();
    }
  }
}
