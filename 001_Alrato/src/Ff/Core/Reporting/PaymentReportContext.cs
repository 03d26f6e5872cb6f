/*
 * Sets up a report context for one payment, using the payment's session, the company's base
 * currency and tax name and an unknown render target, and registers the payment as the "payment"
 * data source.
 */
using System.Runtime.CompilerServices;
using Alrato.Ff.Core.Entities;
using PerpetuumSoft.Reporting.DOM;
using DataObjects.NET;
using Document=PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
    class PaymentReportContext : ReportContext
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaymentReportContext(Payment payment, Document template)
            : base(payment.Session, template, payment.CompanyProfile.BaseCurrency, RenderTarget.Unknown,
                   payment.CompanyProfile.Country.TaxName)
        {
            ReportManager.DataSources.Add("payment", payment);
        }
    }
}
