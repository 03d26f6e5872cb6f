/*
 * Sales item grid adding VAT groups loaded for a VAT zone and date, a VAT mode switch, and
 * currency formats that include a detailed edit mask.
 */
using System;
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ISalesItemsView : IView, IControlView, IItemsView
  {
    void LoadVatGroups(IEnumerable<VatGroup> vatGroups, VatZone vatZone, DateTime date);
    void SetVatMode(VatMode mode);
    void SetCurrencyFormat(string formatString, string editMask, string editMaskDetailed);
  }
}
