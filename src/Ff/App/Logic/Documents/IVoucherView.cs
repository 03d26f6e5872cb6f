/*
 * Common contract for voucher editors. It binds a Voucher, navigates query results through an
 * IQueryNavigator, toggles editing, shows an info bar and exposes a customer chooser.
 */
using Alrato.Ff.Core.Entities;
using Alrato.Data.Query;
using Alrato.Ff.App.Logic.Shared;
using System.Windows.Forms;

namespace Alrato.Ff.App.Logic.Documents
{
  public interface IVoucherView : IView, IControlView
  {
    void SetNavigator(IQueryNavigator navigator);
    void SetDataBinding(Voucher voucher);
    void SetEnabled(bool enabled);
    CustomerChooserController CustomerChooser { get; }
    VoucherController Controller { get; }
    void SetInfoBar(string encodedText);    
  }
}
