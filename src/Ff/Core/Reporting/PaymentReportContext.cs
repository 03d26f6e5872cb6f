/*
 * Builds a report context for one payment. It takes the payment's session, the company's base
 * currency and its country's tax name, uses an unknown render target, and registers the payment as
 * the "payment" data source.
 */
using DataObjects.NET;
using System.Runtime.CompilerServices;
using PerpetuumSoft.Reporting.DOM;
using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.Reporting
{
    class PaymentReportContext 
        : ReportContext
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaymentReportContext(Payment payment, PerpetuumSoft.Reporting.DOM.Document template) 
            : base(payment.Session, template, payment.CompanyProfile.BaseCurrency, RenderTarget.Unknown, payment.CompanyProfile.Country.TaxName)
        {
            this.ReportManager.DataSources.Add("payment", payment);
        }
    }
}
