using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.UI.Settings
{
	/// <summary>
	/// Options of new delivery note documents (layout, e-mail template, texts), for the company or for one
	/// customer; everything is in <see cref="DocumentOptionsBaseControl"/>.
	/// </summary>
	public class DeliveryNoteOptionsControl : DocumentOptionsBaseControl, IDeliveryNoteOptionsView
	{
		protected override ControlControllerBase CreateController()
		{
			return new DeliveryNoteOptionsController(this);
		}

		public new DeliveryNoteOptionsController Controller
		{
			get { return (DeliveryNoteOptionsController) base.Controller; }
		}
	}
}
