/*
 * Reminder terms list loaded from a collection. One entry can be selected, and SetAllowDelete
 * switches deletion on or off.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
    public interface IReminderTermsListView : IView
    {
        void LoadList(DataObjectCollection<ReminderTerms> collection);
        void SelectReminderTerms(ReminderTerms reminderTerms);
        void SetAllowDelete(bool allowDelete);
    }
}
