/*
 * Document layout page that pairs a layout list controller with an editor controller.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Settings
{
    public interface IDocumentLayoutView : IView
	{
		LayoutListController List { get; }
		EditDocumentLayoutController Editor { get; }
	}
}
