/*
 * Document layout list loaded from a query result, with one layout selectable.
 */
using DataObjects.NET;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ILayoutListView : IView
	{
		void LoadList(QueryResult queryResult);
		void SelectLayout(DocumentLayout layout);
	}
}
