/*
 * Holds three free-text answers: company industry, employees using the program and expected
 * monthly invoices.
 */
namespace Alrato.Ff.App.Logic.MarketResearch
{
  public interface IMarketResearchQuestionsView : IView, IControlView
  {
    string CompanyIndustry { get; set; }
    string EmployeesUsingProgram { get; set; }
    string ExpectedMonthlyInvoices { get; set; }
  }
}
