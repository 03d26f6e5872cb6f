/*
 * Email template list loaded from a collection. One template can be selected, and SetAllowDelete
 * switches deletion on or off.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Shared
{
	public interface IEmailTemplateListView : IView
	{
		void LoadList(DataObjectCollection<EmailTemplate> collection);
		void SelectEmailTemplate(EmailTemplate reminderTerms);
        void SetAllowDelete(bool allowDelete);
	}
}
