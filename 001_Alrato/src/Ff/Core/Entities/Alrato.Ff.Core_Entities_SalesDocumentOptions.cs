/*
 * Defines persistent DataObjects.NET entities: option sets for sales documents and invoices, a
 * language with per-culture names, and a snapshot base class that payment terms inherit. Each
 * option class exposes "Resolved" properties. These pass a one-field selector delegate to
 * FallbackHelper.Get and swap a null result for a fixed default. SnapshotBase keeps a LastChange
 * stamp and a Snapshots list. GetSnapshot returns a snapshot that is reused while LastChange has
 * not moved and created otherwise. A snapshot created through CreateSnapshot without the private
 * flag is locked read-only, and its tracked fields then reject changes in OnPropertyChanged.
 */
namespace Alrato.Ff.Core.Entities
{
	using System;
	using Alrato.Bits;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.ObjectModel;
	using DataObjects.NET.Linq;
	using Alrato.Ff.Core;

  public abstract partial class SalesDocumentOptions : OwnedEntity , IBasedOnSupport {
    /// <summary>
    /// BasedOn has no public setter; the two-argument OnCreate assigns it through
    /// SetProtectedProperty.
    /// </summary>
    [NullableAttribute()]
    [BlockDeletion()]
    public abstract SalesDocumentOptions BasedOn { get; }
    [NullableAttribute(true)]
    public abstract Currency Currency { get; set; }
    [NullableAttribute(true)]
    public abstract VatMode? VatMode { get; set; }
    [NullableAttribute(true)]
    public abstract VatGroup VatGroup { get; set; }
    [NullableAttribute(true)]
    public abstract VatZone VatZone { get; set; }
    [NullableAttribute(true)]
    public abstract PriceList PriceList { get; set; }
    /// <summary>
    /// Discount is stored as a fraction; DiscountPercent shows and accepts it multiplied by 100.
    /// </summary>
    [NullableAttribute(true)]
    public abstract Decimal? Discount { get; set; }
    [NullableAttribute(true)]
    public abstract RoundingMode? RoundingMode { get; set; }
    [NullableAttribute(true)]
    public abstract Boolean ShowAdvancedSettingsInProductPriceList { get; set; }

    /// <summary>
    /// The explicit interface member returns the typed BasedOn, so code that only knows
    /// IBasedOnSupport can still reach the link.
    /// </summary>
    IBasedOnSupport IBasedOnSupport.BasedOn {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return BasedOn;
    }
    }

    /// <summary>
    /// Runs the owner-only OnCreate first, then stores basedOn; basedOn may be null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObject owner, SalesDocumentOptions basedOn)
    {
      OnCreate(owner);
      this.SetProtectedProperty("BasedOn", basedOn);
    }

