using System.Runtime.CompilerServices;

using DataObjects.NET;
using DataObjects.NET.Attributes;

using Alrato.Common;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// A quote line that can be marked as possibly required.
    /// </summary>
    public abstract class QuoteItem : SalesItem
    {
        /// <summary>
        /// Potentially required items are included in totals as 0, but might be copied when dealled into
        /// salesorders, invoices, etc.
        /// </summary>
        public abstract bool PossiblyRequired
        {
            get; set;
        }

        #region Overrides
        /// <summary>
        /// Returns the total of this item
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override decimal CalculateTotal(VatComponent conversionMode)
        {
            // Possibly required lines add nothing to the quote total but remain on the item.
            if (!PossiblyRequired) return base.CalculateTotal(conversionMode);
            return 0M;
        }
        #endregion
    }
}
