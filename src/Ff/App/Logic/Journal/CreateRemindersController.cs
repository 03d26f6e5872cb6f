/*
 * Creates reminders for a set of account entries on a date and terms chosen in the view. Prepare
 * stores the entries and fills the view, so it must run before OnOk. OnOk passes them to
 * AccountService and closes the form. OnCancel closes the form without creating anything.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Journal
{
    public class CreateRemindersController : ControlControllerBase
    {
        IEnumerable<IAccountEntry> accountEntries;

        /// <summary>
        /// Starts as an empty list, so CreatedReminders is never null when the form was cancelled.
        /// </summary>
        List<Reminder> createdReminders = new List<Reminder>(0);

        public CreateRemindersController(ICreateRemindersView view)
            : base(view)
        {
        }

        public ICreateRemindersView View { get { return (ICreateRemindersView)base.View; } }

        public void OnOk()
        {
            TrackerbirdHelper.FeatureTrack("CreateReminders", "OnOk");
            AccountService accService = Session.GetService<AccountService>();
            // The returned list replaces the field, so CreatedReminders reads it once the form has
            // closed.
            createdReminders = accService.CreateReminders(accountEntries, View.Date, View.Terms);

            CloseForm();
        }

        public List<Reminder> CreatedReminders {get{return createdReminders;}}

        public void OnCancel()
        {
            CloseForm();
        }

        public void Prepare(IEnumerable<IAccountEntry> items)
        {
            accountEntries = items;

            View.Date = DateTime.Today;
            // The company profile supplies both the list of terms and the one preselected by
            // default.
            View.LoadTerms(Context.CompanyProfile.ReminderTerms, Context.CompanyProfile.DefaultReminderTerms);
        }
    }
}
