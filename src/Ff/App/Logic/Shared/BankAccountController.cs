/*
 * Shows one bank account by handing the entity to the view for data binding; the controller keeps
 * no reference to it.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
    public class BankAccountController : ControlControllerBase
   {
       public BankAccountController(IBankAccountView view) : base (view)
       {
       } 
       #region View

        public IBankAccountView View
        {
            get { return (IBankAccountView)base.View; }
        }
        #endregion
       
       public void LoadBankAccount(BankAccount bankAccount)
       {
           View.SetDataBinding(bankAccount);
       }
    }
}
