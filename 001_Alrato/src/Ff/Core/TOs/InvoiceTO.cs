/*
 * Builds an InvoiceInfo by filling the shared sales-document fields through the base helper and
 * then adding the due date, the delivery date and the delivery address, which maps to null when
 * absent.
 */
using Alrato.Common.CommonService;
using Alrato.Ff.Core.Entities;
namespace Alrato.Ff.Core.TOs
{
    public class InvoiceTO : SalesDocumentTO
    {
        public static InvoiceInfo MapToDTO(Invoice invoice)
        {
            var returnValue = new InvoiceInfo();
            SalesDocumentInfo salesDocumentDTO = returnValue;
            FillSalesDocumentDTO(invoice, ref salesDocumentDTO);
            returnValue.DueDate = invoice.DateDue;
            returnValue.DeliveryAddress = AddressTO.MapToDTO(invoice.DeliveryAddress);
            returnValue.DeliveryDate = invoice.DeliveryDate;

            return returnValue;
        }
    }
}
