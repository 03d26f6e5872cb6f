/*
 * Gathers the date and reminder terms for creating reminders. LoadTerms fills the choices from a
 * collection together with a default entry.
 */
using System;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Journal
{
  public interface ICreateRemindersView : IView, IControlView
  {
    CreateRemindersController Controller { get; }
    DateTime Date { get; set;  }
    ReminderTerms Terms { get; set;  }
    void LoadTerms(DataObjectCollection<ReminderTerms> reminderTerms, ReminderTerms defaultReminderTerms);
  }
}
