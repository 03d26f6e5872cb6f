using System;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// Contract for a view that is a window of its own.
	/// </summary>
	public interface IFormView : IView
	{
		string Text { get; set; }
		FormStartPosition StartPosition { get; set; }
		bool ControlBox { get; set; }
		DialogResult DialogResult { get; set; }

		event EventHandler Shown;
		event EventHandler Closed;
		event FormClosingEventHandler FormClosing;

		void Show();
		void Show(IWin32Window owner);
		DialogResult ShowDialog();
		DialogResult ShowDialog(IWin32Window owner);
		void Close();
	}
}