    [NotPersistentAttribute()]
    public virtual Decimal? DiscountPercent {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    // A null Discount gives a null percent here, whereas DiscountPercentResolved turns null into
    // 0.
    Decimal? this_Discount_ = Discount;
    if (!this_Discount_.HasValue) {
      return new Decimal?();
    }
    return (this_Discount_ * 100);
  }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
    // Lifted decimal division: setting null clears Discount, and setting 12.5 stores 0.125.
    Discount = value / 100;
  }
    }
    [NotPersistentAttribute()]
    public virtual Currency CurrencyResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    // Each Resolved property hands Resolve a delegate that reads one field from a given
    // SalesDocumentOptions; reference-typed results may be null.
    return this.Resolve(delegate(SalesDocumentOptions o) {
      return o.Currency;
    });
  }
    }
    [NotPersistentAttribute()]
    public virtual RoundingMode RoundingModeResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    RoundingMode? this_RoundingModeResolved_ = this.Resolve(delegate(SalesDocumentOptions o) {
    return o.RoundingMode;
  });
    // A null resolution becomes RoundingMode.None.
    return this_RoundingModeResolved_.GetValueOrDefault(Alrato.Ff.Core.Entities.RoundingMode.None);
  }
    }
    [NotPersistentAttribute()]
    public virtual VatMode VatModeResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    VatMode? this_VatModeResolved_ = this.Resolve(delegate(SalesDocumentOptions o) {
    return o.VatMode;
  });
    // A null resolution becomes VatMode.Net.
    return this_VatModeResolved_.GetValueOrDefault(Alrato.Ff.Core.Entities.VatMode.Net);
  }
    }
    [NotPersistentAttribute()]
    public virtual VatGroup VatGroupResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    return this.Resolve(delegate(SalesDocumentOptions o) {
      return o.VatGroup;
    });
  }
    }
    [NotPersistentAttribute()]
    public virtual VatZone VatZoneResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    return this.Resolve(delegate(SalesDocumentOptions o) {
      return o.VatZone;
    });
  }
    }
    [NotPersistentAttribute()]
    public virtual PriceList PriceListResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    return this.Resolve(delegate(SalesDocumentOptions o) {
      return o.PriceList;
    });
  }
    }
    [NotPersistentAttribute()]
    public virtual Decimal DiscountResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    Decimal? this_DiscountResolved_ = this.Resolve(delegate(SalesDocumentOptions o) {
    return o.Discount;
  });
    // A null resolution becomes 0, so the result is always a plain decimal.
    return this_DiscountResolved_.GetValueOrDefault(0);
  }
    }
    [NotPersistentAttribute()]
    public virtual Decimal DiscountPercentResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    Decimal? this_DiscountPercentResolved_ = this.Resolve(delegate(SalesDocumentOptions o) {
    return o.Discount;
  });
    // The default comes first and the scaling second, so null gives 0 and a resolved 0.2 gives 20.
    return this_DiscountPercentResolved_.GetValueOrDefault(0) * 100;
  }
    }
    [NotPersistentAttribute()]
    public virtual Boolean ShowAdvancedSettingsInProductPriceListResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    // The field is a non-nullable Boolean, so the resolved value needs no default.
    return this.Resolve(delegate(SalesDocumentOptions o) {
      return o.ShowAdvancedSettingsInProductPriceList;
    });
  }
    }

    /// <summary>
    /// Every Resolved property of this class goes through here, with SalesDocumentOptions as the
    /// type argument to FallbackHelper.Get.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual T Resolve<T>(GetTypeMemberValueHandler<T, SalesDocumentOptions> propertyHandler)
    {
      return FallbackHelper.Get<T, SalesDocumentOptions>(this, propertyHandler);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected SalesDocumentOptions()
    {
    }
  }
}

namespace Alrato.Ff.Core.Entities
{
	using System;
	using Alrato.Bits;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.ObjectModel;
	using DataObjects.NET.Linq;
	using Alrato.Ff.Core;

  public abstract partial class InvoiceOptions : DocumentOptionsBase {
    [NullableAttribute(true)]
    [BlockDeletion()]
    public abstract PaymentTerms PaymentTerms { get; set; }
    [NullableAttribute(true)]
    public abstract Boolean? ShowCopyMenu { get; set; }
    [NullableAttribute(true)]
    public abstract Boolean? HideFinalizeMenuOnCopy { get; set; }

