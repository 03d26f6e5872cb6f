/*
 * Maps one sales item to a sales line DTO, copying its gross, net and VAT totals, date, product
 * code, quantity, description and unit code.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Common;
using Alrato.Common.CommonService;

namespace Alrato.Ff.Core.TOs
{
    public class SalesItemTO
    {
        public static SalesLineInfo MapToDTO(SalesItem item)
        {
            SalesLineInfo dto = new SalesLineInfo();
            dto.Amount = item.GrossTotal;
            dto.Date = item.ProductDate;
            dto.NetAmount = item.NetTotal;
            dto.ProductNumber = item.ProductCode;
            dto.Quantity = item.Quantity;
            dto.Text = item.Description;
            dto.UnitCode = item.UnitCode;
            dto.VatAmount = item.VatTotal;
            // Recomputed as unit net price times quantity, e.g. 12.50 × 4 = 50, rather than taken
            // from a stored total.
            dto.NetBeforeDiscount = item.UnitPriceNet * item.Quantity;
            return dto;
        }
    }
}
