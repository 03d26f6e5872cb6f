/*
 * Carries the data a chart report needs, namely a company profile, header and body text and a
 * chart image, into a report template. The constructor derives the base context's session,
 * currency and tax name from the company profile. Current returns the ambient
 * ReportContext.Current narrowed to this type.
 */
using PerpetuumSoft.Reporting.DOM;
using Alrato.Ff.Core.Entities;
using DataObjects.NET;
using System.Drawing;

namespace Alrato.Ff.Core.Reporting
{
    public class ChartReportContext : ReportContext
    {
        #region Properties

        /// <summary>
        /// CompanyProfile and Chart can only be set when the context is constructed. Header and
        /// Body stay writable afterwards.
        /// </summary>
        public CompanyProfile CompanyProfile { get; private set; }
        public string Header { get; set; }
        public string Body { get; set; }
        public Image Chart { get; private set; }

        #endregion

        /// <summary>
        /// companyProfile must be non-null and have a Country, because the base call reads its
        /// Session, BaseCurrency and Country.TaxName before the constructor body runs. The render
        /// target is always Unknown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChartReportContext(PerpetuumSoft.Reporting.DOM.Document template, CompanyProfile companyProfile, string header, string body, Image chart) : 
    
        base(companyProfile.Session, template, companyProfile.BaseCurrency, RenderTarget.Unknown, companyProfile.Country.TaxName)
        {
            CompanyProfile = companyProfile;
            Header = header;
            Body = body;
            Chart = chart;
        }

        #region Current

        /// <summary>
        /// The getter yields null both when no report context is current and when the current one
        /// is another kind, because "as" returns null instead of throwing.
        /// </summary>
        public static new ChartReportContext Current
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReportContext.Current as ChartReportContext; }
        }

        #endregion
    }
}
