namespace Alrato.Ff.Core.Entities
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using DataObjects.NET;
  using DataObjects.NET.Attributes;
  using Alrato.Ff.Localization;
  using Alrato.Common;
  using Alrato.Common.Exceptions;
  using Alrato.Data;
  using Alrato.Data.Entities;
  using Alrato.Ff.Core.Exceptions;

  /// <summary>
  /// Represents a country.
  /// </summary>
  public abstract class Country : EntityBase
  {
    #region Properties

    /// <summary>
    /// Gets or sets the country code which is the ISO two character abbrivation for the country.
    /// </summary>
    /// <value>The country code.</value>
    [Indexed(Unique = true)]
    [Length(4)]
    public abstract string CountryCode { get; set; }

    /// <summary>
    /// Gets or sets the default currency.
    /// </summary>
    /// <value>The default currency.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract Currency DefaultCurrency { get; set; }

    /// <summary>
    /// Gets or sets the default language.
    /// </summary>
    /// <value>The default language.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract Language DefaultLanguage { get; set; }

    /// <summary>
    /// Gets or sets the default vat zone.
    /// </summary>
    /// <value>The default vat zone.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract VatZone DefaultVatZone { get; set; }

    /// <summary>
    /// Gets or sets the default vat group.
    /// </summary>
    /// <value>The default vat group.</value>
    [Nullable(false)]
    [BlockDeletion]
    public abstract VatGroup DefaultVatGroup { get; set; }

    /// <summary>
    /// Gets the vat groups collection.
    /// </summary>
    /// <value>The vat groups.</value>
    [ItemType(typeof(VatGroup))]
    [Contained(true)]
    [PairTo(typeof(VatGroup), "Country")]
    public abstract DataObjectCollection<VatGroup> VatGroups { get; }

    /// <summary>
    /// Gets the vat zones collection.
    /// </summary>
    /// <value>The vat zones.</value>
    [ItemType(typeof(VatZone))]
    [Contained(true)]
    [PairTo(typeof(VatZone), "Country")]
    public abstract DataObjectCollection<VatZone> VatZones { get; }

    /// <summary>
    /// Gets the vat codes collection.
    /// </summary>
    /// <value>The vat codes.</value>
    [ItemType(typeof(VatCode))]
    [Contained(true)]
    [PairTo(typeof(VatCode), "Country")]
    public abstract DataObjectCollection<VatCode> VatCodes { get; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    [Nullable]
    [Translatable]
    [Indexed]
    [Length(30)]
    public virtual string Name 
    { 
      [MethodImpl(MethodImplOptions.NoInlining)] 
      get 
      { 
        // Name is translatable, so this reads the value for the current culture. GetName reads the
        // value for one explicit culture.
        return (string)GetTranslatableProperty("Name"); 
      } 
      
      [MethodImpl(MethodImplOptions.NoInlining)] 
      set 
      { 
        // Writes the value for the current culture. SetName writes to one explicit culture through
        // the protected setter.
        SetProperty("Name", value); 
      } 
    }

    /// <summary>
    /// Gets or sets the name of the tax.
    /// </summary>
    /// <value>The name of the tax.</value>
    [Translatable]
    [Length(10)]
    public virtual string TaxName 
    { 
      [MethodImpl(MethodImplOptions.NoInlining)] 
      get 
      { 
        // TaxName is translatable like Name, so this also reads the value for the current culture.
        return (string)GetTranslatableProperty("TaxName"); 
      }

      [MethodImpl(MethodImplOptions.NoInlining)] 
      set 
      { 
        SetProperty("TaxName", value); 
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Raises the create event.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnCreate(string countryCode, Language defaultLanguage, Currency defaultCurrency, object[] names)
    {
      // CountryCode carries a unique index, so a code another country already uses will collide
      // with it.
      this.CountryCode = countryCode;

      // DefaultVatZone and DefaultVatGroup are declared non-nullable but are not set here, so they
      // must be assigned before the country is saved.
      this.DefaultLanguage = defaultLanguage;
      this.DefaultCurrency = defaultCurrency;
      
      // Names arrive as culture and name pairs laid out flat: { culture1, name1, culture2, name2
      // }. A trailing culture with no name is skipped, and an empty array sets no name. Each even
      // slot must hold a Culture and each odd slot a string, or the cast throws.
      for (int i = 0; i + 1 < names.Length; i += 2)
        SetName((Culture)names[i], (string)names[i+1]);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Gets the name for the specified culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    /// <returns>The name for the specified culture.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetName(Culture culture)
    {
      return (string)GetProperty("Name", culture);
    }

    /// <summary>
    /// Sets the name for the specified culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    /// <param name="name">The name.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetName(Culture culture, string name)
    {
      // This goes through the protected setter, so a name can be set for a culture other than the
      // current one.
      SetProtectedProperty("Name", culture, name);
    }

    /// <summary>
    /// Gets the name of the tax for the specified culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    /// <returns>The name of the tax for the specified culture.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetTaxName(Culture culture)
    {
      return (string)GetProperty("TaxName", culture);
    }

    /// <summary>
    /// Sets the name of the tax for the specified culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    /// <param name="taxName">The tax name.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetTaxName(Culture culture, string taxName)
    {
      // Like SetName, this writes the tax name for the given culture through the protected setter.
      SetProtectedProperty("TaxName", culture, taxName);
    }
    #endregion
  }
}
