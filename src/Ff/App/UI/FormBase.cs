using System;
using System.ComponentModel;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// Base of the application's windows. Every window has a <see cref="FormControllerBase"/>,
	/// which the control views on it reach through <see cref="ControlBase.FormController"/>; it gets
	/// the window's load, shown and closing events.
	/// </summary>
	/// <seealso cref="Alrato.Ff.App.UI.ControlBase" />
	public class FormBase : Form, IView, IFormView
	{
		private FormControllerBase controller;

		/// <summary>
		/// Creates a new instance of FormBase.
		/// </summary>
		public FormBase()
		{
			AutoScaleMode = AutoScaleMode.Font;
		}

		#region IView Members

		/// <summary>
		/// The controller is created on first access, see <see cref="CreateController"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FormControllerBase Controller
		{
			get { return controller ?? (controller = CreateController()); }
		}

		public bool IsControllerInitialized
		{
			get { return controller != null; }
		}

		ControllerBase IView.Controller
		{
			get { return Controller; }
		}

		/// <summary>
		/// A window is its own form.
		/// </summary>
		FormControllerBase IControlView.FormController
		{
			get { return Controller; }
		}

		/// <summary>
		/// Saves the control views placed directly on the window.
		/// </summary>
		public virtual void Save()
		{
			foreach (Control control in Controls)
			{
				IControlView view = control as IControlView;
				if (view != null)
					view.Save();
			}
		}

		#endregion

		#region Initialisation

		/// <summary>
		/// A plain form controller tied to the shell's controller, when the shell exists already.
		/// Windows with a controller of their own override this.
		/// </summary>
		protected virtual FormControllerBase CreateController()
		{
			BootStrapper bootStrapper = Program.BootStrapper;
			IShellView shell = bootStrapper != null ? bootStrapper.Shell : null;
			return new FormControllerBase(this, shell != null ? shell.Controller : null);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Controller calls are skipped when ControllerBase is not active, for example in the
			// designer, so no controller is created there.
			if (ControllerBase.IsActive)
				Controller.OnFormLoad();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (ControllerBase.IsActive)
				Controller.OnFormShown();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			if (ControllerBase.IsActive)
				Controller.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

			if (ControllerBase.IsActive)
				Controller.OnFormClosed();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			// The null check keeps the lazy getter from building a controller during disposal.
			if (disposing && ControllerBase.IsActive && controller != null)
			{
				controller.Dispose();
				controller = null;
			}
		}

		#endregion
	}
}
