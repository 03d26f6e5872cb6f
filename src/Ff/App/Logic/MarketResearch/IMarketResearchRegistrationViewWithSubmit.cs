namespace Alrato.Ff.App.Logic.MarketResearch
{
  /// <summary>
  /// Extends IMarketResearchRegistrationView, whose members it takes, kept as a separate type.
  /// </summary>
  public interface IMarketResearchRegistrationViewWithSubmit : IMarketResearchRegistrationView
  {
  }
}
