/*
 * Copies the fields shared by all sales documents from the entity into an existing transfer
 * object. This covers header amounts, party and language data, one mapped line per item, and a
 * totals array built from the rounding amount and the VAT split per sales account.
 */
namespace Alrato.Ff.Core.TOs
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Alrato.Common.CommonService;

    #endregion

    public class SalesDocumentTO
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillSalesDocumentDTO(Entities.SalesDocument salesDocument, ref SalesDocumentInfo target)
        {
            target.Address = AddressTO.MapToDTO(salesDocument.Address);
            target.Amount = salesDocument.RoundedTotal;
            target.Currency = salesDocument.Currency.IsoCode;
            target.Date = salesDocument.Date;
            target.Debtor = CustomerTO.MapToDTO(salesDocument.Customer);
            target.DebtorReference = salesDocument.CustomerReference;
            target.LanguageCode = salesDocument.Language.Culture.Name.ToUpper();
            target.Name = salesDocument.Name;
            target.NetAmount = salesDocument.NetTotal;
            target.Number = salesDocument.Number;
            // VAT is derived rather than read: a gross total of 121 and a net total of 100 give
            // 21.
            target.VatAmount = salesDocument.GrossTotal - salesDocument.NetTotal;
            target.NetBeforeDiscount = salesDocument.NetTotalBeforeDiscount;
            
            // When Items is null, Lines is left as it was on the target.
            if (salesDocument.Items != null)
            {
                // Lines are placed by each item's Index, not by enumeration order. Indexes must
                // therefore fall within 0..Count-1, and a repeated Index overwrites an earlier
                // line and leaves another slot null.
                target.Lines = new SalesLineInfo[salesDocument.Items.Count];
                foreach (var item in salesDocument.Items)
                {
                    target.Lines[item.Index] = SalesItemTO.MapToDTO(item as Entities.SalesItem);
                }
            }
            var totals = new List<TotalLineInfo>();
            // A rounding line is added first and only when the rounding is non-zero. One net/VAT
            // line per sales account follows.
            if (salesDocument.RoundingAmount != 0)
                totals.Add(new TotalLineInfo { Rounding = salesDocument.RoundingAmount });
            foreach (var total in salesDocument.VatSpecificationPerSalesAccount)
            {
                totals.Add(new TotalLineInfo
                    {
                        NetAmount = total.Value.Net,
                        VatAmount = total.Value.Vat,
                        SalesAccount = total.Key,
                    });
            }
            target.Totals = totals.ToArray();
        }
    }
}
