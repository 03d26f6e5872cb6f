using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// This interface defines the contract between a view and its presenter.
	/// </summary>
	public partial interface IView : IControlView, IWin32Window, IDisposable, ISynchronizeInvoke
	{
	}
}
