/*
 * Copies a sales document into a SalesDocumentInfo transfer object: the header fields, the mapped
 * address and customer, one line per item, and total lines for rounding and for each sales
 * account's net and VAT.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Alrato.Common.CommonService;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.TOs
{
    public class SalesDocumentTO
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillSalesDocumentDTO(SalesDocument salesDocument, ref SalesDocumentInfo target)
        {
            // target is passed by ref so the assignments reach the caller's variable even if
            // SalesDocumentInfo is a value type.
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
            // VAT is derived as gross minus net, e.g. 125 - 100 = 25.
            target.VatAmount = salesDocument.GrossTotal - salesDocument.NetTotal;
            target.NetBeforeDiscount = salesDocument.NetTotalBeforeDiscount;
            
            if(salesDocument.Items != null)
            {
                // Lines are placed by each item's Index, so the indexes must run from 0 to Count -
                // 1; an item that is not a SalesItem reaches MapToDTO as null.
                target.Lines = new SalesLineInfo[salesDocument.Items.Count];
                foreach (Item item in salesDocument.Items)
                {
                    target.Lines[item.Index] = SalesItemTO.MapToDTO((item as SalesItem));
                }
            }

            List<TotalLineInfo> totals = new List<TotalLineInfo>();

            // A rounding total line comes first, and only when the rounding amount is not zero.
            if (salesDocument.RoundingAmount != 0)
            {
                totals.Add(new TotalLineInfo {
                    Rounding = salesDocument.RoundingAmount
                });
            }
            
            // Then comes one total line per sales account key, carrying that account's net and VAT
            // amounts.
            foreach(KeyValuePair<string, VatSpecifiedAmount> pair in salesDocument.VatSpecificationPerSalesAccount)
            {
                totals.Add(new TotalLineInfo
                {
                    NetAmount = pair.Value.Net,
                    VatAmount = pair.Value.Vat,
                    SalesAccount = pair.Key
                });
            }

            target.Totals = totals.ToArray();
        }
    }
}
