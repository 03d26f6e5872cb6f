using System;
using System.Web;
using Alrato.Ff.Core.Entities;
using Alrato.Common;
using Alrato.Ff.Localization;
using Alrato.Common.CommonService;

namespace Alrato.Ff.Core.TOs
{
    public class CreditNoteTO : SalesDocumentTO
    {
        /// <summary>
        /// Fills the shared sales-document fields, then turns a negative credit-note total positive
        /// and records which invoice was credited. A reminder's history sends a cancellation note
        /// through here too.
        /// </summary>
        public static  CreditNoteInfo MapToDTO(SalesDocument creditNote)
        {
            CreditNoteInfo dto = new CreditNoteInfo();
            SalesDocumentInfo dtoSalesDocument = dto;
            FillSalesDocumentDTO(creditNote, ref dtoSalesDocument);
            // swap amounts from negative to positive
            if (dtoSalesDocument.Amount < 0)
            {
                dtoSalesDocument.Amount = Math.Abs(dtoSalesDocument.Amount);
                dtoSalesDocument.NetAmount = Math.Abs(dtoSalesDocument.NetAmount);
                dtoSalesDocument.VatAmount = Math.Abs(dtoSalesDocument.VatAmount);
                dtoSalesDocument.NetBeforeDiscount = Math.Abs(dtoSalesDocument.NetBeforeDiscount);
                foreach (SalesLineInfo dl in dtoSalesDocument.Lines)
                {
                    dl.Amount = -dl.Amount;
                    dl.VatAmount = -dl.VatAmount;
                    dl.NetAmount = -dl.NetAmount;
                    dl.NetBeforeDiscount = -dl.NetBeforeDiscount;
                }
            }
            // If several related invoices exist, the last one enumerated sets the credited number.
            foreach (Voucher voucher in creditNote.GetAllRelatedDocuments())
			{
				if (voucher is Invoice)
				{
					dto.CreditedInvoiceNumber = voucher.Number.ToString();
				}
			}
			
			return dto;
        }

    }
}
