/*
 * Maps a cancellation note entity to its CancellationNoteInfo transfer object. The shared sales
 * document fields are filled first, then signs are adjusted for a negative note, and finally the
 * fields specific to a cancellation note are copied.
 */
using System;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.TOs
{
    public class CancellationNoteTo : SalesDocumentTO
    {
        public static CancellationNoteInfo MapToDTO(CancellationNote cancellationNote)
        {
            var cancellationNoteInfo = new CancellationNoteInfo();

            var salesDocumentInfo = cancellationNoteInfo as SalesDocumentInfo;
            // The new info object is passed through its SalesDocumentInfo view, so the shared
            // filler writes the common fields, and the code below reads and edits them through
            // that same reference.
            FillSalesDocumentDTO(cancellationNote, ref salesDocumentInfo); // fill salesDocument with informations from salesDocument

            if (salesDocumentInfo.Amount < 0)
            {
                // Trick för att visa negativa tal på avier
                salesDocumentInfo.Amount = Math.Abs(salesDocumentInfo.Amount);
                salesDocumentInfo.NetAmount = Math.Abs(salesDocumentInfo.NetAmount);
                salesDocumentInfo.VatAmount = Math.Abs(salesDocumentInfo.VatAmount);
                salesDocumentInfo.NetBeforeDiscount = Math.Abs(salesDocumentInfo.NetBeforeDiscount);
                foreach (var lineInfo in salesDocumentInfo.Lines)
                {
                    lineInfo.Amount = -lineInfo.Amount;
                    lineInfo.VatAmount = -lineInfo.VatAmount;
                    lineInfo.NetAmount = -lineInfo.NetAmount;
                    lineInfo.NetBeforeDiscount = -lineInfo.NetBeforeDiscount;
                }
            }
            cancellationNoteInfo.CreditedInvoiceNumber = cancellationNote.OriginalInvoiceNumber.ToString();
            cancellationNoteInfo.OriginalInvoiceDate = cancellationNote.OriginalInvoiceDate;
            cancellationNoteInfo.DeliveryAddress = AddressTO.MapToDTO(cancellationNote.DeliveryAddress);
            return cancellationNoteInfo;
        }
    }
}
