/*
 * An action of a send provider, recorded for an owner object: the provider's id as a string and
 * the time of the action. The collection overload runs the owner overload with the collection's
 * owner and then adds the new action to that collection.
 */
using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
  public abstract class SendProviderAction : OwnedEntity
  {
    public abstract String SendProvider
    {
      get;
      set;
    }

    public abstract DateTime ActionTime
    {
      get;
      set;
    }

    protected virtual void OnCreate(IDataObject owner, String sendProviderId,
      DateTime actionTime)
    {
      OnCreate(owner);
      SendProvider = sendProviderId;
      ActionTime = actionTime;
    }

    /// <summary>
    /// A null collection throws before any owner setup runs.
    /// </summary>
    protected virtual void OnCreate(DataObjectCollection<SendProviderAction> collection,
      String sendProviderId, DateTime actionTime)
    {
      if (collection == null)
        throw new ArgumentNullException("collection");
      OnCreate(collection.Owner, sendProviderId, actionTime);
      collection.Add(this);
    }
  }
}
