/*
 * Maps an invoice to an invoice DTO by filling the shared sales-document fields through the base
 * helper, then adding due date, delivery address and delivery date.
 */
using System.Web;
using Alrato.Common;
using Alrato.Ff.Core.Entities;
using Alrato.Common.CommonService;

namespace Alrato.Ff.Core.TOs
{
    public class InvoiceTO : SalesDocumentTO
    {
        public static InvoiceInfo MapToDTO(Invoice invoice)
        {
            InvoiceInfo dto = new InvoiceInfo();
            // A ref argument must match the parameter type exactly, so the upcast reference is
            // passed; the helper writes into the same object.
            SalesDocumentInfo dtoSalesDocument = dto;
            FillSalesDocumentDTO(invoice, ref dtoSalesDocument);

            dto.DueDate = invoice.DateDue;
            dto.DeliveryAddress = AddressTO.MapToDTO(invoice.DeliveryAddress);
            dto.DeliveryDate = invoice.DeliveryDate;
            
            return dto;
        }
    }
}
