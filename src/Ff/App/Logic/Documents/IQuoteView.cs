/*
 * Quote editor with quote-typed items and a delivery address chooser. It adds a SetStatus overload
 * for QuotesStatus next to the inherited one for DocumentStatus, so both must be implemented.
 */
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IQuoteView : IDocumentView, IVoucherView, ISalesDocumentView, IItemsDocumentView
  {
    QuoteController Controller { get; }
    QuoteItemsController Items { get; }
    AddressChooserController DeliveryAddressChooser { get; }
    void SetStatus(QuotesStatus status);
  }
}
