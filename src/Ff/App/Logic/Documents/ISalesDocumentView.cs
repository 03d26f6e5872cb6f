/*
 * Shared contract for sales documents, exposing summary, per-item calculation and cost summary
 * controllers alongside a sales-typed Controller.
 */
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ISalesDocumentView : IVoucherView, IControlView, IItemsDocumentView
  {
    SalesDocumentController Controller { get; }
    SalesDocumentSummaryController Summary { get; }
    SalesItemCalculationController SalesItemsCalculation { get; }
    DocumentCostSummaryController DocumentCostSummaryController { get; }
  }
}
