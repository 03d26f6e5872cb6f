using System;
using System.Drawing;
using System.Windows.Forms;

using Alrato.Ff.App.Logic;

namespace Alrato.Ff.App.UI
{
	/// <summary>
	/// The window that <see cref="BootStrapper.CreateViewInWindow{TView}"/> creates: it builds the
	/// requested control view through the bootstrapper and shows it filling the window. By default
	/// it is a fixed-size dialog centred on its owner.
	/// </summary>
	public class ControlForm : FormBase, IControlFormView
	{
		private readonly IBootStrapper bootStrapper;
		private readonly Control control;

		/// <summary>
		/// Creates the window and the view of <paramref name="viewType"/>; the parameters go to
		/// the view's constructor.
		/// </summary>
		public ControlForm(IBootStrapper bootStrapper, Type viewType, object[] parameters)
		{
			this.bootStrapper = bootStrapper;

			SuspendLayout();
			ShowInTaskbar = false;
			MinimizeBox = false;
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			FixedSize = true;

			// The view is built while this window's controller is the default one, so a view that
			// needs its form controller in its constructor, before it has a parent, gets this one.
			using (ControlControllerBase.DefaultFormController.Use(Controller))
			{
				control = (Control) bootStrapper.CreateView(viewType, parameters ?? new object[0]);
			}

			// The window follows the view's own size, e.g. a wizard that sizes itself to each page.
			ClientSize = control.Size;
			control.Resize += delegate { ClientSize = control.Size; };
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
			ResumeLayout(true);
		}

		protected override FormControllerBase CreateController()
		{
			IShellView shell = bootStrapper.Shell;
			return new FormControllerBase(this, shell != null ? shell.Controller : null);
		}

		#region IControlFormView Members

		public IControlView Control
		{
			get { return (IControlView) control; }
		}

		ControllerBase IControlFormView.Controller
		{
			get { return ((IView) control).Controller; }
		}

		public bool FixedSize
		{
			get { return FormBorderStyle == FormBorderStyle.FixedDialog; }
			set
			{
				FormBorderStyle = value ? FormBorderStyle.FixedDialog : FormBorderStyle.Sizable;
				MaximizeBox = !value;
			}
		}

		#endregion
	}
}
