using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Options of new quote documents (layout, e-mail template, texts), for the company or for one
	/// customer; everything is in <see cref="DocumentOptionsBaseControl"/>.
	/// </summary>
	public class QuoteOptionsControl : DocumentOptionsBaseControl, IQuoteOptionsView
	{
		protected override ControlControllerBase CreateController()
		{
			return new QuoteOptionsController(this);
		}

		public new QuoteOptionsController Controller
		{
			get { return (QuoteOptionsController) base.Controller; }
		}
	}
}
