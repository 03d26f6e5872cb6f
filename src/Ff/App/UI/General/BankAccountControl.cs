using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.UI.General
{
	/// <summary>
	/// Edits a bank account: bank, holder, account number, bank code, IBAN and BIC. The editors
	/// are bound to the account and saved when they are left.
	/// </summary>
	public partial class BankAccountControl : ControlBase, IBankAccountView
	{
		public BankAccountControl()
		{
			InitializeComponent();
			EnableBindingManager = true;
		}

		protected override ControlControllerBase CreateController()
		{
			return new BankAccountController(this);
		}

		public new BankAccountController Controller
		{
			get { return (BankAccountController) base.Controller; }
		}

		public void SetDataBinding(BankAccount bankAccount)
		{
			EditingObject = bankAccount;
		}
	}
}
