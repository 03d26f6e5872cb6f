using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.Logic.MarketResearch
{
  /// <summary>
  /// Extends IMarketResearchRegistrationView and repeats its members, kept as a separate type.
  /// </summary>
  public interface IMarketResearchRegistrationViewWithSubmit : IMarketResearchRegistrationView
  {
    MarketResearchQuestionsController MarketResearchQuestions { get; }
    GdprConsentController GdprConsent { get; }

  }
}
