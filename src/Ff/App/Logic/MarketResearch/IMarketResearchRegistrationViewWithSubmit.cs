using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.Logic.MarketResearch
{
  /// <summary>
  /// Same members as IMarketResearchRegistrationView, kept as a separate type.
  /// </summary>
  public interface IMarketResearchRegistrationViewWithSubmit : IView, IControlView
  {
    MarketResearchQuestionsController MarketResearchQuestions { get; }
    GdprConsentController GdprConsent { get; }

  }
}
