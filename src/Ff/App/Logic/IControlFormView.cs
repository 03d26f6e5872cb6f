namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// A window that hosts one control view, see <see cref="BootStrapper.CreateViewInWindow{TView}"/>.
	/// </summary>
	public interface IControlFormView : IFormView
	{
		/// <summary>
		/// The hosted view.
		/// </summary>
		IControlView Control { get; }

		/// <summary>
		/// The controller of the hosted view.
		/// </summary>
		new ControllerBase Controller { get; }

		/// <summary>
		/// True (the default) keeps the window at the size of the hosted view; false lets the user
		/// resize and maximise it.
		/// </summary>
		bool FixedSize { get; set; }
	}
}
