/*
 * Shared contract for document option pages: bind the options, register template functions by name
 * and caption, and fill the email template and layout pickers.
 */
using Alrato.Data.Entities;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IDocumentOptionsBaseView : IView
	{
		void SetDataBinding(DocumentOptionsBase documentOptions);
		void RegisterTemplateFunction(string functionName, string caption);
		void LoadEmailTemplates(DataObjectCollection<EmailTemplate> emailTemplates);
		/// <summary>
		/// includeTypes selects which DocumentLayoutTypes are loaded for the given profile.
		/// </summary>
		void LoadLayouts(CompanyProfile companyProfile, DocumentLayoutTypes includeTypes);
	}
}
