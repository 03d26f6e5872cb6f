/*
 * Exposes the application to plugins through IApplication and IReporting, with one object serving
 * both interfaces. The constructor builds a tree of GUI areas from delegates that reach into
 * bootStrapper.Shell only when an area is queried or toggled, so the shell is not touched during
 * construction. Document repositories are created on first access and share this bridge. Plugins
 * are first added to the catalog and initialised one at a time by RegisterPlugin, and
 * OnInitialized then notifies every plugin registered so far. Reporting calls go to the shell's
 * controller, ReportingUtils or the current DataContext.Session.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq.Expressions;
using Alrato.Data;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Infragistics.Win;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Rendering;
using IGuiArea=Alrato.Ff.App.Api.IGuiArea;
using IGuiAreaCollection=Alrato.Ff.App.Api.IGuiAreaCollection;
using Document=PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.App.Logic.PluginModel {
  public class PluginBridge: IApplication, IReporting {
    private readonly BootStrapper bootStrapper;
    private readonly ActionCatalog actions = new ActionCatalog(null);
    private readonly PluginCatalog plugins = new PluginCatalog();

    private InvoiceRepository invoices;
    private CreditNoteRepository creditNotes;
    private QuoteRepository quotes;
    private SalesOrderRepository salesOrders;
    private DeliveryNoteRepository deliveryNotes;
    private ReminderRepository reminders;
    private DocumentRepository documents;

    private IGuiAreaCollection guiAreas;

    public PluginBridge(BootStrapper bootStrapper) {
      this.bootStrapper = bootStrapper;
      InitializeGuiAreas();
    }

    /// <summary>
    /// Every lambda here re-reads bootStrapper.Shell each time it is invoked, so an area always
    /// targets the views of whatever shell is current at that moment, not at construction.
    /// </summary>
    void InitializeGuiAreas() {
      var shellView = new LazyReferenceDelegate<IShellView>(() => bootStrapper.Shell);
      var lazyShellView = new LazyReferenceDelegate<ICompositeView>(() => bootStrapper.Shell);

      // The same documents view is typed three ways: IDocumentsView to reach the per-document
      // controllers, ICompositeView as the parent of those sub-areas, and IControlView as the
      // child shown inside the shell.
      var lazyDocumentsViewB = new LazyReferenceDelegate<IDocumentsView>(() => shellView.Invoke().DocumentsController.View);
      var lazyDocumentsView = new LazyReferenceDelegate<ICompositeView>(() => shellView.Invoke().DocumentsController.View);
      var lazyDocumentsViewForPluginsB = new LazyReferenceDelegate<IControlView>(() => shellView.Invoke().DocumentsController.View);

      // The top-level documents area is shown or hidden inside the shell; its sub-areas below are
      // toggled inside the documents view itself.
      var documents =
        CreateGuiArea(
          WellknownGuiAreas.Documents,
          lazyShellView,
          lazyDocumentsViewForPluginsB);
      
      var documentsAreas = documents.Areas;
      // For example, setting Invoice visible calls SetVisible on the documents view with the
      // invoice controller's view and true.
      documentsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.DocumentsAreas.Invoice, lazyDocumentsView, () => lazyDocumentsViewB.Invoke().InvoiceController.View));
      documentsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.DocumentsAreas.CreditNote, lazyDocumentsView, () => lazyDocumentsViewB.Invoke().CreditNoteController.View));
      documentsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.DocumentsAreas.Quote, lazyDocumentsView, () => lazyDocumentsViewB.Invoke().QuoteController.View));
      documentsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.DocumentsAreas.SalesOrder, lazyDocumentsView, () => lazyDocumentsViewB.Invoke().SalesOrderController.View));
      documentsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.DocumentsAreas.DeliveryNote, lazyDocumentsView, () => lazyDocumentsViewB.Invoke().DeliveryNoteController.View));
      documentsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.DocumentsAreas.Reminder, lazyDocumentsView, () => lazyDocumentsViewB.Invoke().ReminderController.View));

      // Journals follow the same pattern as documents: a top-level area in the shell, with
      // sub-areas inside the journals view.
      var lazyJournalsViewB = new LazyReferenceDelegate<IJournalsView>(() => shellView.Invoke().JournalsController.View);
      var lazyJournalsView = new LazyReferenceDelegate<ICompositeView>(() => shellView.Invoke().JournalsController.View);
      var lazyJournalsViewForPluginsB = new LazyReferenceDelegate<IControlView>(() => shellView.Invoke().JournalsController.View);

      var journals =
        CreateGuiArea(
          WellknownGuiAreas.Journals,
          lazyShellView,
          lazyJournalsViewForPluginsB);
        
      var journalsAreas = journals.Areas;
      journalsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.JournalsAreas.Turnover, lazyJournalsView, () => lazyJournalsViewB.Invoke().TurnoverController.View));
      journalsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.JournalsAreas.Documents, lazyJournalsView, () => lazyJournalsViewB.Invoke().DocumentsController.View));
      journalsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.JournalsAreas.Account, lazyJournalsView, () => lazyJournalsViewB.Invoke().AccountEntriesController.View));

      // Customers, products and statistics are leaf areas with no sub-areas.
      var customers = CreateGuiArea(
        WellknownGuiAreas.Customers,
        lazyShellView,
        () => shellView.Invoke().CustomersController.View);

      var products = CreateGuiArea(
        WellknownGuiAreas.Products,
        lazyShellView,
        () => shellView.Invoke().ProductsController.View);

      var statistics = CreateGuiArea(
        WellknownGuiAreas.Statistics,
        lazyShellView,
        () => shellView.Invoke().StatisticsController.View);

      var lazySettingsViewB = new LazyReferenceDelegate<ISettingsView>(() => shellView.Invoke().SettingsController.View);
      var lazySettingsView = new LazyReferenceDelegate<ICompositeView>(() => shellView.Invoke().SettingsController.View);
      // Here the child view is passed as a lambda instead of a typed delegate; it converts to
      // LazyReferenceDelegate<IControlView> at the call.
      var settings =
          CreateGuiArea(
            WellknownGuiAreas.Settings,
            lazyShellView,
            () => shellView.Invoke().SettingsController.View);
        var settingsAreas = settings.Areas;
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.CompanyInfo, lazySettingsView, () => lazySettingsViewB.Invoke().CompanyInfo.View));
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.DocumentLayout, lazySettingsView, () => lazySettingsViewB.Invoke().DocumentLayout.View));
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.DocumentOptions, lazySettingsView, () => lazySettingsViewB.Invoke().DocumentOptions.View));
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.NumberSeries, lazySettingsView, () => lazySettingsViewB.Invoke().NumberSeries.View));
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.Vat, lazySettingsView, () => lazySettingsViewB.Invoke().Vat.View));
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.Prices, lazySettingsView, () => lazySettingsViewB.Invoke().Prices.View));
        settingsAreas.AddArea(CreateGuiArea(WellknownGuiAreas.SettingsAreas.General, lazySettingsView, () => lazySettingsViewB.Invoke().General.View));

      // The six top-level areas, in this order, are what plugins see as GuiAreas; the private
      // setter is used only here.
      GuiAreas = new GuiAreaCollection(
        documents,
        journals, 
        customers,
        products,
        statistics,
        settings);
    }

    /// <summary>
    /// Returns an area whose getter asks the parent whether the child view is visible and whose
    /// setter tells the parent to show or hide it; both views are resolved again on every get and
    /// set.
    /// </summary>
    static GuiArea CreateGuiArea(string name, LazyReferenceDelegate<ICompositeView> parentView, LazyReferenceDelegate<IControlView> view) {
      return new GuiArea(
        name,
        () => parentView.Invoke().IsVisible(view.Invoke()),
        visible => parentView.Invoke().SetVisible(view.Invoke(), visible));
    }

    internal BootStrapper BootStrapper {
      get { return bootStrapper; }
    }

    // IApplication:

    public IPluginCatalog Plugins {
      get { return plugins; }
    }

    public IActionCatalog Actions {
      get { return actions; }
    }

    /// <summary>
    /// Returns this bridge, since it implements IReporting itself.
    /// </summary>
    public IReporting Reporting
    {
      get { return this; }
    }

    public IGuiAreaCollection GuiAreas {
      get { return guiAreas; }
      private set { guiAreas = value; }
    }

    // IReporting:

    public IPrintPreviewDialog ShowPrintPreview(Document reportDocument) {
      // The target passed by the preview is ignored, and the same report document is always
      // returned. The wrapper relays the controller's Exported and Printed events and its window's Closed.
      var printPreviewController = bootStrapper.Shell.Controller.ShowPrintPreview(target => reportDocument, null);
      return new PrintPreviewDialogWrapper(printPreviewController);
    }

    public void Print(Document reportDocument, PrinterSettings printerSettings) {
      ReportingUtils.PrintDocument(reportDocument, printerSettings);
    }

    /// <summary>
    /// Each render site is bound to the DataContext.Session current at the time of the call.
    /// </summary>
    public IRenderSite CreateRenderSite() {
      return new ReportRenderSite(DataContext.Session);
    }

    // IApplication:

    public void RunInTransaction(TransactionalActionHandler action) {
      DataContext.Session.ExecTransactionally(() => action());
    }

    /// <summary>
    /// Each repository property creates its repository on first read, passing this bridge, and
    /// returns the same instance after that.
    /// </summary>
    public IInvoiceRepository Invoices {
      get { return invoices ?? (invoices = new InvoiceRepository(this)); }
    }

    public ICreditNoteRepository CreditNotes {
      get { return creditNotes ?? (creditNotes = new CreditNoteRepository(this)); }
    }

    public IQuoteRepository Quotes {
      get { return quotes ?? (quotes = new QuoteRepository(this)); }
    }

    public ISalesOrderRepository SalesOrders {
      get { return salesOrders ?? (salesOrders = new SalesOrderRepository(this)); }
    }

    public IDeliveryNoteRepository DeliveryNotes {
      get { return deliveryNotes ?? (deliveryNotes = new DeliveryNoteRepository(this)); }
    }

    public IReminderRepository Reminders {
      get { return reminders ?? (reminders = new ReminderRepository(this)); }
    }

    public IDocumentRepository Documents {
      get { return documents ?? (documents = new DocumentRepository(this)); }
    }

    // Util

    public void OnInitialized(Action<string> reportState) {
      foreach (var plugin in plugins.All) {
        plugin.OnInitialized(reportState);
      }
    }

    /// <summary>
    /// The plugin is added before Initialize runs, so during Initialize it already appears in
    /// Plugins.All; registering the same plugin twice adds it twice, and it is then notified twice
    /// by OnInitialized.
    /// </summary>
    public void RegisterPlugin(IPlugin plugin, Action<string> reportState) {
      plugins.Register(plugin);
      plugin.Initialize(this, reportState);
    }

    /// <summary>
    /// A new wrapper context is created for each call, so wrappers returned by separate Wrap calls
    /// do not share a context.
    /// </summary>
    public IEntity Wrap(EntityBase entity)
    {
      return CreateEntityWrapperContext().Get<IEntity>(entity);
    }

    public EntityWrapperContext CreateEntityWrapperContext()
    {
      return new EntityWrapperContext();
    }

    #region Nested type: PluginCatalog

    /// <summary>
    /// Keeps plugins in registration order, with duplicates allowed.
    /// </summary>
    class PluginCatalog: IPluginCatalog {
      readonly List<IPlugin> plugins = new List<IPlugin>();

      #region IPluginCatalog:

      /// <summary>
      /// AsReadOnly wraps the live list without copying it, so a Register call while All is being
      /// enumerated makes that enumeration throw.
      /// </summary>
      public IEnumerable<IPlugin> All {
        get { return plugins.AsReadOnly(); }
      }

      public void Register(IPlugin plugin) {
        plugins.Add(plugin);
      }

      #endregion
    }

    #endregion
  }
}
