/*
 * Deposit registration view holding the selected invoice and customer plus an account entries
 * controller.
 */
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Journal
{
  public interface IRegisterDepositView : IView, IControlView
  {
    AccountEntriesController AccountEntries { get; }
    Document SelectedInvoice { get; set;  }
    Customer SelectedCustomer { get; set;  }
  }
}
