using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
	public interface IControlView : IWin32Window, ISynchronizeInvoke
	{
		bool Enabled { get; set; }
		bool Visible { get; set; }
		bool UseWaitCursor { get; set; }

		/// <summary>
		/// Controller of the form the control is shown on.
		/// </summary>
		FormControllerBase FormController { get; }

		/// <summary>
		/// Writes the values of the control's editors to the object it edits.
		/// </summary>
		void Save();

		/// <summary>
		/// Runs the delegate on the control's thread without waiting.
		/// </summary>
		IAsyncResult BeginInvoke(Delegate method);

		/// <summary>
		/// Runs the delegate on the control's thread; the arguments can be given one by one.
		/// </summary>
		new object Invoke(Delegate method, params object[] args);

		#region Events
		/// <summary>
		/// Lets presenters drop their hold on the view once the control is disposed.
		/// </summary>
		event EventHandler Disposed;
		#endregion
	}
}
