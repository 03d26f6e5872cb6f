/*
 * Sales order editor with its typed controller and a delivery address chooser.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface ISalesOrderView : IDocumentView, IVoucherView, ISalesDocumentView, IItemsDocumentView
  {
    SalesOrderController Controller { get; }
    AddressChooserController DeliveryAddressChooser { get; }
  }
}
