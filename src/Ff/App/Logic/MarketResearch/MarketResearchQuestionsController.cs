using Alrato.Ff.App.Logic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.MarketResearch
{
	/// <summary>
	/// Controlleraar of de Controle voor MarketResearchQuestions
	/// </summary>
	public class MarketResearchQuestionsController : ControlControllerBase
	{

		///<summary>
		/// Instantieer een nieuwe exemplaar van <see cref="MarketResearchQuestionsController"/>.
		/// </summary>
		/// <param name="view">De View waarvoor de MarketResearchQuestionsController instantie wordt gemaakt.</param>
		public MarketResearchQuestionsController( IMarketResearchQuestionsView view )
			: base( view ) { }

		/// <summary>
		/// Geeft of stelt de view voor deze MarketResearchQuestionsController instantie in.
		/// </summary>
		/// <value>De view voor deze MarketResearchQuestionsController instantie.</value>
		public new IMarketResearchQuestionsView View
		{
			// Safe to cast because the constructor only accepts an IMarketResearchQuestionsView.
			get { return (IMarketResearchQuestionsView)base.View; }
		}
	}
}
