/*
 * Gives the reminder item list a select query for the items of the reminder currently on screen.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.App.Logic.Journal;

// ReSharper disable once CheckNamespace
namespace Alrato.Ff.App.Logic.Documents
{
    public class ReminderItemsController : ControlControllerBase
    {
        /// <summary>
        /// The last reminder loaded. Loading the same one again, including null twice, skips
        /// rebuilding the query.
        /// </summary>
        private Reminder current;

        public ReminderItemsController(IReminderItemsView view)
            : base(view)
        {
        }

        public IReminderItemsView View
        {
            get { return (IReminderItemsView)base.View; }
        }

        public void LoadReminder(Reminder reminder)
        {
            if (current == reminder)
            {
                return;
            }
            current = reminder;
            // A null reminder uses ID 0. Because the text is concatenated rather than formatted,
            // "{{" and "{0}" stay literal; for example, ID 42 ends with "= 42 {0}".
            View.SetSelectCommand("Select ReminderItem Where {{\"Reminder\"}} = " + (reminder != null ? reminder.ID : 0L) + " {0}");
        }
    }
}
