/*
 * Credit note view merging the document, voucher, sales and items contracts, with Controller and
 * Items narrowed to credit-note types.
 */
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ICreditNoteView : IDocumentView, IVoucherView, ISalesDocumentView, IItemsDocumentView
  {
    CreditNoteController Controller { get; }
    CreditNoteItemsController Items { get; }
  }
}
