/*
 * Supplies a legal-information report function. The list handler advertises the function's name,
 * and the resolve handler builds its text from the document's company profile. The creation
 * handler puts that function as a bracketed placeholder into the first base layout of a new
 * profile. Each non-empty profile field becomes one "label: value" line, labelled by the report
 * label delegate or, when that is null, by localized fallback strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Reports
{
  public class DocumentReportFunctions
  {

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal static void DocumentReportContext_OnListFunctions( object sender, Core.Reporting.ListFunctionsEventArgs e )
    {
      e.FunctionNames.Add( Strings.FunctionNameLegalInformation );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal static void DocumentReportContext_OnResolveFunction( object sender, Core.Reporting.ResolveFunctionEventArgs e )
    {
      // For any other function name, e.Value is left as it is.
      if( e.FunctionName == Strings.FunctionNameLegalInformation )
      {
        var companyProfile = e.Context.Document.CompanyProfile;
        var sb = new StringBuilder();
        // The ReportStrings static constructor assigns this delegate, and every label below falls
        // back to a Strings value while it is null.
        var _getReportLabel = ReportContext.GetReportLabel;

        Append( sb, _getReportLabel, "LegalInfoCompanyRegisterName", Strings.LayoutFunctionCompanyRegisterName, companyProfile.CompanyRegisterName );
        Append( sb, _getReportLabel, "LegalInfoCompanyRegisterId", Strings.LayoutFunctionCompanyRegisterId, companyProfile.CompanyRegisterId );
        Append( sb, _getReportLabel, "LegalInfoDirector", Strings.LayoutFunctionDirector, companyProfile.Director );
        Append( sb, _getReportLabel, "LegalInfoOwner", Strings.LayoutFunctionOwner, companyProfile.Owner );
        // The VAT label goes through VatService with the profile's country and the document
        // culture, so this line cannot use Append.
        if( !String.IsNullOrEmpty( companyProfile.VatNumber ) )
        {
          if( _getReportLabel != null )
          {
            sb.AppendLine( String.Format( 
              "{0}: {1}", 
              VatService.GetProperTaxName( companyProfile.Country, _getReportLabel( "LegalInfoVatNumber" ), e.Context.Document.Language.Culture ), 
              companyProfile.VatNumber ) );
          }
          else
          {
            sb.AppendLine( String.Format( 
              "{0}: {1}", 
              VatService.GetProperTaxName( companyProfile.Country, Strings.LayoutFunctionVatNumber, e.Context.Document.Language.Culture ), 
              companyProfile.VatNumber ) );
          }
        }
        // An empty TaxNumber falls back to VatNumber, so a profile with only a VAT number prints
        // it on both lines, and with neither field no line is written.
        Append( sb, _getReportLabel, "LegalInfoTaxNumber", Strings.LayoutFunctionTaxNumber, ( !String.IsNullOrEmpty( companyProfile.TaxNumber ) ) ? companyProfile.TaxNumber : companyProfile.VatNumber );
        if( sb.Length > 0 )
        {
          // Every line was written with AppendLine, so this removes only the final separator:
          // "Director: A" plus NewLine becomes "Director: A".
          sb.Remove( sb.Length - Environment.NewLine.Length, Environment.NewLine.Length );
        }
        e.Value = sb.ToString();
      }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private static void Append( StringBuilder result, GetReportLabel getReportLabel, string labelName, string alternateLabel, string value )
    {
      // Null or empty values are skipped, so a missing field yields no line rather than a bare
      // label.
      if( String.IsNullOrEmpty( value ) )
      {
        return;
      }

      if( getReportLabel != null )
      {
        result.AppendLine( String.Format( "{0}: {1}", getReportLabel( labelName ), value ) );
      }
      else
      {
        result.AppendLine( String.Format( "{0}: {1}", alternateLabel, value ) );
      }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal static void CompanyProfile_OnCreated( object sender, ObjectCreatedEventArgs<CompanyProfile> e )
    {
      // Only the first layout without a BasedOn parent is changed, and layouts based on another
      // layout keep their settings.
      foreach( var layout in e.Object.DocumentLayouts )
      {
        if( layout.BasedOn == null )
        {
          layout.Footer4 = String.Format( "[{0}]", Strings.FunctionNameLegalInformation );
          layout.Template = "DEF";
          layout.PageHeaderTemplate = "DEF";
          layout.StyleSheet = "DEF";
          break;
        }
      }
    }
  }
}
