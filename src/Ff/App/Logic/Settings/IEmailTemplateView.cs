/*
 * Email template page that pairs a list controller with an editor controller.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IEmailTemplateView : IView
	{
		EmailTemplateListController List { get; }
		EditEmailTemplateController Editor { get; }
	}
}
