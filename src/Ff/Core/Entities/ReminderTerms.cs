/*
 * Reminder terms that belong to a company profile: a name and title, a fee and an interest rate, a
 * nullable credit period, three message texts, and required links to a number series, layout and
 * email template. Creation takes its defaults from the owning profile. When Fee or InterestRate
 * changes on a snapshot, every Reminder that refers to that snapshot is recalculated.
 */
namespace Alrato.Ff.Core.Entities
{
  using System;
  using DataObjects.NET;
  using DataObjects.NET.ObjectModel;
  using DataObjects.NET.Services;
  using DataObjects.NET.Attributes;
  using Alrato.Data.Entities;

  public abstract class ReminderTerms : SnapshotBase
  {
    [Length(50)]
    public abstract string Name
    {
      get;
      set;
    }

    [Nullable]
    [Translatable]
    [Length(50)]
    public virtual string Title
    {
      get
      {
        return GetTranslatableProperty(Entities.PropertyNames.Title);
      }
      set
      {
        SetProperty(Entities.PropertyNames.Title, value);
      }
    }

    [BlockDeletion]
    [Nullable(false)]
    public abstract NumberSeries NumberSeries
    {
      get;
      set;
    }

    public abstract decimal Fee
    {
      get;
      set;
    }

    public abstract decimal InterestRate
    {
      get;
      set;
    }


    /// <summary>
    /// Not stored; an InterestRate of 0.08 reads as 8, and setting 12 stores 0.12.
    /// </summary>
    [NotPersistent]
    public virtual decimal InterestRatePercent
    {
      get
      {
        return InterestRate * 100;
      }
      set
      {
        InterestRate = value / 100;
      }
    }

    /// <summary>
    /// Null means no credit period of its own, and creation sets this explicitly.
    /// </summary>
    public abstract int? DaysCredit
    {
      get;
      set;
    }

    [SqlType(SqlType.VarCharMax)]
    public abstract string Message1
    {
      get;
      set;
    }

    [SqlType(SqlType.VarCharMax)]
    public abstract string Message2
    {
      get;
      set;
    }

    [SqlType(SqlType.VarCharMax)]
    public abstract string Message3
    {
      get;
      set;
    }

    [BlockDeletion]
    [Nullable(false)]
    public abstract ReminderLayout Layout
    {
      get;
      set;
    }

    [BlockDeletion]
    [Nullable(false)]
    public abstract EmailTemplate EmailTemplate
    {
      get;
      set;
    }

    /// <summary>
    /// The owner must be a CompanyProfile, because the layout, email template and reminder number
    /// series defaults are read from it. Any other owner throws ArgumentException before anything
    /// is set.
    /// </summary>
    protected virtual void OnCreate(DataObjectCollection<ReminderTerms> collection, string name)
    {
      if (collection == null)
        throw new ArgumentNullException("collection");
      CompanyProfile companyProfile = collection.Owner as CompanyProfile;
      if (companyProfile == null)
        throw new ArgumentException("collection.Owner is no CompanyProfile", "collection");
      OnCreate(companyProfile);
      Name = name;
      // The title starts as a copy of the name and can be translated separately afterwards.
      Title = name;
      // Layout, EmailTemplate and NumberSeries are non-nullable, so each gets a value here. The
      // first layout and the first email template of the profile are taken as the defaults.
      Layout = companyProfile.ReminderLayouts[0];
      EmailTemplate = companyProfile.EmailTemplates[0];
      NumberSeries = Lookup.NumberSeries(companyProfile, NumberSeriesType.Reminder);
      DaysCredit = null;
      collection.Add(this);
    }

    /// <summary>
    /// Hides the base snapshot method and narrows its result to ReminderTerms; the cast holds
    /// because a snapshot is created from this object's own source type.
    /// </summary>
    [Transactional(TransactionMode.ReuseExisting)]
    public new ReminderTerms GetSnapshot()
    {
      return (ReminderTerms)base.GetSnapshot();
    }

    [Transactional(TransactionMode.ReuseExisting)]
    public new ReminderTerms CreatePrivateSnapshot()
    {
      return (ReminderTerms)base.CreatePrivateSnapshot();
    }

    /// <summary>
    /// Only snapshots that are neither being created nor removed trigger recalculation, and only
    /// for Fee and InterestRate. ReferenceSearchService finds the Reminders that refer to this
    /// snapshot, and each one recomputes its amounts. The base handler runs afterwards in every
    /// case.
    /// </summary>
    protected override void OnPropertyChanged(string name, Culture culture, object value)
    {
      if (IsSnapshot && !IsCreating && !IsRemoving)
      {
        if (name == PropertyNames.Fee || name == PropertyNames.InterestRate)
        {
          foreach (Reminder reminder in Session.GetService<ReferenceSearchService>().FindReferers(typeof(Reminder), this))
          {
            reminder.Recalculate();
          }
        }
      }
      base.OnPropertyChanged(name, culture, value);
    }

    protected ReminderTerms()
    {
    }
  }
}
