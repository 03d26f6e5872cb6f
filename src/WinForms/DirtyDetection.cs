using System;

namespace Alrato.WinForms
{
	/// <summary>
	/// Raised by a control when the user changed its value.
	/// </summary>
	public delegate void DirtyEventHandler(object sender, DirtyEventArgs e);

	/// <summary>
	/// A control that reports user changes through Dirty. The flags let a container switch the
	/// detection off for the control itself or for its children.
	/// </summary>
	public interface IDirtyDetection
	{
		bool EnableDirtyDetection { get; set; }

		bool EnableDirtyDetectionForChildren { get; }

		event DirtyEventHandler Dirty;
	}

	/// <summary>
	/// A dirty-detecting control that must hook up its detection once its data is in place.
	/// </summary>
	public interface IDirtyNeedsPrepare
	{
		void SetUpDirtyDetection();
	}
}
