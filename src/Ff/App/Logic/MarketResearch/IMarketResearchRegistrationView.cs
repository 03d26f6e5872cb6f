/*
 * Registration page combining the market research questions and GDPR consent sub-views through
 * their controllers.
 */
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.Logic.MarketResearch
{
  public interface IMarketResearchRegistrationView : IView, IControlView
  {
    MarketResearchQuestionsController MarketResearchQuestions { get; }
    GdprConsentController GdprConsent { get; }
  }
}
