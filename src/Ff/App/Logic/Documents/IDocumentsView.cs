/*
 * Composite view with one controller per document type: credit note, invoice, delivery note, sales
 * order, quote and reminder. GetController picks the controller matching a given Document, and two
 * flags report whether the credit note and reminder controllers can serve send providers.
 */
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IDocumentsView : IWin32Window, IView, IControlView, ICompositeView
  {
    CreditNoteController CreditNoteController { get; }  
    InvoiceController InvoiceController { get; }
    DeliveryNoteController DeliveryNoteController { get; }
    SalesOrderController SalesOrderController { get; }
    QuoteController QuoteController { get; }
    ReminderController ReminderController { get; }
    DocumentController GetController(Alrato.Ff.Core.Entities.Document document);
    bool CreditNoteControllerIsAvailableForSendProviders { get;  }
    bool ReminderControllerIsAvailableForSendProviders { get;  }
  }
}
