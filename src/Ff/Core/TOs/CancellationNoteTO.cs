/*
 * Builds the cancellation-note transfer object. The base-class helper fills the shared
 * sales-document fields first. Negative totals are then flipped, and the credited invoice number,
 * original invoice date and delivery address are added.
 */
namespace Alrato.Ff.Core.TOs
{
    #region Using Directives

    using System;
    using System.Runtime.CompilerServices;
    using Alrato.Common.CommonService;

    #endregion

    public class CancellationNoteTo : SalesDocumentTO
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CancellationNoteInfo MapToDTO(Entities.CancellationNote cancellationNote)
        {
            var dto = new CancellationNoteInfo();
            // A ref argument must be a variable of exactly the parameter's type, so the new object
            // is passed through a SalesDocumentInfo-typed alias.
            SalesDocumentInfo target = dto;
            FillSalesDocumentDTO(cancellationNote, ref target);
            //reverse prices when creditment has to be reversed
            if (dto.Amount < 0)
            {
                // Header totals are forced non-negative, while each line's values change sign
                // instead. A line of -20 becomes 20 and a line of 5 becomes -5.
                dto.Amount = Math.Abs(dto.Amount);
                dto.NetAmount = Math.Abs(dto.NetAmount);
                dto.VatAmount = Math.Abs(dto.VatAmount);
                dto.NetBeforeDiscount = Math.Abs(dto.NetBeforeDiscount);
                foreach (SalesLineInfo line in dto.Lines)
                {
                    line.Amount = -line.Amount;
                    line.VatAmount = -line.VatAmount;
                    line.NetAmount = -line.NetAmount;
                    line.NetBeforeDiscount = -line.NetBeforeDiscount;
                }
            }
            dto.CreditedInvoiceNumber = cancellationNote.OriginalInvoiceNumber.ToString();
            dto.OriginalInvoiceDate = cancellationNote.OriginalInvoiceDate;
            dto.DeliveryAddress = AddressTO.MapToDTO(cancellationNote.DeliveryAddress);
            return dto;
        }
    }
}
