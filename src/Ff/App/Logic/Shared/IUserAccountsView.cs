/*
 * User account list that receives a QueryNavigator for its data.
 */
using Alrato.Data.Query;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IUserAccountsView : IView
	{
		void SetQueryNavigator(QueryNavigator queryNavigator);
	}
}
