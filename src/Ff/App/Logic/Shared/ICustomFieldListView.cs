/*
 * Custom field list loaded from a collection. One field can be selected, and a settable flag
 * enables deletion.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface ICustomFieldListView : IView
	{
		void LoadCustomFieldList(DataObjectCollection<CustomField> collection);
		void SelectCustomField(CustomField customField);

		#region Common view properties

		bool DeleteEnabled { get; set; }

		#endregion

	}
}
