/*
 * Turns business entities into rendered report documents through a static template source shared
 * by the whole process. Each public render method checks its input and takes a template, either
 * from the caller or from the template source. It then wraps the data in a matching report
 * context, renders, and disposes the context. The template source must be assigned before any
 * instance is created, because creation fails otherwise. The turnover, documents, quotes and
 * account reports all funnel into RenderJournalReport.
 */
using System;
using System.Collections.Generic;
using PerpetuumSoft.Reporting.Components;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using PerpetuumSoft.Reporting.DOM;
using System.Drawing;
using Document = Alrato.Ff.Core.Entities.Document;
using ReportDocument = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Services
{
	public abstract class ReportingService : DataObjects.NET.DataService
	{
		/// <summary>
		/// Static, so every instance of every subclass shares one template source; assigning it
		/// replaces the source for all of them.
		/// </summary>
		private static Alrato.Ff.Core.Reporting.ITemplateSource templateSource;

		/// <summary>
		/// Template source.
		/// </summary>
		public static Alrato.Ff.Core.Reporting.ITemplateSource TemplateSource
		{
			get
			{
				return templateSource;
			}
			set
			{
				templateSource = value;
			}
		}

		/// <exclude/>
		protected override void OnCreate()
		{
			base.OnCreate();

			// Checked after base creation, so a missing template source makes service creation
			// fail with InvalidOperationException rather than failing later inside a render call.
			if (TemplateSource == null)
			{
				throw new InvalidOperationException("TemplateSource is not set");
			}
		}

		/// <summary>
		/// Renders document into report for specified target.
		/// </summary>
		public virtual ReportDocument RenderDocument(Document document, RenderTarget target)
		{
			if (document == null) throw new ArgumentNullException("document");
			// Passes no template, so the overload below looks up the default template for the
			// document; the remaining constructor arguments are passed as false.
			return RenderDocument(document, new ReportProperties(target, null, false, false));
		}

		/// <summary>
		/// Renders document into report with specified properties.
		/// </summary>
		public virtual ReportDocument RenderDocument(Document document, ReportProperties properties)
		{
			if (document == null) throw new ArgumentNullException("document");
			// use default template if not set
			if (properties.Template == null)
				properties.Template = TemplateSource.GetDefaultTemplate(document);
			// The default lookup can also come back null, and that case is reported as a missing
			// template argument.
			if (properties.Template == null) throw new ArgumentNullException("template");
			
			// The copy flag, quantity format and report name are copied onto the context before
			// rendering. The context is disposed when the block exits, after RenderDocument has
			// produced its result.
			using (DocumentReportContext context = new DocumentReportContext(document, properties.Template, properties.Target))
			{                
				context.IsCopy = properties.IsCopy;
				context.QuantityTextFormat = properties.QuantityTextFormat;
				context.ReportName = properties.ReportName;
				return context.RenderDocument();
			}
		}
	
		/// <summary>
		/// Renders turnover report
		/// </summary>
		public virtual ReportDocument RenderTurnoverReport(List<ITurnoverEntry> documents, ReportProperties properties)
		{
			if (documents == null) throw new ArgumentNullException("documents");
			// Each entry is cast to Voucher, so an entry whose runtime type is not a Voucher
			// throws InvalidCastException during conversion, before rendering starts.
			return RenderJournalReport(TemplateSource.GetDefaultTurnoverTemplate(), documents.ConvertAll<Voucher>(i => (Voucher)i), properties);
		}

		/// <summary>
		/// Renders document report
		/// </summary>
		public virtual ReportDocument RenderDocumentsReport(List<Document> documents, ReportProperties properties)
		{
			if (documents == null) throw new ArgumentNullException("documents");
			// Documents convert to Voucher without an explicit cast; this method and the quotes
			// method differ only in the template they request.
			return RenderJournalReport(TemplateSource.GetDefaultDocumentsTemplate(), documents.ConvertAll<Voucher>(i => i), properties);
		}

		/// <summary>
		/// Renders quote report
		/// </summary>
		public virtual ReportDocument RenderQuotesReport(List<Document> documents, ReportProperties properties)
		{
			if (documents == null) throw new ArgumentNullException("documents");
			return RenderJournalReport(TemplateSource.GetDefaultQuotesTemplate(), documents.ConvertAll<Voucher>(i => i), properties);
		}

		/// <summary>
		/// Renders acount report
		/// </summary>
		public virtual ReportDocument RenderAccountReport(List<IAccountEntry> accountEntries, ReportProperties properties)
		{
			if (accountEntries == null) throw new ArgumentNullException("accountEntries");
			// As with turnover entries, each account entry must be a Voucher at runtime or the
			// cast throws.
			return RenderJournalReport(TemplateSource.GetDefaultAccountTemplate(), 
				accountEntries.ConvertAll<Voucher>(i => (Voucher)i), properties);
		}

		/// <summary>
		/// Renders journal report
		/// </summary>
		public virtual ReportDocument RenderJournalReport(ReportDocument template, List<Voucher> vouchers, ReportProperties properties)
		{
			if (template == null) throw new ArgumentNullException("template");
			// An empty list is rejected too, because the company profile for the whole report is
			// read from the first voucher.
			if (vouchers == null || vouchers.Count == 0) throw new ArgumentNullException("vouchers");

			using (JournalReportContext context = new JournalReportContext(
				template, vouchers[0].CompanyProfile, vouchers))
			{
				// Of the supplied properties, only the orientation is passed on to the journal
				// context.
				context.Orientation = properties.Orientation;
				return context.RenderDocument();
			}
		}

		/// <summary>
		/// Renders statistics report
		/// </summary>
		public virtual ReportDocument RenderChartReport(ReportDocument template, CompanyProfile companyProfile, string header, string body, Image chart)
		{
			if (template == null) throw new ArgumentNullException("template");
			// Only template and chart are checked; the company profile, header and body reach the
			// context as given.
			if (chart == null) throw new ArgumentNullException("chart");
			
			using (ChartReportContext context = new ChartReportContext(template, companyProfile, header, body, chart))
			{
				return context.RenderDocument();
			}
		}

		/// <summary>
		/// Renders payment report
		/// </summary>
		public virtual ReportDocument RenderPaymentReport(Payment payment, RenderTarget target)
		{
			if (payment == null) throw new ArgumentNullException("Payment");
			// The payment template always comes from the template source; callers cannot supply
			// their own as they can for documents.
			ReportDocument template = TemplateSource.GetDefaultPaymentTemplate();
			using (PaymentReportContext context = new PaymentReportContext(payment, template))
			{
				return context.RenderDocument();
			}
		}

		/// <summary>
		/// Renders password document
		/// </summary>
		public virtual ReportDocument RenderPasswordDocument(PasswordDocument passwordDocument, RenderTarget target)
		{
			if (passwordDocument == null) throw new ArgumentNullException("passwordDocument");
			// The password template is likewise always the template source's default.
			ReportDocument template = TemplateSource.GetDefaultPasswordTemplate();
			using (PasswordReportContext context = new PasswordReportContext(passwordDocument, template))
			{
				return context.RenderDocument();
			}
		}
	}
}
