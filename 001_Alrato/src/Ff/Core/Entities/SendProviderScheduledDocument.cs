using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a <see cref="SendProviderScheduledDocument"/> entity.
	/// </summary>
	[Serializable]
	public abstract class SendProviderScheduledDocument : OwnedEntity
	{
		#region Properties

		/// <summary>
		/// Gets or sets the id of the sendProviderInfo.
		/// </summary>
		/// <value>The sendProviderInfo identifier.</value>
		public abstract string SendProvider { get; [CoverMethod] set; }

		/// <summary>
		/// Gets or sets the document which shall be delivered.
		/// </summary>
		/// <value>The document.</value>
		public abstract Document Document { get; [CoverMethod] set; }

		#endregion

		#region DataObject methods

		/// <summary>
		/// Called when creating a new <see cref="SendProviderScheduledDocument"/> within the specified <see cref="IDataObject"/>.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="sendProviderId">The send provider identifier.</param>
		/// <param name="document">The document.</param>
		[CoverMethod]
		protected virtual void OnCreate(IDataObject owner, string sendProviderId, Document document)
		{
			// The owner is attached first, then the provider id and document are recorded.
			this.OnCreate(owner);
			SendProvider = sendProviderId;
			Document = document;
		}

		/// <summary>
		/// Called when creating a new <see cref="SendProviderScheduledDocument"/> within the specified collection.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <param name="sendProviderId">The send provider identifier.</param>
		/// <param name="document">The document.</param>
		[CoverMethod]
		protected virtual void OnCreate(DataObjectCollection<SendProviderScheduledDocument> collection, string sendProviderId, Document document)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			// The collection's owner becomes the owner of the entry before it is added to the
			// collection.
			this.OnCreate(collection.Owner, sendProviderId, document);

			collection.Add(this);
		}

		#endregion
	}
}
