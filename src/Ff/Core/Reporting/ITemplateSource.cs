/*
 * Supplies report styles, templates and header templates as dictionaries keyed by string. It also
 * loads PerpetuumSoft report documents in three ways: by template code and file name, by business
 * document, or as fixed defaults for the turnover, documents, account, quotes, payment and
 * password reports.
 */
using System.Collections.Generic;

namespace Alrato.Ff.Core.Reporting
	{
	/// <summary>
	/// Looks up the display text for a report label key.
	/// </summary>
	public delegate string GetReportLabel(string key);

	public interface ITemplateSource
		{
		IDictionary<string, StyleInfo> GetStyles();

		IDictionary<string, TemplateInfo> GetTemplates();

		IDictionary<string, HeaderInfo> GetHeaderTemplates();

		PerpetuumSoft.Reporting.DOM.Document GetStyleDocument(string fileName);

		string GetTemplateName(Core.Entities.Document document);

		PerpetuumSoft.Reporting.DOM.Document GetTemplate(string templateCode, bool header, string fileName);

		/// <summary>
		/// Same lookup as the overload above, but it also takes a second file name.
		/// </summary>
		PerpetuumSoft.Reporting.DOM.Document GetTemplate(string templateCode, bool header, string fileName, string alternativeFileName);

		PerpetuumSoft.Reporting.DOM.Document GetReportDocument(string templateCode, string fileName);

		PerpetuumSoft.Reporting.DOM.Document GetDefaultTemplate(Entities.Document document);

		PerpetuumSoft.Reporting.DOM.Document GetDefaultPageHeader(Entities.Document document);

		PerpetuumSoft.Reporting.DOM.Document GetDefaultHeaderLogic(Entities.Document document);

		PerpetuumSoft.Reporting.DOM.Document GetDefaultTurnoverTemplate();

		PerpetuumSoft.Reporting.DOM.Document GetDefaultDocumentsTemplate();

		PerpetuumSoft.Reporting.DOM.Document GetDefaultAccountTemplate();

		PerpetuumSoft.Reporting.DOM.Document GetDefaultQuotesTemplate();

		PerpetuumSoft.Reporting.DOM.Document GetDefaultPaymentTemplate();

		PerpetuumSoft.Reporting.DOM.Document GetDefaultPasswordTemplate();
		}
	}
