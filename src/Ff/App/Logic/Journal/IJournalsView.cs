/*
 * Composite journals screen holding controllers for the account entries, turnover and documents
 * journals. Two flags report whether the turnover and account entries controllers can serve send
 * providers.
 */
using System.Windows.Forms;
using Alrato.Data.Query;
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Journal
{                                                                                                                            
  public interface IJournalsView : IWin32Window, IView, IControlView, ICompositeView
  {
    JournalsController Controller { get; }
    AccountEntriesController AccountEntriesController { get; }
    TurnoverJournalController TurnoverController { get; }
    DocumentsJournalController DocumentsController { get; }
    bool TurnoverControllerIsAvailableForSendProviders { get;  }
    bool AccountEntriesControllerIsAvailableForSendProviders { get;}
  }
}
