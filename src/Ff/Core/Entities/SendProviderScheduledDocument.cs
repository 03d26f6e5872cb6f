/*
 * A document scheduled for a send provider, stored with the provider's id and the document under
 * an owner object. The collection overload sets this entity up under the collection's owner, then
 * adds it to the collection.
 */
using System;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
  public abstract class SendProviderScheduledDocument : OwnedEntity
  {
    public abstract String SendProvider
    {
      get;
      set;
    }

    public abstract Document Document
    {
      get;
      set;
    }

    protected virtual void OnCreate(DataObjects.NET.IDataObject owner,
      String sendProviderId, Document document)
    {
      OnCreate(owner);
      SendProvider = sendProviderId;
      Document = document;
    }

    /// <summary>
    /// A null collection throws before the owner is set.
    /// </summary>
    protected virtual void OnCreate(Alrato.Data.Entities.DataObjectCollection<SendProviderScheduledDocument> collection,
      String sendProviderId, Document document)
    {
      if (collection == null)
        throw new ArgumentNullException("collection");
      OnCreate(collection.Owner, sendProviderId, document);
      collection.Add(this);
    }
  }
}
