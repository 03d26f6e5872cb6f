/*
 * Invoice editor adding a delivery address chooser and a PaymentTermsChanged notification to the
 * sales document contracts.
 */
using Alrato.Ff.App.Logic.Shared;
namespace Alrato.Ff.App.Logic.Documents
{
  public interface IInvoiceView : IDocumentView, IVoucherView, ISalesDocumentView, IItemsDocumentView
  {
    InvoiceController Controller { get; }
    AddressChooserController DeliveryAddressChooser { get; }
    void PaymentTermsChanged();
  }
}
