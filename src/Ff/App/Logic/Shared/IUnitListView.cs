/*
 * Unit list loaded from a collection, with a settable flag that enables deletion.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IUnitListView : IView
	{
		void LoadUnitList(DataObjectCollection<Unit> collection);

		#region Common view properties

		bool DeleteEnabled { get; set; }

		#endregion
	}
}