    /// <summary>
    /// Uses this class's own Resolve, so the selector receives InvoiceOptions rather than
    /// SalesDocumentOptions.
    /// </summary>
    [NotPersistentAttribute()]
    public virtual PaymentTerms PaymentTermsResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    return this.Resolve(delegate(InvoiceOptions o) {
      return o.PaymentTerms;
    });
  }
    }
    [NotPersistentAttribute()]
    public virtual Boolean ShowCopyMenuResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    Boolean? this_ShowCopyMenuResolved_ = this.Resolve(delegate(InvoiceOptions o) {
    return o.ShowCopyMenu;
  });
    // A null resolution becomes false.
    return this_ShowCopyMenuResolved_.GetValueOrDefault(false);
  }
    }
    [NotPersistentAttribute()]
    public virtual Boolean HideFinalizeMenuOnCopyResolved {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
    Boolean? this_HideFinalizeMenuOnCopyResolved_ = this.Resolve(delegate(InvoiceOptions o) {
    return o.HideFinalizeMenuOnCopy;
  });
    // A null resolution becomes false.
    return this_HideFinalizeMenuOnCopyResolved_.GetValueOrDefault(false);
  }
    }

    /// <summary>
    /// This follows the same pattern as SalesDocumentOptions.Resolve, with InvoiceOptions as the
    /// type argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual T Resolve<T>(GetTypeMemberValueHandler<T, InvoiceOptions> propertyHandler)
    {
      return FallbackHelper.Get<T, InvoiceOptions>(this, propertyHandler);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected InvoiceOptions()
    {
    }
  }
}

namespace Alrato.Ff.Core.Entities
{
	using System;
	using Alrato.Bits;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.ObjectModel;
	using DataObjects.NET.Linq;
	using Alrato.Ff.Core;

  public abstract partial class Language : EntityBase {
    /// <summary>
    /// The stored culture name is at most 5 characters and is the key used by Culture to look up
    /// Domain.Cultures.
    /// </summary>
    [LengthAttribute(5)]
    public abstract String CultureName { get; set; }

