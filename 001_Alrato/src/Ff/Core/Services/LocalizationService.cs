/*
 * Finds or creates the reference data that localization needs: three countries, the euro currency
 * and ten languages. Each getter first looks its object up by code through LookupService. When
 * that returns null, it creates the object through CreationService or Session.CreateObject.
 * Getters call each other, so reading Netherlands can create Dutch and Euro as well. Country
 * getters also rewrite tax names for several cultures on every read.
 * EnsureEssentialObjectsAreCreated reads each getter in turn for these side effects and then asks
 * VatService for its default VAT configuration.
 */
using System.Linq;
using DataObjects.NET.Attributes;

using Alrato.Ff.Core.Entities;

namespace Alrato.Ff.Core.Services
{
    public abstract class LocalizationService : DataObjects.NET.DataService
    {
        /// <summary>
        /// Resolved from the Session on each access rather than stored. NotPersistent keeps the
        /// property out of the service's persisted state.
        /// </summary>
        [NotPersistent, Transactional(DataObjects.NET.TransactionMode.Never)]
        protected CreationService Create
        {
            get
            {
                return Session.GetService<CreationService>();
            }
        }

        [NotPersistent, Transactional(DataObjects.NET.TransactionMode.Never)]
        protected LookupService Lookup
        {
            get
            {
                return Session.GetService<LookupService>();
            }
        }

        /// <summary>
        /// Each getter below is read only for its find-or-create side effect; the ToString results
        /// are discarded.
        /// </summary>
        public virtual void EnsureEssentialObjectsAreCreated()
        {
            this.Netherlands.ToString(); // force instantiation
            this.Belgium.ToString();
            this.Luxemburg.ToString();
            this.Danish.ToString();
            this.Dutch.ToString();
            this.English.ToString();
            this.French.ToString();
            this.German.ToString();
            this.Norwegian.ToString();
            this.Polish.ToString();
            this.Spanish.ToString();
            this.Swedish.ToString();

            // Runs last, after the countries and languages above have been read or created.
            this.Session.GetService<VatService>().EnsureDefaultVatConfiguration();
        }

        public virtual Country Netherlands
        {
            get
            {
                var result = this.Lookup.Country("nl");
                if (result == null) 
                {
                    // The Dutch and Euro arguments are getters themselves, so a missing language
                    // or currency is created before the country.
                    result = this.Create.Country("nl", Dutch, Euro, Dutch.Culture, "Nederland");
                }

                // Runs on every read, not only after creation, so an existing country has its tax
                // names written again each time.
                SetTaxNames(result);
                return result;
            }
        }

        /// <summary>
        /// Each line reads a language getter, which may create that language, and writes that
        /// language's culture's tax label. Dutch is written twice with the same value.
        /// </summary>
        private void SetTaxNames(Country country)
        {
            country.SetTaxName(Dutch.Culture, "BTW");
            country.SetTaxName(German.Culture, "USt.");
            country.SetTaxName(English.Culture, "VAT");
            country.SetTaxName(Spanish.Culture, "IVA");
            country.SetTaxName(French.Culture, "TVA");
            country.SetTaxName(Danish.Culture, "Moms");
            country.SetTaxName(Dutch.Culture, "BTW");
            country.SetTaxName(Norwegian.Culture, "MVA");
            country.SetTaxName(Polish.Culture, "VAT");
            country.SetTaxName(Swedish.Culture, "Moms");
        }

        public virtual Country Belgium
        {
            get
            {
                var result = this.Lookup.Country("be");

                if (result == null)
                {
                    result = this.Create.Country("be", Dutch, Euro, Dutch.Culture, "Belgie");
                }

                SetTaxNames(result);
                // Called after SetTaxNames, so "MWSt" is the German label written last for
                // Belgium.
                result.SetTaxName(German.Culture, "MWSt");

                return result;
            }
        }

        public virtual Country Luxemburg
        {
            get
            {
                var result = this.Lookup.Country("lu");

                if (result == null)
                {
                    result = this.Create.Country("lu", Dutch, Euro, Dutch.Culture, "Luxemburg");
                }

                SetTaxNames(result);

                return result;
            }
        }

        public virtual Currency Euro
        {
            get
            {
                // The "??" means Create.Currency runs only when the lookup for "EUR" returns null.
                return this.Lookup.Currency("EUR") ?? this.Create.Currency("EUR", "Euro", "€", true);
            }
        }

        public virtual Language Dutch
        {
            get
            {
                var result = this.Lookup.Language("nl");
                if (result == null)
                {
                    // Dutch is given a name under both the "en" and "nl" cultures, while German,
                    // Spanish, English and French get only an "nl" name.
                    result = Session.CreateObject<Language>(this.Domain.Cultures["nl"], this.Domain.Cultures["en"], "Dutch", this.Domain.Cultures["nl"], "Nederlands");
                }

                return result;
            }
        }

        public virtual Language German
        {
            get
            {
                var result = this.Lookup.Language("de");
                if (result == null)
                {
                    // Only a Dutch-culture name ("Duits") is supplied here, unlike Dutch, Danish,
                    // Norwegian, Polish and Swedish, which also get an English name.
                    result = Session.CreateObject<Language>(this.Domain.Cultures["de"], this.Domain.Cultures["nl"], "Duits");
                }

                return result;
            }
        }

        public virtual Language Spanish
        {
            get
            {
                var result = this.Lookup.Language("es");
                if (result == null)
                {
                    result = Session.CreateObject<Language>(this.Domain.Cultures["es"], this.Domain.Cultures["nl"], "Spaans");
                }

                return result;
            }
        }

        public virtual Language English
        {
            get
            {
                var result = this.Lookup.Language("en");
                if (result == null)
                {
                    result = Session.CreateObject<Language>(this.Domain.Cultures["en"], this.Domain.Cultures["nl"], "Engels");
                }

                return result;
            }
        }

        public virtual Language French
        {
            get
            {
                var result = this.Lookup.Language("fr");
                if (result == null)
                {
                    result = Session.CreateObject<Language>(this.Domain.Cultures["fr"], this.Domain.Cultures["nl"], "Frans");
                }

                return result;
            }
        }

        public virtual Language Danish
        {
            get
            {
                var result = this.Lookup.Language("da");
                if (result == null)
                {
                    // Danish, Norwegian, Polish and Swedish follow Dutch's pattern: an English
                    // name plus a Dutch one.
                    result = Session.CreateObject<Language>(this.Domain.Cultures["da"], this.Domain.Cultures["en"], "Danish", this.Domain.Cultures["nl"], "Deens");
                }

                return result;
            }
        }

        public virtual Language Norwegian
        {
            get
            {
                var result = this.Lookup.Language("no");
                if (result == null)
                {
                    result = Session.CreateObject<Language>(this.Domain.Cultures["no"], this.Domain.Cultures["en"], "Norwegian", this.Domain.Cultures["nl"], "Noors");
                }

                return result;
            }
        }

        public virtual Language Polish
        {
            get
            {
                var result = this.Lookup.Language("pl");
                if (result == null)
                {
                    result = Session.CreateObject<Language>(this.Domain.Cultures["pl"], this.Domain.Cultures["en"], "Polish", this.Domain.Cultures["nl"], "Pools");
                }

                return result;
            }
        }

        public virtual Language Swedish
        {
            get
            {
                var result = this.Lookup.Language("sv");
                if (result == null)
                {
                    result = Session.CreateObject<Language>(this.Domain.Cultures["sv"], this.Domain.Cultures["en"], "Swedish", this.Domain.Cultures["nl"], "Zweeds");
                }

                return result;
            }
        }
    }
}
