/*
 * Credit-note settings panel that adds no controls beyond its base class. CreateController pairs
 * it with CreditNoteOptionsController, and the Controller property returns that controller typed.
 */
namespace Alrato.Ff.App.UI.Settings
{
	#region Usings

	using Logic;
	using Logic.Settings;

	#endregion

	public partial class CreditNoteOptionsControl : DocumentOptionsBaseControl, ICreditNoteOptionsView
	{
		protected override ControlControllerBase CreateController()
		{
			return new CreditNoteOptionsController(this);
		}

		public new CreditNoteOptionsController Controller
		{
			get { return (CreditNoteOptionsController)base.Controller; }
		}

		public CreditNoteOptionsControl()
		{
		}
	}
}