    [LengthAttribute(50)]
    [NullableAttribute()]
    [TranslatableAttribute()]
    [IndexedAttribute()]
    public virtual String Name {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // The getter reads the translatable value, while GetName and SetName address one explicit
      // culture.
      return (String)this.GetTranslatableProperty("Name");
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
    base.SetProperty("Name", value);
  }
    }
    [NotPersistentAttribute()]
    public virtual DataObjects.NET.Culture Culture {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // The result depends on the Domain.Cultures indexer for the stored CultureName.
      return base.Domain.Cultures[this.CultureName];
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      // Only the culture's Name is stored; a null value throws NullReferenceException here.
      this.CultureName = value.Name;
    }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual String GetName(DataObjects.NET.Culture c)
    {
      return (String)this.GetProperty("Name", c);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void SetName(DataObjects.NET.Culture c, String name)
    {
      this.SetProtectedProperty("Name", c, name);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObjects.NET.Culture culture, Object[] names)
    {
      // names is a flat array of culture/name pairs, for example [cultureA, nameA, cultureB,
      // nameB]. The loop condition ignores a trailing unpaired element: a length of 5 sets the
      // pairs at 0 and 2 and skips index 4. A wrong element type throws InvalidCastException.
      this.Culture = culture;
      for (int i = 0; i + 1 < names.Length; i += 2) {
        this.SetName((DataObjects.NET.Culture)names[i], (String)names[i + 1]);
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override String ToString()
    {
      // Returns the translatable Name, which may be null.
      return this.Name;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected Language()
    {
    }
  }
}

namespace Alrato.Ff.Core.Entities
{
	using System;
	using Alrato.Bits;
	using Alrato.Data.Entities;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.ObjectModel;
	using DataObjects.NET.Linq;
	using Alrato.Ff.Core;
	using Alrato.Ff.Core.Exceptions;

  [AbstractAttribute()]
  public abstract partial class SnapshotBase : OwnedEntity {
    /// <summary>
    /// LastChange and IsReadOnly have no setters; they are written with SetProtectedProperty in
    /// CreateSnapshot and OnPropertyChanged.
    /// </summary>
    public abstract System.DateTime LastChange { get; }
    public abstract Boolean IsReadOnly { get; }
    /// <summary>
    /// Original is null on an original and set on every snapshot that CreateSnapshot makes.
    /// </summary>
    [NullableAttribute()]
    [BlockDeletion()]
    public abstract SnapshotBase Original { get; set; }
    /// <summary>
    /// CreateSnapshot appends read-only snapshots here, so the last entry is the newest;
    /// getSnapshotInner relies on that.
    /// </summary>
    [ItemTypeAttribute(typeof(SnapshotBase))]
    [ChangesTrackingAttribute(ChangesTrackingMode.Independent)]
    public abstract DataObjectCollection<SnapshotBase> Snapshots { get; }

    [NotPersistentAttribute()]
    public virtual Boolean IsSnapshot {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return this.Original != null;
    }
    }
    [NotPersistentAttribute()]
    public virtual Boolean IsPrivateSnapshot {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // A private snapshot has an Original but stays editable, which is what CreateSnapshot(true)
      // leaves.
      return this.IsSnapshot && !this.IsReadOnly;
    }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual SnapshotBase GetOriginal()
    {
      // This follows Original links until it reaches an object without one. Snapshots made by
      // CreateSnapshot point straight at the root, so the loop usually runs once.
      SnapshotBase orig = this;
      while (orig.Original != null) {
        orig = orig.Original;
      }

      return orig;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [TransactionalAttribute(TransactionMode.Default)]
    public SnapshotBase GetSnapshot()
    {
      SnapshotBase snapshot = null;
      // The snapshot lookup or creation runs inside ExecTransactionally with TransactionRequired,
      // and the result is passed out through the captured local.
      base.Session.ExecTransactionally(TransactionMode.TransactionRequired, delegate {
        snapshot = this.getSnapshotInner();
      });
      return snapshot;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private SnapshotBase getSnapshotInner()
    {
      // A read-only object is already a locked snapshot, so it is returned unchanged.
      if (this.IsReadOnly) {
        return this;
      }

      if (this.Snapshots.Count > 0) {
        // The newest snapshot is reused only if its LastChange equals ours. For example, with both
        // at 10:00 it is returned; after an edit stamps 10:05 on this object, a new snapshot is
        // created.
        SnapshotBase existingSnapshot = this.Snapshots[this.Snapshots.Count - 1];
        if (existingSnapshot.LastChange == this.LastChange) {
          return existingSnapshot;
        }
      }

      return this.CreateSnapshot(false);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [TransactionalAttribute(TransactionMode.Default)]
    public virtual SnapshotBase CreatePrivateSnapshot()
    {
      SnapshotBase snapshot = null;
      base.Session.ExecTransactionally(TransactionMode.TransactionRequired, delegate {
        snapshot = this.CreateSnapshot(true);
      });
      return snapshot;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual SnapshotBase CreateSnapshot(Boolean @private)
    {
      // The copy has the same concrete source type and the same Owner as this object.
      SnapshotBase snapshot = (SnapshotBase)base.Session.CreateObject(base.Type.SourceType, Owner);
      // Snapshotting a snapshot points the copy at that snapshot's Original, so every copy links
      // to the same root.
      snapshot.Original = this.IsSnapshot ? this.Original : this;
      // Only fields whose declared type derives from SnapshotBase are copied; these are the same
      // fields that OnPropertyChanged guards.
      foreach (Field currentField in base.Type.Fields) {
        if (currentField.DeclaredField.Type.SourceType.IsSubclassOf(typeof(SnapshotBase))) {
          snapshot.SetProtectedProperty(currentField.Name, this.GetProperty(currentField.Name));
        }
      }
      // This is written after the copy loop so the snapshot ends with the source's stamp, which
      // getSnapshotInner compares.
      snapshot.SetProtectedProperty("LastChange", this.LastChange);
      // A non-private snapshot is listed in Snapshots and then locked; IsReadOnly is set last
      // because a read-only object rejects changes to tracked fields. A private snapshot is
      // neither listed nor locked.
      if (!@private) {
        this.Snapshots.Add(snapshot);
        snapshot.SetProtectedProperty("IsReadOnly", true);
      }

      return snapshot;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged(String name, DataObjects.NET.Culture culture, Object value)
    {
      // Only fields typed as a SnapshotBase subclass are checked, and nothing is checked during
      // removal. A read-only object throws ObjectIsLockedException unless
      // DataConnectionBase.IsUpgrading is set. An editable object restamps LastChange with local
      // time, which stops reuse of its last snapshot.
      if (!base.IsRemoving && base.Type.Fields[name].DeclaredField.Type.SourceType.IsSubclassOf(typeof(SnapshotBase))) {
        if (this.IsReadOnly) {
          if (!DataConnectionBase.IsUpgrading) {
            throw new ObjectIsLockedException(this);
          }
        } else {
          SetProtectedProperty("LastChange", DateTime.Now);
        }
      }

      base.OnPropertyChanged(name, culture, value);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnSetProperty(String name, DataObjects.NET.Culture culture, Object value)
    {
      // On a private snapshot that already has referers, raising the Referers value is refused.
      // Going from 0 to 1 passes, but going from 1 to 2 throws
      // PrivateSnapshotIsAlreadyInUseException.
      if (name == "Referers" && this.IsPrivateSnapshot && this.Referers > 0 && Convert.ToInt64(value) > this.Referers) {
        throw new PrivateSnapshotIsAlreadyInUseException();
      }

      base.OnSetProperty(name, culture, value);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override bool IgnoreReferer(String propertyName, DataObject referer)
    {
      // Returns true for the Snapshots collection when the referer is a SnapshotBase; every other
      // case goes to the base rule.
      return propertyName == "Snapshots" && referer is SnapshotBase || base.IgnoreReferer(propertyName, referer);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected SnapshotBase()
    {
    }
  }
}

namespace Alrato.Ff.Core.Entities
{
	using System;
	using Alrato.Bits;
	using Alrato.Data.Entities;
	using DataObjects.NET;
	using DataObjects.NET.Attributes;
	using DataObjects.NET.ObjectModel;
	using DataObjects.NET.Linq;
	using Alrato.Ff.Core;

  public abstract partial class PaymentTerms : SnapshotBase {
    [LengthAttribute(50)]
    public abstract String Name { get; set; }
    public abstract Int32 DaysCredit { get; set; }
    public abstract Int32 CashDiscountDays { get; set; }
    /// <summary>
    /// CashDiscount is a fraction; CashDiscountPercent multiplies it by 100, so 0.02 corresponds to
    /// 2.
    /// </summary>
    public abstract Decimal CashDiscount { get; set; }

    [LengthAttribute(512)]
    [TranslatableAttribute()]
    [NullableAttribute()]
    public virtual String Text {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Text and DeliveryTerms are read as translatable values and written through SetProperty
      // without a culture.
      return (String)this.GetTranslatableProperty("Text");
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
    base.SetProperty("Text", value);
  }
    }
    [LengthAttribute(1024)]
    [TranslatableAttribute()]
    [NullableAttribute()]
    public virtual String DeliveryTerms {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return (String)this.GetTranslatableProperty("DeliveryTerms");
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
    base.SetProperty("DeliveryTerms", value);
  }
    }
    [NotPersistentAttribute()]
    public virtual Decimal CashDiscountPercent {[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      return this.CashDiscount * 100;
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    set {
      this.CashDiscount = value / 100;
    }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObjectCollection<PaymentTerms> collection, String name)
    {
      // The collection is required: its Owner becomes this entity's owner, DaysCredit defaults to
      // 30, and the new terms add themselves to it.
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }

      OnCreate(collection.Owner);
      this.Name = name;
      this.DaysCredit = 30;
      collection.Add(this);
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [TransactionalAttribute(TransactionMode.Default)]
    public new PaymentTerms GetSnapshot()
    {
      // The cast holds because a read-only PaymentTerms returns itself, and CreateSnapshot builds
      // copies from this object's own source type.
      return (PaymentTerms)base.GetSnapshot();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [TransactionalAttribute(TransactionMode.Default)]
    public new PaymentTerms CreatePrivateSnapshot()
    {
      // The cast holds because CreateSnapshot creates an object of this object's source type.
      return (PaymentTerms)base.CreatePrivateSnapshot();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected PaymentTerms()
    {
    }
  }
}
