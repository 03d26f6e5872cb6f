/*
 * Wraps a market research registration view, accepting either of two view interfaces and exposing
 * it as a typed View.
 */
namespace Alrato.Ff.App.Logic.MarketResearch
{
	public class MarketResearchRegistrationController : ControlControllerBase
	{
		[System.Diagnostics.DebuggerStepThrough()]
		public MarketResearchRegistrationController(IMarketResearchRegistrationView view) : base(view)
		{
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public MarketResearchRegistrationController(IMarketResearchRegistrationViewWithSubmit view) : base(view)
		{
		}
		
		public IMarketResearchRegistrationView View
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
                // Throws InvalidCastException if a view from the second constructor does not also
                // implement IMarketResearchRegistrationView.
                return (IMarketResearchRegistrationView)base.View;
			}
		}			
	}
}
