/*
 * Reminder terms page that pairs a list controller with an editor controller.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IReminderTermsView : IView
	{
		ReminderTermsListController List { get; }
		EditReminderTermsController Editor { get; }
	}
}
