/*
 * Fills the company-info view from the company profile held in Context and from its additional
 * profile record, and writes the additional market-research and consent answers back. On load, the
 * sub-views are filled only when Context has a profile, and the base load runs in every case.
 * UpdateAdditionalCompanyInfo reads the same fields back from the view. If no additional record
 * exists, it registers the answers online and then creates the record locally; otherwise it
 * changes the existing record and sends the update online.
 */
using System;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Settings {
  /// <summary>
  /// Maakt gebruik van <see cref="DataObjects.Session"/> om de ingevoerde informatie op te halen 
  /// en deze in de database op te slaan.
  /// </summary>
  public class CompanyInfoController : ControlControllerBase {

    public CompanyInfoController(ICompanyInfoView view)
      : base(view) {
    }

    /// <summary>
    /// Geef de View van deze <see cref="CompanyInfoController"/>
    /// </summary>
    public new ICompanyInfoView View {
      get { return (ICompanyInfoView)base.View; }
    }

    /// <summary>
    /// The sub-views are filled from the Context profile, but the additional record is looked up
    /// with the passed-in companyProfile.
    /// </summary>
    protected override void OnLoadCompanyProfile(Alrato.Ff.Core.Entities.CompanyProfile companyProfile) {
      Alrato.Ff.Core.Entities.CompanyProfile cp = this.Context.CompanyProfile;
      if (cp != null) {
        {
          // Venster opvullen met bestaande gegevens.
          this.View.NameAndAddress.LoadCompanyProfile(cp);
          this.View.LegalCompanyInformation.LoadCompanyProfile(cp);
          this.View.PhoneNumbers.LoadPhoneNumbers(cp.PhoneNumbers);
          this.View.EmailAddresses.LoadEmailAddresses(cp.EmailAddresses);
          // Only the first bank account is shown, so the profile needs at least one account here.
          this.View.BankAccounts.LoadBankAccount(cp.BankAccounts[0]);
        }

        //Haal de Aanvullende bedrijfsgegevens op voor het invullen van de andere vragen
        var aadditionalCompanyProfileInfo = Session.GetService<LookupService>().AdditionalCompanyProfile(companyProfile);
        // With no additional record, the market-research and consent fields keep whatever they
        // already held.
        if (aadditionalCompanyProfileInfo != null) {
          this.View.MarketResearch.View.MarketResearchQuestions.View.CompanyIndustry = aadditionalCompanyProfileInfo.Industry;
          this.View.MarketResearch.View.MarketResearchQuestions.View.EmployeesUsingProgram = aadditionalCompanyProfileInfo.NumberOfEmployees;
          this.View.MarketResearch.View.MarketResearchQuestions.View.ExpectedMonthlyInvoices = aadditionalCompanyProfileInfo.ExpectedAmountOfInvoices;
          this.View.MarketResearch.View.GdprConsent.View.ConsentGiven = aadditionalCompanyProfileInfo.Consent;
        }
      }

      base.OnLoadCompanyProfile(companyProfile);
    }

    /// <summary>
    /// The toolbar is reloaded after the wizard call returns.
    /// </summary>
    public void ShowNewCompanyWizard() {
      this.ShellController.ShowNewCompanyWizard();

      ShellController.View.LoadToolbar();
    }

    public void UpdateAdditionalCompanyInfo() {
      Core.Entities.CompanyProfile company = this.Context.CompanyProfile;

      // Without a company in Context nothing is saved, either locally or online.
      if (company != null) {
        String Industry = this.View.MarketResearch.View.MarketResearchQuestions.View.CompanyIndustry;
        String NrOfEmployees = this.View.MarketResearch.View.MarketResearchQuestions.View.EmployeesUsingProgram;
        String ExpectedAmountOfInvoices = this.View.MarketResearch.View.MarketResearchQuestions.View.ExpectedMonthlyInvoices;
        Boolean Consent = this.View.MarketResearch.View.GdprConsent.View.ConsentGiven;
        DateTime ConsentDate = this.View.MarketResearch.View.GdprConsent.View.ConsentDate;

        Core.Entities.AdditionalCompanyProfileInfo myInfo = Session.GetService<LookupService>().AdditionalCompanyProfile(company);

        // No record yet means a first save: the online registration comes first and sends no
        // consent values, and then the local record is created with consent.
        if (myInfo == null) {
          //Sla de data al eerder op bij de online
          OnlineService.RegisterAdditionalCompanyProfileInfo(company.FsAccount, company, Industry, NrOfEmployees, ExpectedAmountOfInvoices);

          Create.AdditionalCompanyProfileInfo(company, Industry, NrOfEmployees, ExpectedAmountOfInvoices, Consent, ConsentDate);
        } else {
          //Werk de gegevens dan maar bij
          myInfo.Industry = Industry ?? "";
          myInfo.ExpectedAmountOfInvoices = ExpectedAmountOfInvoices ?? "";
          myInfo.NumberOfEmployees = NrOfEmployees ?? "";
          myInfo.Consent = Consent;
          myInfo.ConsentDate = ConsentDate;

          OnlineService.UpdateAdditionalCompanyProfileInfo(company.FsAccount, company, Industry, NrOfEmployees, ExpectedAmountOfInvoices, Consent, ConsentDate);
        }
      }

    }
  }
}
