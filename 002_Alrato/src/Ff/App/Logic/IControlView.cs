using System;

namespace Alrato.Ff.App.Logic
{
	public interface IControlView
	{
		#region Events
		/// <summary>
		/// Lets presenters drop their hold on the view once the control is disposed.
		/// </summary>
		event EventHandler Disposed;
		#endregion
	}
}
