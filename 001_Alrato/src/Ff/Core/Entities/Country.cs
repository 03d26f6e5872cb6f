using System;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Events.Args;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Localization;
using Alrato.Data.Entities;

namespace Alrato.Ff.Core.Entities
{
    /// <summary>
    /// Represents a country.
    /// </summary>
    public abstract class Country: EntityBase
    {
        /// <summary>
        /// Gets or sets the code of the country.
        /// </summary>
        [Length(4)]
        [Indexed(Unique = true)]
        public abstract string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the default currency.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract Currency DefaultCurrency { get; set; }

        /// <summary>
        /// Gets or sets the default language.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract Language DefaultLanguage { get; set; }

        /// <summary>
        /// Gets or sets the default VAT zone.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract VatZone DefaultVatZone { get; set; }

        /// <summary>
        /// Gets or sets the default VAT group.
        /// </summary>
        [Nullable(false), BlockDeletion]
        public abstract VatGroup DefaultVatGroup { get; set; }

        /// <summary>
        /// Gets the VAT groups of the country.
        /// </summary>
        [ItemType(typeof(VatGroup)), PairTo(typeof(VatGroup), "Country"), Contained]
        public abstract DataObjectCollection<VatGroup> VatGroups { get; }

        /// <summary>
        /// Gets the VAT zones.
        /// </summary>
        [ItemType(typeof(VatZone)), PairTo(typeof(VatZone), "Country"), Contained]
        public abstract DataObjectCollection<VatZone> VatZones { get; }        
        
        /// <summary>
        /// Gets the VAT codes.
        /// </summary>
        [ItemType(typeof(VatCode)), PairTo(typeof(VatCode), "Country"), Contained]
        public abstract DataObjectCollection<VatCode> VatCodes { get; }

        /// <summary>
        /// Gets or sets the name of the country.
        /// </summary>
        /// <remarks>
        /// This is a translatable property.
        /// </remarks>
        [Nullable, Indexed, Length(30), Translatable]
        public virtual string Name
        {
            // Reading goes through the translatable lookup, while writing goes through the plain
            // setter; per-culture values are set with SetName.
            get { return GetTranslatableProperty("Name"); }
            set { SetProperty("Name", value); }
        }

        /// <summary>
        /// Gets or sets the name of the tax in the country.
        /// </summary>
        /// <remarks>
        /// This is a translatable property.
        /// </remarks>
        [Translatable, Length(10)]
        public virtual string TaxName
        {
            // As with Name, the getter uses the translatable lookup and per-culture values are
            // written with SetTaxName.
            get { return GetTranslatableProperty("TaxName"); }
            set { SetProperty("TaxName", value); }
        }

        /// <summary>
        /// <see cref="EntityBase.OnCreate()"/>
        /// </summary>
        protected virtual void OnCreate(string countryCode, Language defaultLanguage, Currency defaultCurrency,
            params object[] names)
        {
            // The code property is unique across all countries, so creating a second country with
            // the same code fails when the index is enforced; the value must fit in four
            // characters.
            CountryCode = countryCode;
            // Only language and currency are set here, yet the default VAT zone and group are also
            // non-nullable, so they have to be assigned before the object is saved.
            DefaultLanguage = defaultLanguage;
            DefaultCurrency = defaultCurrency;
            // Names arrive as culture and text pairs, for example (c1, "A", c2, "B") sets two
            // names. A trailing unpaired element is ignored because the loop needs both i and i +
            // 1, and an empty array sets no name.
            for (int i = 0; i + 1 < names.Length; i += 2)
            {
                // Each even element must be a Culture and each odd one a string, or the casts
                // throw InvalidCastException.
                SetName((Culture)names[i], (string)names[i + 1]);
            }
        }

        /// <summary>
        /// Gets the name at the specified culture.
        /// </summary>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// The name string.
        /// </returns>
        public virtual string GetName(Culture culture)
        {
            // Returns the value stored for exactly this culture, unlike the Name getter, which
            // goes through the translatable lookup.
            return (string)GetProperty("Name", culture);
        }

        /// <summary>
        /// Sets the name at the specified culture.
        /// </summary>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <param name="name">
        /// The name string.
        /// </param>
        public virtual void SetName(Culture culture, string name)
        {
            // Writes the value for one culture only, so names stored for other cultures are left
            // as they are.
            SetProtectedProperty("Name", culture, name);
        }

        /// <summary>
        /// Gets the tax name at the specified culture.
        /// </summary>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <returns>
        /// The tax name.
        /// </returns>
        public virtual string GetTaxName(Culture culture)
        {
            // Reads the stored value for the given culture only.
            return (string)GetProperty("TaxName", culture);
        }

        /// <summary>
        /// Sets the tax name at the specified culture.
        /// </summary>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <param name="taxName">
        /// The tax name.
        /// </param>
        public virtual void SetTaxName(Culture culture, string taxName)
        {
            // Writes the tax name for the given culture only, leaving other cultures untouched.
            SetProtectedProperty("TaxName", culture, taxName);
        }
    }
}
