/*
 * Main window contract: a composite form with one controller each for documents, customers,
 * statistics, settings, journals and products. It also offers a warning message line, toolbar
 * loading and the company profile list.
 */
using System.Windows.Forms;
using Alrato.Ff.App.Logic.Customers;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Products;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Statistics;

namespace Alrato.Ff.App.Logic
{
  public interface IShellView : IWin32Window, IView, IFormView, ICompositeView
  {
    ShellController Controller { get; }
    DocumentsController DocumentsController { get; }
    CustomersController CustomersController { get; }
    StatisticsController StatisticsController { get; }
    SettingsController SettingsController { get; }
    JournalsController JournalsController { get; }
    ProductsController ProductsController { get; }
    void SetWarningMessage(string message);
    void LoadToolbar();
    /// <summary>
    /// Has event-handler parameters but returns bool, so it cannot be attached as a standard
    /// EventHandler.
    /// </summary>
    bool AutoSendScheduledDocuments(object sender, System.EventArgs ea);
    /// <summary>
    /// Write-only: callers can supply the list but cannot read it back.
    /// </summary>
    System.Collections.ArrayList CompanyProfilesList { set; }
    bool JournalsControllerIsAvailableForSendProviders { get;  }
  }
}
