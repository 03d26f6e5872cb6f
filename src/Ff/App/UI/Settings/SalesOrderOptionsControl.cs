using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Options of new sales order documents (layout, e-mail template, texts), for the company or for one
	/// customer; everything is in <see cref="DocumentOptionsBaseControl"/>.
	/// </summary>
	public class SalesOrderOptionsControl : DocumentOptionsBaseControl, ISalesOrderOptionsView
	{
		protected override ControlControllerBase CreateController()
		{
			return new SalesOrderOptionsController(this);
		}

		public new SalesOrderOptionsController Controller
		{
			get { return (SalesOrderOptionsController) base.Controller; }
		}
	}
}
