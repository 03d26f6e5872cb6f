/*
 * A priced item line: VAT group and code, unit prices, a discount and totals.
 */
using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A priced item line.
    /// </summary>
    public interface ISalesItem : IItem
    {
        IVatGroup VatGroup { get; set; }
        IVatCode VatCode { get; }
        decimal Discount { get; set; }
        decimal UnitPriceNet { get; set; }
        decimal UnitPriceGross { get; set; }
        /// <summary>
        /// Net and gross unit prices can be set; the VAT share and the line totals can only be
        /// read.
        /// </summary>
        decimal UnitPriceVat { get; }
        decimal NetTotal { get; }
        decimal GrossTotal { get; }
        decimal VatTotal { get; }
        DateTime? ProductDate { get; set; }
    }
}
