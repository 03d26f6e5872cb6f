/*
 * Defines a persisted transfer of an amount from one account entry to another. The collection
 * overload of OnCreate rejects a null collection and calls the owner overload, which runs the base
 * owner setup and then sets both entries and Amount. The transfer is added to the collection only
 * after those fields are set.
 */
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;
using System;

namespace Alrato.Ff.Core.Entities
{
  public abstract class AccountEntryTransfer : OwnedEntity
  {
    public abstract IAccountEntry FromEntry { get; set; }

    public abstract IAccountEntry ToEntry { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(IDataObject owner, IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
    {
      OnCreate(owner);
      FromEntry = fromEntry;
      ToEntry = toEntry;
      Amount = amount;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(DataObjectCollection<AccountEntryTransfer> collection, IAccountEntry fromEntry, IAccountEntry toEntry, decimal amount)
    {
      if (collection == null) {
        throw new ArgumentNullException("collection");
      }

      OnCreate(collection.Owner, fromEntry, toEntry, amount);
      collection.Add(this);
    }

    public abstract decimal Amount { get; set; }
  }
}
