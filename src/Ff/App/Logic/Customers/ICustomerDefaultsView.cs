/*
 * Exposes the customer defaults screen's own controller and one controller per option panel. These
 * cover invoice, cancellation note, credit note, quote, sales order and delivery note options,
 * plus document price, VAT and language options.
 */
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Settings;

namespace Alrato.Ff.App.Logic.Customers
{
  public interface ICustomerDefaultsView : IWin32Window, IView, IControlView
  {
    CustomerDefaultsController Controller { get; }
    InvoiceOptionsController InvoiceOptions { get; }
    CancellationNoteOptionsController CancellationNoteOptions { get; }
    CreditNoteOptionsController CreditNoteOptions { get; }
    QuoteOptionsController QuoteOptions { get; }
    SalesOrderOptionsController SalesOrderOptions { get; }
    DeliveryNoteOptionsController DeliveryNoteOptions { get; }
    SalesDocumentPriceOptionsController DocumentPriceOptions { get; }
    SalesDocumentVatOptionsController DocumentVatOptions { get; }
    GeneralOptionsController DocumentLanguageOptions { get; }
  }
}
