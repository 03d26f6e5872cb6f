/*
 * Handles a payment difference. It lists invoice entries with their discounts, shows the
 * correction amount and records whether a correction entry should be created.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using System.Collections.Generic;

namespace Alrato.Ff.App.Logic.Journal
{
  public interface IRegisterPaymentAssignDifferenceView : IView, IControlView
  {
    RegisterPaymentAssignDifferenceController Controller { get; }
    bool CreateCorrectionEntry { get; set; }
    void LoadInvoices(List<DiscountSpecifiedAccountEntry> invoiceEntries);
    void SetCorrectionAmount(decimal correctionAmount);
  }
}
