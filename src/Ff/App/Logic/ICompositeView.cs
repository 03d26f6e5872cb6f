using Alrato.Ff.Core;

namespace Alrato.Ff.App.Logic
{
	/// <summary>
	/// Host view that swaps child presenters per workspace.
	/// </summary>
	public interface ICompositeView
	{
		void RemoveActivePresenter();
		void ActiveWorkspaceChanged(Workspace workspace);

		/// <summary>
		/// Brings the child view to the front.
		/// </summary>
		void Activate(IControlView view);
		bool IsVisible(IControlView view);
		void SetVisible(IControlView view, bool visible);
	}
}
