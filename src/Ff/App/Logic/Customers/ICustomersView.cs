/*
 * Contract for the customers screen: a search list, turnover, account and documents journals, and
 * details, defaults and create-customer panels, each reached through its controller. IsEditable
 * and HideCreateCustomer control editing and the create panel.
 */
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Customers
{
  public interface ICustomersView : System.Windows.Forms.IWin32Window, IView, IControlView
  {
    CustomerSearchListController SearchList { get; }
    TurnoverJournalController Turnover { get; }
    AccountEntriesController Account { get; }
    DocumentsJournalController Journal { get; }
    CustomerDetailsController CustomerDetails { get; }
    CustomerDefaultsController CustomerDefaults { get; }
    CreateCustomerController CreateCustomer { get; }
    bool IsEditable { get; set; }
    void HideCreateCustomer();
  }
}
