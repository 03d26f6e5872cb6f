namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// What a plug-in sees of the application: its actions, the areas of the main window, reporting
    /// and the documents of the current company profile.
    /// </summary>
    public interface IApplication
    {
        IPluginCatalog Plugins { get; }
        IActionCatalog Actions { get; }
        IReporting Reporting { get; }
        IGuiAreaCollection GuiAreas { get; }

        /// <summary>
        /// Runs the action in one transaction of the application's session.
        /// </summary>
        void RunInTransaction(TransactionalActionHandler action);

        IInvoiceRepository Invoices { get; }
        ICreditNoteRepository CreditNotes { get; }
        IQuoteRepository Quotes { get; }
        ISalesOrderRepository SalesOrders { get; }
        IDeliveryNoteRepository DeliveryNotes { get; }
        IReminderRepository Reminders { get; }
        IDocumentRepository Documents { get; }
    }
}
