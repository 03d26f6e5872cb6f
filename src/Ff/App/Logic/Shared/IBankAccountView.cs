/*
 * Bank account editor that binds to a single BankAccount entity.
 */
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IBankAccountView : IView
	{
		void SetDataBinding(BankAccount bankAccount);
	}
}
