/*
 * Renders report documents for business entities through report contexts, with templates from one
 * static ITemplateSource. Each Render method checks its input and picks a template, either passed
 * in or a default from the template source. It then builds the matching report context, copies any
 * options onto it, and returns the context's rendered document, disposing the context afterwards.
 * The list-based reports convert their items to Voucher and pass them to RenderJournalReport. The
 * template source must be assigned before any service instance is created, because OnCreate throws
 * without it.
 */
using System;
using System.Collections.Generic;

using DataObjects.NET;

using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using System.Drawing;
using ReportDocument = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Services
{
    public abstract class ReportingService : DataService
    {
        /// <summary>
        /// Static, so one template source is shared by every ReportingService instance and by every
        /// subclass.
        /// </summary>
        static ITemplateSource ts;

        public static ITemplateSource TemplateSource
        {
            get { return ts; }
            set { ts = value; }
        }

        #region Service Overrides

        protected override void OnCreate()
        {
            base.OnCreate();

            // Checked after base.OnCreate, so a missing template source fails when the service is
            // created rather than at the first render that needs a default template.
            if (TemplateSource == null)
            {
                throw new InvalidOperationException("TemplateSource is not set");
            }
        }

        #endregion

        #region Rendering

        public virtual ReportDocument RenderDocument(Document document, RenderTarget target)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            // Delegates to the ReportProperties overload, which supplies the default template
            // whenever properties.Template is null.
            return RenderDocument(document, new ReportProperties(target, null, false, false));
        }

        public virtual ReportDocument RenderDocument(Document document, ReportProperties properties)
		{
			if (document == null)
				throw new ArgumentNullException("document");

            // A template given in the properties is used as is; otherwise the template source
            // chooses a default based on the document.
            if (properties.Template == null)
            {
                properties.Template = TemplateSource.GetDefaultTemplate(document);
            }

			// Reached only when neither the caller nor the template source provided a template.
			if (properties.Template == null)
				throw new ArgumentNullException("template");
            
			// The context is disposed when the block exits, after its RenderDocument result has
			// been returned.
			using (DocumentReportContext context = new DocumentReportContext(document, properties.Template, properties.Target))
			{
                context.IsCopy = properties.IsCopy;
				context.QuantityTextFormat = properties.QuantityTextFormat;
				context.ReportName = properties.ReportName;
				
                return context.RenderDocument();
			}
		}

        public virtual ReportDocument RenderTurnoverReport(List<ITurnoverEntry> documents, ReportProperties properties)
        {
            if (documents == null)
                throw new ArgumentNullException("documents");
                    
            return RenderJournalReport(
                TemplateSource.GetDefaultTurnoverTemplate(),
                documents.ConvertAll<Voucher>(delegate(ITurnoverEntry i) { return (Voucher)i; }),
                properties
            );
        }

		public virtual ReportDocument RenderDocumentsReport(List<Document> documents, ReportProperties properties)
		{
			if (documents == null)
				throw new ArgumentNullException("documents");
                    
			return RenderJournalReport(
				TemplateSource.GetDefaultDocumentsTemplate(),
				documents.ConvertAll<Voucher>(delegate(Document i) { return i; }),
                properties
			);
		}

        public virtual ReportDocument RenderQuotesReport(List<Document> documents, ReportProperties properties)
        {
            if (documents == null)
                throw new ArgumentNullException("documents");
                    
            return RenderJournalReport(
                TemplateSource.GetDefaultQuotesTemplate(),
                documents.ConvertAll<Voucher>(delegate(Document i) { return i; }),
                properties
            );
        }

		public virtual ReportDocument RenderAccountReport(List<IAccountEntry> accountEntries, ReportProperties properties)
		{
			if (accountEntries == null)
				throw new ArgumentNullException("accountEntries");

			return RenderJournalReport(
				TemplateSource.GetDefaultAccountTemplate(),
				accountEntries.ConvertAll<Voucher>(delegate(IAccountEntry i) { return (Voucher)i; }),
                properties
			);
		}

        public virtual ReportDocument RenderJournalReport(ReportDocument template, List<Voucher> vouchers, ReportProperties properties)
        {
            if (template == null)
                throw new ArgumentNullException("template");

            // An empty list is rejected too, because the company profile is read from the first
            // voucher; both cases raise ArgumentNullException.
            if (vouchers == null || vouchers.Count == 0)
                throw new ArgumentNullException("vouchers");

            // The whole report uses the first voucher's company profile; for a list of three
            // vouchers, vouchers[0].CompanyProfile applies to all three.
            using (JournalReportContext context = new JournalReportContext(template, vouchers[0].CompanyProfile, vouchers))
            {           
				context.Orientation = properties.Orientation;

				return context.RenderDocument();
            }
        }
        
        public virtual ReportDocument RenderChartReport(ReportDocument template, CompanyProfile companyProfile, string header, string body, Image chart)
        {
            if (template == null)
                throw new ArgumentNullException("template");

            // Only template and chart are checked; companyProfile, header and body go to the
            // context as given.
            if (chart == null)
                throw new ArgumentNullException("chart");

            using (ChartReportContext context = new ChartReportContext(template, companyProfile, header, body, chart))
            {
                return context.RenderDocument();
            }
        }

		public virtual ReportDocument RenderPaymentReport(Payment payment, RenderTarget target)
		{
			if (payment == null)
				throw new ArgumentNullException("Payment");

			// Always renders with the template source's default payment template.
			using (PaymentReportContext context = new PaymentReportContext(payment, TemplateSource.GetDefaultPaymentTemplate()))
			{
				return context.RenderDocument();
			}
		}

        public virtual ReportDocument RenderPasswordDocument(PasswordDocument passwordDocument, RenderTarget target)
        {
            if (passwordDocument == null)
                throw new ArgumentNullException("passwordDocument");

            using (PasswordReportContext context = new PasswordReportContext(passwordDocument, TemplateSource.GetDefaultPasswordTemplate()))
            {
                return context.RenderDocument();
            }
        }
        #endregion
    }
}
