/*
 * Delivery note view: an items-bearing voucher view with typed items, its own controller and a
 * billing address chooser.
 */
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IDeliveryNoteView : IVoucherView, IControlView, IItemsDocumentView
  {
    DeliveryNoteItemsController Items { get; }
    DeliveryNoteController Controller { get; }
    AddressChooserController BillingAddressChooser { get; }
  }
}
