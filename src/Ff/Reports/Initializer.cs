/*
 * Registers the reporting hooks at startup by installing the template source and subscribing the
 * legal-information handlers for function listing, function resolution and newly created company
 * profiles.
 */
using System;
using System.Runtime.CompilerServices;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Reports
{
  public static class Initializer
  {
    [MethodImplAttribute( MethodImplOptions.NoInlining )]
    public static void Run()
    {
      ReportingService.TemplateSource = ReportTemplateSource.Instance;
      DocumentReportContext.ResolveDocumentFunction += new EventHandler<ResolveFunctionEventArgs>( DocumentReportFunctions.DocumentReportContext_OnResolveFunction );
      DocumentReportContext.ListDocumentFunctions += new EventHandler<ListFunctionsEventArgs>( DocumentReportFunctions.DocumentReportContext_OnListFunctions );
      // These are static events, so each call to Run adds another subscription of every handler.
      CompanyProfile.Created += new EventHandler<ObjectCreatedEventArgs<CompanyProfile>>( DocumentReportFunctions.CompanyProfile_OnCreated );
    }
  }
}
