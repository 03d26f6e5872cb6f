/*
 * Builds a report context without a currency, so CurrencyFormat stays null. The password document
 * is registered as the template's "document" data source.
 */
using System.Runtime.CompilerServices;
using Alrato.Ff.Core.Entities;
using PerpetuumSoft.Reporting.DOM;
using Document = PerpetuumSoft.Reporting.DOM.Document;

namespace Alrato.Ff.Core.Reporting
{
  public class PasswordReportContext : ReportContext
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PasswordReportContext(PasswordDocument passwordDocument, Document template)
      : base(passwordDocument.Session, template, RenderTarget.Unknown, null)
    {
      ReportManager.DataSources.Add("document", passwordDocument);
    }
  }
}
