/*
 * Gets or creates the reference data the application relies on: several countries, the euro
 * currency and several languages. Each getter asks LookupService for the object by code and
 * creates it only when the lookup returns null, so reading a property is enough to make the object
 * exist. Country getters obtain the Dutch language and the euro the same way, then rewrite their
 * per-culture tax names on every read. EnsureEssentialObjectsAreCreated reads each property once
 * and then asks VatService for its default VAT configuration.
 */
using System.Linq;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;

namespace Alrato.Ff.Core.Services {
	public abstract class LocalizationService : DataService {

		/// <summary>
		/// Both helper services are resolved from the session on each access rather than stored,
		/// and are kept out of persistence.
		/// </summary>
		[NotPersistent, Transactional(TransactionMode.Disabled)]
		protected CreationService Create {
			get {
				return Session.GetService<CreationService>();
			}
		}

		[NotPersistent, Transactional(TransactionMode.Disabled)]
		protected LookupService Lookup {
			get {
				return Session.GetService<LookupService>();
			}
		}

		public virtual void EnsureEssentialObjectsAreCreated() {
			// ToString is called only to force each getter to run; the text is discarded.
			Netherlands.ToString();
			Belgium.ToString();
			Luxemburg.ToString();
			Danish.ToString();
			Dutch.ToString();
			English.ToString();
			French.ToString();
			German.ToString();
			Norwegian.ToString();
			Polish.ToString();
			Spanish.ToString();
			Swedish.ToString();
			// Runs after all the languages and countries above have been read, so they exist by
			// the time the VAT defaults are ensured.
			Session.GetService<VatService>().EnsureDefaultVatConfiguration();
		}

		public virtual Country Netherlands {
			get {
				// When no country with code nl is found, one is created with Dutch as its
				// language, the euro, the Dutch culture and a display name.
				var nl = this.Lookup.Country("nl") ?? this.Create.Country("nl", this.Dutch, this.Euro, Dutch.Culture, "Nederland");
				// Runs on every read, not only after creation, so the tax names are written again
				// each time the property is used.
				SetTaxNames(nl);
				return nl;
			}
		}

		/// <summary>
		/// Each language getter read here may itself create its language, so the first call can add
		/// Language objects as a side effect.
		/// </summary>
		private void SetTaxNames(Country country) {
			country.SetTaxName(this.Dutch.Culture, "BTW");
			country.SetTaxName(this.German.Culture, "USt.");
			country.SetTaxName(this.English.Culture, "VAT");
			country.SetTaxName(this.Spanish.Culture, "IVA");
			country.SetTaxName(this.French.Culture, "TVA");
			country.SetTaxName(this.Danish.Culture, "Moms");
			country.SetTaxName(this.Dutch.Culture, "BTW");
			country.SetTaxName(this.Norwegian.Culture, "MVA");
			country.SetTaxName(this.Polish.Culture, "VAT");
			country.SetTaxName(this.Swedish.Culture, "Moms");
		}

		public virtual Country Belgium {
			get {
				var be = this.Lookup.Country("be") ?? this.Create.Country("be", this.Dutch, this.Euro, Dutch.Culture, "Belgie");
				SetTaxNames(be);
				// Comes after SetTaxNames so this German value is the last one written for that
				// culture on Belgium.
				be.SetTaxName(this.German.Culture, "MWSt");
				return be;
			}
		}

		public virtual Country Luxemburg {
			get {
				Country lu = this.Lookup.Country("lu") ?? this.Create.Country("lu", this.Dutch, this.Euro, Dutch.Culture, "Luxemburg");
				SetTaxNames(lu);
				return lu;
			}
		}

		public virtual Currency Euro {
			get {
				Currency eur = this.Lookup.Currency("EUR");
				if (eur == null) {
					eur = this.Create.Currency("EUR", "Euro", "€", true);
				}
				return eur;
			}
		}

		public virtual Language Dutch {
			get {
				Language language = this.Lookup.Language("nl");
				// The argument array alternates a culture and a name: Dutch gets names in both the
				// English and the Dutch culture, while German, Spanish, English and French below
				// get only a Dutch-culture name.
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["nl"], new object[] {Domain.Cultures["en"],"Dutch",Domain.Cultures["nl"],"Nederlands"});
				return language;
			}
		}

		public virtual Language German {
			get {
				Language language = this.Lookup.Language("de");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["de"], new object[] {Domain.Cultures["nl"],"Duits"});
				return language;
			}
		}

		public virtual Language Spanish {
			get {
				Language language = this.Lookup.Language("es");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["es"], new object[] {Domain.Cultures["nl"],"Spaans"});
				return language;
			}
		}

		public virtual Language English {
			get {
				Language language = this.Lookup.Language("en");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["en"], new object[] {Domain.Cultures["nl"],"Engels"});
				return language;
			}
		}

		public virtual Language French {
			get {
				Language language = this.Lookup.Language("fr");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["fr"], new object[] {Domain.Cultures["nl"],"Frans"});
				return language;
			}
		}

		public virtual Language Danish {
			get {
				Language language = this.Lookup.Language("da");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["da"], new object[] {Domain.Cultures["en"],"Danish",Domain.Cultures["nl"],"Deens"});
				return language;
			}
		}

		public virtual Language Norwegian {
			get {
				Language language = this.Lookup.Language("no");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["no"], new object[] {Domain.Cultures["en"],"Norwegian",Domain.Cultures["nl"],"Noors"});		
				return language;
			}
		}

		public virtual Language Polish {
			get {
				Language language = this.Lookup.Language("pl");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["pl"], new object[] {Domain.Cultures["en"],"Polish",Domain.Cultures["nl"],"Pools"});		
				return language;
			}
		}

		public virtual Language Swedish {
			get {
				Language language = this.Lookup.Language("sv");
				if (language == null) language = Session.CreateObject<Language>(Domain.Cultures["sv"], new object[] {Domain.Cultures["en"],"Swedish",Domain.Cultures["nl"],"Zweeds"});
				return language;
			}
		}
	}
}
