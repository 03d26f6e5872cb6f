using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.App.Logic.Settings 
{
  /// <summary>
  /// Controlleraar of de Controle voor EditReminderTerm
  /// </summary>
  public class EditReminderTermsController : ControlControllerBase 
  {

    /// <summary>
    /// Instantieer een nieuwe exemplaar van <see cref="EditReminderTermsController"/>.
    /// </summary>
    /// <param name="view">De View waarvoor de EditReminderTermsController instantie wordt gemaakt.</param>
    public EditReminderTermsController(IEditReminderTermsView view) : base( view ) 
    {
      // get document functions
      string function;
      // Reminder texts get the same country-dependent document functions as e-mail templates. Null
      // is passed as the country when no profile is loaded.
      foreach (string document in DocumentReportContext.GetDocumentFunctions(
        (Context.CompanyProfile != null) ? Context.CompanyProfile.Country : null))
      {
        function = document;
        // The same string is used as both the display name and the inserted text.
        view.RegisterTemplateFunction(function, function);
      }
    }
    
    /// <summary>
    /// Geeft of stelt de view voor deze EditReminderTermsController instantie in.
    /// </summary>
    /// <value>De view voor deze EditReminderTermsController instantie.</value>
    public new IEditReminderTermsView View 
    {
      get { return (IEditReminderTermsView) base.View; }
    }

    /// <summary>
    /// Start het bewerken van een aanmaning termijn
    /// </summary>
    /// <param name="reminderTerms">De aanmaning termijn</param>
    public virtual void EditReminderTerms(ReminderTerms reminderTerms)
    {
	    // Binds the given entity directly, so edits in the view go into it.
	    View.SetDataBinding( reminderTerms );
    }

    /// <summary>
    /// Wordt aangeroepen wanneer Bedrijfsprofiel is geladen, doet alles wat extra gedaan moet worden na het laden van bedrijfsprofiel in deze instantie
    /// </summary>
    /// <param name="companyProfile">Het bedrijfsprofiel</param>
    protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
    {
      // Profile data and the reminder layouts must be loaded before any reminder terms are bound,
      // so their selections resolve.
      View.LoadCompanyProfileData( companyProfile );
      View.LoadDocumentLayouts( companyProfile, DocumentLayoutTypes.ReminderLayouts);
      // Amount fields use the company's base currency format and edit masks.
      Currency c = companyProfile.BaseCurrency;
      View.SetCurrencyFormat(c.FormatString, c.EditMask, c.EditMaskDetailed);
      // The base load runs last here, after the view has been prepared.
      base.OnLoadCompanyProfile( companyProfile );
    }
  }
}
