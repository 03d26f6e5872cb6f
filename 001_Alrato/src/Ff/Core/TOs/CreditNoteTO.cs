/*
 * Builds a CreditNoteInfo from a credit note. The shared sales-document fields are filled through
 * the base helper, the signs of the totals and lines are flipped when the total is negative, and
 * the number of a related invoice is recorded.
 */
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;
using System;
namespace Alrato.Ff.Core.TOs
{
    public class CreditNoteTO : SalesDocumentTO
    {
        public static CreditNoteInfo MapToDTO(CreditNote creditNote)
        {
            var returnValue = new CreditNoteInfo();
            // FillSalesDocumentDTO takes a SalesDocumentInfo by ref, so the new DTO goes in
            // through a base-typed variable and the sign handling below reads back through it.
            SalesDocumentInfo salesDocumentDTO = returnValue;
            FillSalesDocumentDTO(creditNote, ref salesDocumentDTO);

            // When the total is negative, Math.Abs makes each total positive, while every line
            // amount is negated. A line at -10 becomes 10, and a line at 5 becomes -5.
            if (salesDocumentDTO.Amount < 0)
            {
                salesDocumentDTO.Amount = Math.Abs(salesDocumentDTO.Amount);
                salesDocumentDTO.NetAmount = Math.Abs(salesDocumentDTO.NetAmount);
                salesDocumentDTO.VatAmount = Math.Abs(salesDocumentDTO.VatAmount);
                salesDocumentDTO.NetBeforeDiscount = Math.Abs(salesDocumentDTO.NetBeforeDiscount);
                foreach (SalesLineInfo salesLineInfo in salesDocumentDTO.Lines)
                {
                    salesLineInfo.Amount = -salesLineInfo.Amount;
                    salesLineInfo.VatAmount = -salesLineInfo.VatAmount;
                    salesLineInfo.NetAmount = -salesLineInfo.NetAmount;
                    salesLineInfo.NetBeforeDiscount = -salesLineInfo.NetBeforeDiscount;
                }
            }

            // If several related documents are invoices, the last one visited sets
            // CreditedInvoiceNumber; with none, it stays unset.
            foreach (Voucher voucher in creditNote.GetAllRelatedDocuments())
                if (voucher is Invoice)
                    returnValue.CreditedInvoiceNumber = voucher.Number.ToString();

            return returnValue;
        }
    }
}
