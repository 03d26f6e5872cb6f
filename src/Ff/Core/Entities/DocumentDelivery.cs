namespace Alrato.Ff.Core.Entities
	{
	/// <summary>
	/// Defines how the document is to be sent.
	/// </summary>
	public enum DocumentDelivery
		{
		/// <summary>
		/// Denotes that the document is to be sent by postal mail.
		/// </summary>
		PostalMail = 0,

		/// <summary>
		/// Denotes that the document is to be sent by fax.
		/// </summary>
		Fax,

		/// <summary>
		/// Denotes that the document is to be delivered by hand.
		/// </summary>
		ByHand,

		/// <summary>
		/// Denotes that the document is to be sent by Email.
		/// </summary>
		Email
		}
	}
