/*
 * Payment terms owned by another entity, with a name, translatable text and delivery terms, days
 * of credit and a cash discount kept as a fraction. Creation runs the base owner setup, fills in
 * defaults and then joins the owner's collection. The snapshot methods hide the base versions and
 * cast their result to PaymentTerms, so callers need no cast.
 */
namespace Alrato.Ff.Core.Entities
{
  using System;
  using DataObjects.NET;
  using DataObjects.NET.Attributes;
  using Alrato.Data.Entities;

  public abstract class PaymentTerms : SnapshotBase
  {
    [Length(50)]
    public abstract string Name
    {
      get;
      set;
    }

    [Nullable]
    [Translatable]
    [Length(512)]
    public virtual string Text
    {
      get
      {
        return GetTranslatableProperty(PropertyNames.Text);
      }
      set
      {
        SetProperty(PropertyNames.Text, value);
      }
    }

    [Translatable]
    [Nullable]
    [Length(1024)]
    public virtual string DeliveryTerms
    {
      get
      {
        return GetTranslatableProperty(PropertyNames.DeliveryTerms);
      }
      set
      {
        SetProperty(PropertyNames.DeliveryTerms, value);
      }
    }

    public abstract int DaysCredit
    {
      get;
      set;
    }

    public abstract int CashDiscountDays
    {
      get;
      set;
    }

    public abstract decimal CashDiscount
    {
      get;
      set;
    }

    /// <summary>
    /// Not stored; it rescales the stored fraction, so a CashDiscount of 0.02 reads as 2, and
    /// setting 3 stores 0.03.
    /// </summary>
    [NotPersistent]
    public virtual decimal CashDiscountPercent
    {
      get
      {
        return CashDiscount * 100;
      }
      set
      {
        CashDiscount = value / 100;
      }
    }

    /// <summary>
    /// The collection's owner becomes this object's owner before the name and the 30-day credit
    /// default are set, and the object is added to the collection last. A null collection throws
    /// before anything is set.
    /// </summary>
    protected virtual void OnCreate(DataObjectCollection<PaymentTerms> collection, string name)
    {
      if (collection == null)
        throw new ArgumentNullException("collection");
      OnCreate(collection.Owner);
      Name = name;
      // New terms start with 30 days of credit; CashDiscount and CashDiscountDays are not set
      // here.
      DaysCredit = 30;
      collection.Add(this);
    }

    [Transactional(TransactionMode.ReuseExisting)]
    public new PaymentTerms GetSnapshot()
    {
      return (PaymentTerms)base.GetSnapshot();
    }

    [Transactional(TransactionMode.ReuseExisting)]
    public new PaymentTerms CreatePrivateSnapshot()
    {
      return (PaymentTerms)base.CreatePrivateSnapshot();
    }
  }
}
