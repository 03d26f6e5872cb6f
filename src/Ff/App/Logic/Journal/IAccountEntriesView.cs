/*
 * Account entries journal adding calls to clear the selection and to override the default cell
 * appearance.
 */
using Alrato.Data.Entities;
using Alrato.Data.Query;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.App.Logic.Journal
{
  public interface IAccountEntriesView : IView, IControlView, IJournalView
  {
    AccountEntriesController Controller { get; }
    void ClearSelectedItems();
    void OverrideDefaultCellAppearance();
  }
}
