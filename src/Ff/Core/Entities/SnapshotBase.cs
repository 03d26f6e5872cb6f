/*
 * Base for entities that can be frozen into snapshots. A snapshot links back to its root through
 * Original, and public snapshots are kept in the root's Snapshots collection and marked read-only.
 * Private snapshots stay editable and may have only one referer. LastChange changes when a field
 * typed as a SnapshotBase changes. GetSnapshot uses LastChange to decide whether the newest public
 * snapshot can be reused or a new one must be made.
 */
namespace Alrato.Ff.Core.Entities
{
  using System;
  using DataObjects.NET;
  using DataObjects.NET.Attributes;
  using DataObjects.NET.ObjectModel;
  using Alrato.Data.Entities;

  [Abstract]
  public abstract class SnapshotBase : OwnedEntity
  {
    public abstract DateTime LastChange
    {
      get;
    }

    public abstract bool IsReadOnly
    {
      get;
    }

    [BlockDeletion]
    [Nullable]
    public abstract SnapshotBase Original
    {
      get;
      set;
    }

    [ChangesTracking(ChangesTrackingMode.Independent)]
    [ItemType(typeof(SnapshotBase))]
    public abstract DataObjectCollection<SnapshotBase> Snapshots
    {
      get;
    }

    [NotPersistent]
    public virtual bool IsSnapshot
    {
      get
      {
        return Original != null;
      }
    }

    [NotPersistent]
    public virtual bool IsPrivateSnapshot
    {
      get
      {
        if (!IsSnapshot)
          return false;
        return !IsReadOnly;
      }
    }

    /// <summary>
    /// Follows Original until it reaches an object without one; for an object that is not a
    /// snapshot, this returns the object itself.
    /// </summary>
    public virtual SnapshotBase GetOriginal()
    {
      SnapshotBase orginal = this;
      while (orginal.Original != null)
      {
        orginal = orginal.Original;
      }
      return orginal;
    }

    [Transactional(TransactionMode.ReuseExisting)]
    public SnapshotBase GetSnapshot()
    {
      SnapshotBase snapshot = null;
      // The work runs in a nested transaction inside the transaction that already exists.
      Session.ExecTransactionally(TransactionMode.CreateNested, () => snapshot = getSnapshotInner());
      return snapshot;
    }

    private SnapshotBase getSnapshotInner()
    {
      // A read-only object is already a public snapshot and is returned as it is. Otherwise the
      // last public snapshot is reused if its LastChange equals this one's, and a new one is
      // created if not.
      if (IsReadOnly)
        return this;
      if (Snapshots.Count > 0)
      {
        SnapshotBase snapshot = Snapshots[Snapshots.Count - 1];
        if (snapshot.LastChange == LastChange)
          return snapshot;
      }
      return CreateSnapshot(false);
    }

    [Transactional(TransactionMode.ReuseExisting)]
    public virtual SnapshotBase CreatePrivateSnapshot()
    {
      SnapshotBase snapshot = null;
      Session.ExecTransactionally(TransactionMode.CreateNested, () => snapshot = CreateSnapshot(true));
      return snapshot;
    }

    protected virtual SnapshotBase CreateSnapshot(bool @private)
    {
      SnapshotBase snapshot = (SnapshotBase)Session.CreateObject(Type.SourceType, Owner);
      // A snapshot of a snapshot points to the same Original, so a snapshot is always one step
      // from its root.
      snapshot.Original = IsSnapshot ? Original : this;
      // Copy references to snapshots
      foreach (Field field in Type.Fields)
      {
        if (field.DeclaredField.Type.SourceType.IsSubclassOf(typeof(SnapshotBase)))
        {
          snapshot.SetProtectedProperty(field.Name, GetProperty(field.Name));
        }
      }
      // The snapshot takes this object's LastChange, which lets getSnapshotInner later tell
      // whether it is still current.
      snapshot.SetProtectedProperty(PropertyNames.LastChange, LastChange);
      // Only public snapshots join Snapshots and become read-only; private ones stay editable and
      // are not listed.
      if (!@private)
      {
        Snapshots.Add(snapshot);
        snapshot.SetProtectedProperty(PropertyNames.IsReadOnly, true);
      }
      return snapshot;
    }

    protected override void OnPropertyChanged(string name, Culture culture, object value)
    {
      // Only fields typed as a SnapshotBase are checked. On a read-only snapshot such a change
      // throws ObjectIsLockedException, except during a data upgrade. On an editable object it
      // moves LastChange to now, so the next GetSnapshot builds a new snapshot.
      if (!IsRemoving && Type.Fields[name].DeclaredField.Type.SourceType.IsSubclassOf(typeof(SnapshotBase)))
      {
        if (IsReadOnly)
        {
          if (!DataConnectionBase.IsUpgrading)
            throw new Exceptions.ObjectIsLockedException(this);
        }
        else
          SetProtectedProperty(PropertyNames.LastChange, DateTime.Now);
      }
      base.OnPropertyChanged(name, culture, value);
    }

    protected override void OnSetProperty(string name, Culture culture, object value)
    {
      // A private snapshot that already has a referer cannot gain another, so it is never shared.
      // For example, raising Referers from 1 to 2 throws PrivateSnapshotIsAlreadyInUseException.
      if (name == PropertyNames.Referers && IsPrivateSnapshot && Referers > 0 && Convert.ToInt32(value) > Referers)
      {
        throw new Exceptions.PrivateSnapshotIsAlreadyInUseException();
      }

      base.OnSetProperty(name, culture, value);
    }

    protected override bool IgnoreReferer(string propertyName, DataObject referer)
    {
      // Snapshots that refer to this object through its Snapshots collection are not counted as
      // referers.
      if (propertyName == PropertyNames.Snapshots && referer is SnapshotBase)
        return true;
      return base.IgnoreReferer(propertyName, referer);
    }
  }
}
