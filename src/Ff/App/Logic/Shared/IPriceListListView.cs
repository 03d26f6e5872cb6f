/*
 * Price list view with two loaders, each taking its own PriceList collection: one for the main
 * list and one for the based-on list. A settable flag enables deletion.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IPriceListListView : IView
	{
		void LoadPriceListList(DataObjectCollection<PriceList> collection);
		void LoadBasedOnList(DataObjectCollection<PriceList> collection);

		#region Common view properties

		bool DeleteEnabled { get; set; }

		#endregion
	}
}
