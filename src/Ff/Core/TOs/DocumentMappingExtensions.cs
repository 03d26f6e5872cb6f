using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.TOs
{
    /// <summary>
    /// Lets a document map itself to the data sent to the send provider, e.g.
    /// invoice.MapToDTO(); each call is the mapping of the document's TO class.
    /// </summary>
    public static class DocumentMappingExtensions
    {
        public static InvoiceInfo MapToDTO(this Invoice invoice)
        {
            return InvoiceTO.MapToDTO(invoice);
        }

        public static CreditNoteInfo MapToDTO(this CreditNote creditNote)
        {
            return CreditNoteTO.MapToDTO(creditNote);
        }

        public static CancellationNoteInfo MapToDTO(this CancellationNote cancellationNote)
        {
            return CancellationNoteTo.MapToDTO(cancellationNote);
        }

        public static ReminderInfo MapToDTO(this Reminder reminder)
        {
            return ReminderTO.MapToDTO(reminder);
        }
    }
}
