/*
 * Builds a report context for a journal report. The company profile supplies the session, base
 * currency and tax name passed to the base context. The voucher list is registered with the report
 * manager so the template can bind to it.
 */
using System;
using System.Collections.Generic;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export.Pdf;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using PerpetuumSoft.Reporting.Rendering;
using Document=PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
    public class JournalReportContext:ReportContext
    {
        private readonly CompanyProfile companyProfile;

        public CompanyProfile CompanyProfile
        {
            get { return companyProfile; }
        }


        public static new JournalReportContext Current
        {
            get
            {
                // Returns null when the active context is another kind of ReportContext, so
                // callers must check the result before using it.
                return ReportContext.Current as JournalReportContext;
            }
        }

        /// <summary>
        /// Creates report context  for specified report template
        /// </summary>
        /// <param name="template"></param>
        /// <param name="companyProfile"></param>
        /// <param name="vouchers"></param>
        public JournalReportContext(Document template, CompanyProfile companyProfile, List<Voucher> vouchers)
            : base(companyProfile.Session, template, companyProfile.BaseCurrency, RenderTarget.Unknown, companyProfile.Country.TaxName)
        {
            if (vouchers == null)
            {
                throw new ArgumentNullException("vouchers");
            }
            Vouchers = vouchers;
            this.companyProfile = companyProfile;
            // The key "vouchers" is the name the template has to use to reach this list.
            ReportManager.DataSources.Add("vouchers", Vouchers);
        }

        private  List<Voucher> _vouchers;

        public List<Voucher> Vouchers
        {
            get { return _vouchers; }
            private set { _vouchers = value; }
        }

        public PageOrientation Orientation { get; set; }
    }
}
