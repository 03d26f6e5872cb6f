/*
 * Email compose form with sender, recipient, subject and body strings. It has copy, read-receipt,
 * delivery-notification and blind-copy flags, and pickers filled from two email address
 * collections.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ISendEmailView : IView
	{
		SendEmailController Controller { get; }

		string Sender { get; set; }
		string Recipient { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		
		bool DocumentIsCopy { get; set; }
		
		bool RequestReadReceipt { get; set; }
		bool RequestDeliveryNotifications { get; set; }
		bool SendBlindCopyToSender { get; set; }

		void LoadSenderAddresses(DataObjectCollection<EmailAddress> emailAddresses);
		void LoadReceipientAddresses(DataObjectCollection<EmailAddress> emailAddresses);

	    /// <summary>
	    /// Cancellation-notes checkbox value; ShowCheckCancellation sets whether the checkbox is
	    /// visible.
	    /// </summary>
	    bool CheckCancellationNotes { get; set; }
        void ShowCheckCancellation(bool visiblity);
	}
}
