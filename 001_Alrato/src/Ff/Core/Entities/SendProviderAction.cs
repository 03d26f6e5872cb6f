using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
	/// <summary>
	/// Represents a <see cref="SendProviderAction"/>.
	/// </summary>
	[Serializable]
	public abstract class SendProviderAction : OwnedEntity
	{
		#region Properties

		/// <summary>
		/// Gets or sets the id of the <see cref="SendProvider"/>.
		/// </summary>
		/// <value>The send provider.</value>
		public abstract string SendProvider { get; [CoverMethod] set; }

		/// <summary>
		/// Gets the action time.
		/// </summary>
		/// <value>The action time.</value>
		public abstract DateTime ActionTime { get; [CoverMethod] set; }

		#endregion

		#region DataObject methods

		/// <summary>
		/// Called when creating a new <see cref="SendProviderAction"/> to attach it to the specified owner.
		/// </summary>
		/// <param name="owner">The owner.</param>
		/// <param name="sendProviderId">The id of the send provider.</param>
		/// <param name="actionTime">The action time.</param>
		[CoverMethod]
		protected virtual void OnCreate(IDataObject owner, string sendProviderId, DateTime actionTime)
		{
			// The owner is attached first, then the provider id and time are recorded.
			this.OnCreate(owner);
			SendProvider = sendProviderId;
			ActionTime = actionTime;
		}

		/// <summary>
		/// Called when creating a new <see cref="SendProviderAction"/> within the specified collection.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <param name="sendProviderId">The id of the send provider.</param>
		/// <param name="actionTime">The action time.</param>
		[CoverMethod]
		protected virtual void OnCreate(DataObjectCollection<SendProviderAction> collection, string sendProviderId, DateTime actionTime)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}

			// The collection's owner becomes the owner of the action before it is added to the
			// collection.
			this.OnCreate(collection.Owner, sendProviderId, actionTime);

			collection.Add(this);
		}

		#endregion
	}
}
