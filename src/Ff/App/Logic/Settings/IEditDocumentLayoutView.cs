/*
 * Layout editor contract. It binds one DocumentLayout, loads company profile data, lets the user
 * browse for an image file of the supported types, and fills the template, header and style
 * choices. GetTemplates, GetHeaders and GetStyles read those choices back as string lists.
 */
using System.Collections.Generic;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;

namespace Alrato.Ff.App.Logic.Settings
{
	public interface IEditDocumentLayoutView : IView
	{
		void SetDataBinding(DocumentLayout layout);
		void LoadCompanyProfile(CompanyProfile companyProfile);
		string BrowseForImageFile(string supportedImageTypes);
		void RegisterTemplateFunction(string functionName, string caption);
		void LoadAvailableTemplatesAndStyles(IEnumerable<TemplateInfo> templates, IEnumerable<HeaderInfo> headerTemplates, IEnumerable<StyleInfo> styles);
		void ChangeTemplateTo(string templateCode);
		List<string> GetHeaders();
		List<string> GetStyles();
		List<string> GetTemplates();
		void EnableTemplateChoice(bool block);
		void EnablePreviewChoice(bool block);
		void BlockToDefTemplate(bool block);
	}
}
