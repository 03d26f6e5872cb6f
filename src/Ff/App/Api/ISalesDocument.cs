/*
 * An item document whose lines are priced, with totals, a discount and VAT settings.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A document with priced item lines.
    /// </summary>
    public interface ISalesDocument : IItemsDocument
    {
        /// <summary>
        /// Hides the base AppendItem and Items, so callers get sales lines without casting.
        /// </summary>
        new ISalesItem AppendItem();
        new ICollection<ISalesItem> Items { get; }
        decimal NetTotalBeforeDiscount { get; }
        decimal NetTotal { get; }
        decimal GrossTotalBeforeDiscount { get; }
        decimal GrossTotal { get; }
        decimal VatTotal { get; }
        decimal Discount { get; set; }
        IVatZone VatZone { get; }
        VatMode VatMode { get; }
    }
}
