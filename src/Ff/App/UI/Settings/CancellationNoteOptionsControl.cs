/*
 * Settings panel for cancellation notes. The constructor builds the designer layout, sets
 * localized label text, fills the title combo with three localized choices and turns on the
 * binding manager, which ties the combo to EditingObject.CancellationNoteTitle. CreateController
 * pairs it with CancellationNoteOptionsController.
 */
namespace Alrato.Ff.App.UI.Settings
{
	#region Usings

	using Logic;
	using Logic.Settings;
  using Localization;

	#endregion

	public partial class CancellationNoteOptionsControl : DocumentOptionsBaseControl, ICancellationNoteOptionsView
	{
		protected override ControlControllerBase CreateController()
		{
			return new CancellationNoteOptionsController(this);
		}

		public new CancellationNoteOptionsController Controller
		{
			get { return (CancellationNoteOptionsController)base.Controller; }
		}

		public CancellationNoteOptionsControl()
		{
			InitializeComponent();

      this.cancellationNoteTitleLbl.Text = Strings.TitleLbl;
      // Keys 0, 1 and 2 are each item's data value, and the Strings entries are the text shown.
      this.cancellationNoteTitle.Items.Add(0, Strings.cancellationNoteTitle1);
      this.cancellationNoteTitle.Items.Add(1, Strings.cancellationNoteTitle2);
      this.cancellationNoteTitle.Items.Add(2, Strings.cancellationNoteTitle3);

			EnableBindingManager = true;
		}

		protected override void OnEditingObjectChanged()
		{
      base.OnEditingObjectChanged();
		}
	}
}
