/*
 * Resolves report labels from per-culture resource managers, falling back to the English resources
 * and then to a missing-text marker, and rewrites the VAT term to the current report's tax name.
 * The static constructor publishes Get as ReportContext.GetReportLabel, which the
 * legal-information function uses once this class has been initialized.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Reports
{
  public static class ReportStrings
  {

    /// <summary>
    /// Keyed by culture title, and every read and insert happens under a lock on this dictionary.
    /// </summary>
    private static readonly Dictionary<string, ResourceManager> ResourceManagerCache;

    [MethodImpl( MethodImplOptions.NoInlining )]
    static ReportStrings()
    {
      ResourceManagerCache = new Dictionary<string, ResourceManager>();
      ReportContext.GetReportLabel = Get;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public static string Get( string key )
    {
      // A key missing from the culture's resources falls back to the English resources and then to
      // the missing-text string.
      var result = ResourceMananger.GetString( key ) ?? ReportStringsEnglish.ResourceManager.GetString( key ) ?? Strings.StringIsMissingText;
      // The replacement runs only inside a report whose tax name differs from the VAT term, and it
      // matches case-insensitively.
      if( result.IndexOf( Dialogs.Vat, StringComparison.CurrentCultureIgnoreCase ) > -1 && ReportContext.Current != null && !ReportContext.Current.TaxName.Equals( Dialogs.Vat, StringComparison.CurrentCultureIgnoreCase ) )
      {
        return Regex.Replace( result, Dialogs.Vat, ReportContext.Current.TaxName, RegexOptions.IgnoreCase );
      }
      return result;
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    public static string GetProperTaxName( string text )
    {
      // The fixed phrase is swapped for a per-culture equivalent only for the en, de and es
      // session cultures, and the VAT term is then replaced by the tax name in every case.
      if( ReportContext.Current.Session.Culture.Name == "en" )
      {
        text = text.Replace( "BTW verlegd", "VAT reverse charged" );
      }
      else if( ReportContext.Current.Session.Culture.Name == "de" )
      {
        text = text.Replace( "BTW verlegd", "Umgekehrte Steuerpflicht" );
      }
      else if( ReportContext.Current.Session.Culture.Name == "es" )
      {
        text = text.Replace( "BTW verlegd", "IVA Autorepercutido" );
      }
      return Regex.Replace( text, Dialogs.Vat, ReportContext.Current.TaxName, RegexOptions.IgnoreCase );
    }

    public static ResourceManager ResourceMananger
    {
      [MethodImpl( MethodImplOptions.NoInlining )]
      get
      {
        // The current report session's culture takes precedence, then the first domain's default
        // culture, and with no domains the literal "Dutch".
        var cultureName = ( ( ReportContext.Current != null ) 
          ? ReportContext.Current.Session.Culture.Title 
          : ( ( Domain.AvailableDomains.Length > 0 ) 
            ? Domain.AvailableDomains[ 0 ].Cultures.DefaultCulture.Title 
            : "Dutch" ) );
        ResourceManager result;
        lock( ResourceManagerCache )
        {
        if( !ResourceManagerCache.TryGetValue( cultureName, out result ) )
        {
          // A culture without a matching resource type gets the English manager, which is cached
          // as well so the type lookup is not repeated.
          var type = Type.GetType( "Alrato.Ff.Reports.ReportStrings" + cultureName , false );
          result = ( type != null ) 
            ? new ResourceManager( type ) 
            : ReportStringsEnglish.ResourceManager;
          ResourceManagerCache.Add( cultureName, result );
        }
        }
        return result;
      }
    }
  }
}
