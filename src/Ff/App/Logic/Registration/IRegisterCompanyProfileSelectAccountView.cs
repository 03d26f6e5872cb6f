/*
 * Registration step with a user account list and a read-only add-new flag.
 */
using Alrato.Ff.App.Logic.Shared;

namespace Alrato.Ff.App.Logic.Registration
{
	public interface IRegisterCompanyProfileSelectAccountView : IView
	{
		UserAccountsController List { get; }

		bool AddNewAccount { get; }		
	}
}
