namespace Alrato.Ff.Core.Services {
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using DataObjects.NET;
	using DataObjects.NET.ObjectModel;
	using Alrato.Ff.Core.Entities;


	/// <summary>
	/// Lookup service for the entities of one company profile, plus process-wide cached lookups of
	/// countries, currencies and languages. Lookups by code or name return the first match only,
	/// because each query is limited to one row.
	/// </summary>
	public abstract class LookupService:DataService {

		private static readonly Dictionary<string, long> countriesByCodeCache = new Dictionary<string, long>(5);
		private static readonly Dictionary<string, long> currenciesByCodeCache = new Dictionary<string, long>(5);
		private static readonly Dictionary<string, long> languagesByCultureCache = new Dictionary<string, long>(5);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected LookupService() {
		}
		
		/// <summary>
		/// Gets the <see cref="Unit"/> instance with the given code, registered for the provided <see cref="CompanyProfile"/>.
		/// </summary>
		/// <param name="companyProfile"> The <see cref="CompanyProfile"/> that the requested unit must be registered for.</param>
		/// <param name="code">The Code of the unit to look for.</param>
		/// <returns>The <see cref="Unit"/> instance with the given code, created if no such instance exists, or <see langword="null"/> if <paramref name="code"/> is empty.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="companyProfile"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Unit Unit(CompanyProfile companyProfile, string code) {
			if (companyProfile == null) {
				throw new ArgumentNullException("companyProfile");
			}
			// An empty or null code yields null instead of creating a unit with no code; a
			// nonempty code that is not found is created, so this method can add data.
			if (string.IsNullOrEmpty(code)) {
				return null;
			}
			Query query = companyProfile.Units.CreateQuery("Select Unit Where {Code} = @code");
			query.Parameters.Add("@code", code);
			// Execute(1) returns at most one row, so if duplicate codes exist, which one is
			// returned depends on the query.
			QueryResult result = query.Execute(1);
			if (result.Count == 0) {
				// Creation is delegated to the CreationService so the new unit is added to this
				// profile's Units collection; two concurrent callers can both miss and both create
				// the same code.
				return Session.GetService<CreationService>().Unit(companyProfile.Units, code);
			} else {
				return (Unit)result[0];
			}
		}
		
		/// <summary>
		/// Gets the <see cref="ProductSupplier"/> instance with the given name, registered for the provided <see cref="CompanyProfile"/>.
		/// </summary>
		/// <param name="companyProfile"> The <see cref="CompanyProfile"/> that the requested product supplier must be registered for.</param>
		/// <param name="name">The value of the Name property of the ProductSupplier.</param>
		/// <returns>The <see cref="ProductSupplier"/> instance with the given name, created if no such instance exists, or <see langword="null"/> if <paramref name="name"/> is empty.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="companyProfile"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ProductSupplier ProductSupplier(CompanyProfile companyProfile, string name) {
			if (companyProfile == null) {
				throw new ArgumentNullException("companyProfile");
			}
			// As with Unit: empty name returns null, unknown name creates a supplier.
			if (string.IsNullOrEmpty(name)) {
				return null;
			}
			Query query = companyProfile.ProductSuppliers.CreateQuery("Select ProductSupplier Where {Name} = @name");
			query.Parameters.Add("@name", name);
			QueryResult result = query.Execute(1);
			if (result.Count == 0) {
				return Session.GetService<CreationService>().ProductSupplier(companyProfile.ProductSuppliers, name);
			} else {
				return (ProductSupplier)result[0];
			}
		}
		
		/// <summary>
		/// Gets the <see cref="ProductCategory"/> instance with the given name, registered for the provided <see cref="CompanyProfile"/>.
		/// </summary>
		/// <param name="companyProfile"> The <see cref="CompanyProfile"/> that the requested product category must be registered for.</param>
		/// <param name="name">The value of the Name property of the ProductCategory.</param>
		/// <returns>The <see cref="ProductCategory"/> instance with the given name, created if no such instance exists, or <see langword="null"/> if <paramref name="name"/> is empty.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="companyProfile"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ProductCategory ProductCategory(CompanyProfile companyProfile, string name) {
			if (companyProfile == null) {
				throw new ArgumentNullException("companyProfile");
			}
			// As with Unit: empty name returns null, unknown name creates a category.
			if (string.IsNullOrEmpty(name)) {
				return null;
			}
			Query query = companyProfile.ProductCategories.CreateQuery("Select ProductCategory Where {Name} = @name");
			query.Parameters.Add("@name", name);
			QueryResult result = query.Execute(1);
			if (result.Count == 0) {
				return Session.GetService<CreationService>().ProductCategory(companyProfile.ProductCategories, name);
			} else {
				return (ProductCategory)result[0];
			}
		}

		/// <summary>
		/// Gets the <see cref="Product"/> instance with the given code, registered for the given <see cref="CompanyProfile"/>.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Product Product(CompanyProfile cp, string code) {
			if (cp == null) {
				throw new ArgumentNullException("cp");
			}
			// Unlike Unit, this lookup never creates a record and does not reject a null or empty
			// code; it just returns null when nothing matches.
			Query query = this.Session.CreateQuery("Select Product Where {CompanyProfile} = @cp and {Code} = @code");
			// The profile is matched by its ID, so the query works on the whole session rather
			// than a profile collection.
			query.Parameters.Add("@cp", cp.ID);
			query.Parameters.Add("@code", code);
			QueryResult result = query.Execute(1);
			return ((Product)((result.Count != 0) ? result[0] : null));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Customer Customer(CompanyProfile cp, int customerNumber) {
			if (cp == null) {
				throw new ArgumentNullException("cp");
			}
			// Returns null when no customer has this number in the profile; nothing is created.
			Query query = this.Session.CreateQuery("Select Customer Where {CompanyProfile} = @cp and {Number} = @customerNumber");
			query.Parameters.Add("@cp", cp.ID);
			query.Parameters.Add("@customerNumber", customerNumber);
			QueryResult result = query.Execute(1);
			return ((Customer)((result.Count != 0) ? result[0] : null));
		}
		
		/// <summary>
		/// Gets the <see cref="Country" /> with the specified country code.
		/// </summary>
		/// <param name="countryCode">The country code of the <see cref="Country" /> to get.</param>
		/// <returns>The <see cref="Country" /> with the specified country code,
		/// or <b>null</b> if the <see cref="Country" /> does not exist in the <see cref="DataService" />.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Country Country(string countryCode) {
			Country result;
			// The three caches are static, so they are shared by every service instance and
			// session; only the ID is cached, and each call reloads the object through the current
			// Session so no entity leaks between sessions. The lock guards the Dictionary, which
			// is not safe for concurrent writes, and is held during the query so two callers
			// cannot both add the same key.
			lock (countriesByCodeCache) {
				// ContainsKey throws ArgumentNullException for a null code before any query runs;
				// an empty code is looked up and cached like any other.
				if (!countriesByCodeCache.ContainsKey(countryCode)) {
					Query query = Session.CreateQuery();
					query.Text = "Select Country WHERE {CountryCode} = @countryCode";
					query.Parameters.Add("@countryCode", countryCode);
					QueryResult queryResult = query.Execute(1);
					// A miss is not cached, so an unknown code queries the database on every call.
					// Returning here from inside the lock releases it normally.
					if (queryResult.Count == 0) {
						return null;
					}
					// The entry is added only after a match is found, so the cache never maps a
					// code to a missing record. If the record is later removed, the stale ID stays
					// cached for the life of the process.
					countriesByCodeCache.Add(countryCode, queryResult[0].ID);
				}
				result = (Country)Session[countriesByCodeCache[countryCode]];
			}
			return result;
		}

		/// <summary>
		/// Gets the <see cref="Currency" /> with the specified ISO code.
		/// </summary>
		/// <param name="isoCode">The ISO code of the <see cref="Currency" /> to get.</param>
		/// <returns>The <see cref="Currency" /> with the specified ISO code,
		/// or <b>null</b> if the <see cref="Currency" /> does not exist in the <see cref="DataService" />.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Currency Currency(string isoCode) {
			Currency result;
			lock (currenciesByCodeCache) {
				// Same caching rules as Country: shared static cache, misses not stored, null key
				// throws.
				if (!currenciesByCodeCache.ContainsKey(isoCode)) {
					Query query = Session.CreateQuery();
					query.Text = "Select Currency WHERE {IsoCode} = @isoCode";
					query.Parameters.Add("@isoCode", isoCode);
					QueryResult queryResult = query.Execute(1);
					if (queryResult.Count == 0) {
						return null;
					}
					currenciesByCodeCache.Add(isoCode, queryResult[0].ID);
				}
				result = (Currency)Session[currenciesByCodeCache[isoCode]];
			}
			return result;
		}
		/// <summary>
		/// Gets the <see cref="Language" /> with the specified culture name.
		/// </summary>
		/// <param name="culture">The culture name of the <see cref="Language" /> to get.</param>
		/// <returns>The <see cref="Language" /> with the specified culture name,
		/// or <b>null</b> if the <see cref="Language" /> does not exist in the <see cref="DataService" />.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Language Language(string culture) {
			Language result;
			lock (languagesByCultureCache) {
				// Same caching rules as Country: shared static cache, misses not stored, null key
				// throws.
				if (!languagesByCultureCache.ContainsKey(culture)) {
					Query query = Session.CreateQuery();
					query.Text = "Select Language WHERE {CultureName} = @cultureName";
					query.Parameters.Add("@cultureName", culture);
					QueryResult queryResult = query.Execute(1);
					if (queryResult.Count == 0) {
						return null;
					}
					languagesByCultureCache.Add(culture, queryResult[0].ID);
				}
				result = (Language)Session[languagesByCultureCache[culture]];
			}
			return result;
		}


		
		/// <summary>
		/// Gets the <see cref="CompanyProfile"/> instance with the given customer number.
		/// </summary>
		/// <param name="customerNumber">The number of the current database.</param>
		/// <returns>The <see cref="CompanyProfile"/> instance with the given customer number.</returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual CompanyProfile CompanyProfile(int customerNumber) {
			Query query;
			query = Session.CreateQuery("Select CompanyProfile Where {Number} = @customerNumber");
			query.Parameters.Add("@customerNumber", customerNumber);
			QueryResult result;
				// Without a row limit every match is loaded, though only the first is returned.
				result = query.Execute();
			if (result.Count != 0) {
				return (CompanyProfile)result[0];
			}

			return null;
		}

		
		/// <summary>
		/// Gets the <see cref="AdditionalCompanyProfileInfo"/> instance.
		/// </summary>
		/// <param name="companyProfile">CompanyProfile</param>
		/// <returns>The <see cref="AdditionalCompanyProfileInfo"/> instance.</returns>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual AdditionalCompanyProfileInfo AdditionalCompanyProfile(CompanyProfile companyProfile) {
			Query query;
			query = Session.CreateQuery("Select AdditionalCompanyProfileInfo Where {CompanyProfile} = @companyProfile");
			// companyProfile is dereferenced without a check, so a null argument throws
			// NullReferenceException rather than ArgumentNullException.
			query.Parameters.Add("@companyProfile", companyProfile.ID);
			QueryResult result;
			result = query.Execute();
			if (result.Count != 0) {
				return (AdditionalCompanyProfileInfo)result[0];
			}
			return null;
		}
		/// <summary>
		/// Gets the <see cref="Document"/> instance with the given number, type and for the given company profile.
		/// </summary>
		/// <param name="companyProfile">The <see cref="CompanyProfile"/> that registered the requested document.</param>
		/// <param name="documentType">The class of the document.</param>
		/// <param name="number">The identifier of the instance in a given series.</param>
		/// <returns>The <see cref="Document"/> instance with the given number, type and for the given company profile.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="companyProfile"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Document Document(CompanyProfile companyProfile, System.Type documentType, int number) {
			if (companyProfile == null) {
				throw new ArgumentNullException("companyProfile");
			}
			// CancellableDocument is accepted explicitly besides any Document descendant; any
			// other type, including null, fails the check and throws. The DbName of the type is
			// concatenated into the query text, so only registered domain types can reach it.
			if (documentType != typeof(CancellableDocument) && !typeof(Document).IsAssignableFrom(documentType)) {
				throw new ArgumentException("documentType is not a valid type");
			}
			Query query;
			// Querying the profile's Vouchers collection restricts the result to documents of this
			// profile.
			query = companyProfile.Vouchers.CreateQuery("Select " + Domain.Types[documentType].DbName + " Where {Number} = @number");
			query.Parameters.Add("@number", number);
			QueryResult result;
			result = query.Execute();
			if (result.Count != 0) {
				return (Document)result[0];
			}
			return null;
		}
		


		/// <summary>
		/// Gets the <see cref="Document"/> instance of the given type.
		/// </summary>
		/// <param name="documentType">The class of the document.</param>
		/// <returns>The <see cref="Document"/> instance of the given type.</returns>
		/// <remarks>The type must be a descendant of <see cref="Document"/>.</remarks>
		/// <exception cref="ArgumentException">
		/// <para>
		/// <paramref name="documentType" /> is <b>null</b>.</para>
		/// <para>-or-</para>
		/// <para>
		/// <paramref name="documentType" /> is not a descendant of <see cref="Document"/></para>
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Document Document(System.Type documentType) {
			// IsAssignableFrom returns false for null, so a null type raises ArgumentException, as
			// documented.
			if (!typeof(Document).IsAssignableFrom(documentType)) {
				throw new ArgumentException("documentType is not a valid type");
			}
			Query query;
			// Without an ORDER BY the row chosen by top 1 is not defined; use LastDocument for the
			// highest ID.
			query = Session.CreateQuery("Select top 1 " + Domain.Types[documentType].DbName);
			QueryResult result;
			result = query.Execute();
			if (result.Count != 0) {
				return (Document)result[0];
			}
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual PasswordDocument PasswordDocument(string username) {
			
			Query query;
			// Returns the first match only; duplicate usernames are not detected here.
			query = Session.CreateQuery("Select PasswordDocument Where {Username} = @username ");
			
			query.Parameters.Add("@username", username);
		
			QueryResult result;
			result = query.Execute();
			if (result.Count != 0) {
				return (PasswordDocument)result[0];
			}
			return null;

			
		}
		/// <summary>
		/// Gets the last <see cref="Document"/> instance of the given type.
		/// </summary>
		/// <param name="documentType">The class of the document.</param>
		/// <returns>The last <see cref="Document"/> instance of the given type.</returns>
		/// <remarks>The type must be a descendant of <see cref="Document"/>.</remarks>
		/// <exception cref="ArgumentException">
		/// <para>
		/// <paramref name="documentType" /> is <b>null</b>.</para>
		/// <para>-or-</para>
		/// <para>
		/// <paramref name="documentType" /> is not a descendant of <see cref="Document"/></para>
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Document LastDocument(System.Type documentType) {
			if (!typeof(Document).IsAssignableFrom(documentType)) {
				throw new ArgumentException("documentType is not a valid type");
			}

			Query query;
			// The last document is the one with the highest ID, which reflects insertion order
			// only if IDs increase; it is not filtered by company profile.
			query = Session.CreateQuery("Select top 1 " + Domain.Types[documentType].DbName + " ORDER BY {ID} DESC");
			QueryResult result;
			result = query.Execute();
			if (result.Count != 0) {
				return (Document)result[0];
			}
			return null;
		}

		/// <summary>
		/// Gets the first <see cref="NumberSeries" /> available in the given <see cref="CompanyProfile" /> and used for the
		/// given type of documents.
		/// </summary>
		/// <param name="companyProfile">The <see cref="CompanyProfile" /> that contains the <see cref="NumberSeries" />.</param>
		/// <param name="usage">The NumberSeriesType used by the documents.</param>
		/// <returns>The first matching <see cref="NumberSeries" />, or <b>null</b> if none allows the usage.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="companyProfile"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual NumberSeries NumberSeries(CompanyProfile companyProfile, NumberSeriesType usage) {
			if (companyProfile == null) {
				throw new ArgumentNullException("companyProfile");
			}
			// The order of companyProfile.NumberSeries decides which series wins when several
			// allow the same usage; the first one found is returned.
			foreach (NumberSeries n in companyProfile.NumberSeries) {
				if (n.AllowUsage(usage)) {
					return n;
				}
			}
			return null;
		}
		

		/// <summary>
		/// Gets all the <see cref="Customer"/> instances registered in the given profile.
		/// </summary>
		/// <returns>The <see cref="QueryResult"/> containing all the <see cref="Customer"/> instances registered in the given profile.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="cp"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
 		public virtual QueryResult Customers(CompanyProfile cp) {
			if (cp == null) {
				throw new ArgumentNullException("cp");
			}
 			// The full result is returned unfiltered beyond the profile, so callers receive every
 			// customer of it.
 			Query query = Session.CreateQuery("Select Customer Where {CompanyProfile} = @cp");
 			query.Parameters.Add("@cp", cp.ID);
 			QueryResult result = query.Execute();
 			return result;
 		}

		/// <summary>
		/// Gets all the <see cref="CancellationNote"/> instances registered in the given profile.
		/// </summary>
		/// <returns>The <see cref="QueryResult"/> containing all the <see cref="CancellationNote"/> instances registered in the given profile.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="cp"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual QueryResult CancellationNotes(CompanyProfile cp) {
			if (cp == null) {
				throw new ArgumentNullException("cp");
			}
			
			Query query = Session.CreateQuery("Select CancellationNote Where {CompanyProfile} = @cp");
			query.Parameters.Add("@cp", cp.ID);
			
			QueryResult result = query.Execute();
			
			return result;
 		}
		/// <summary>
		/// Gets all the <see cref="Payment"/> instances registered in the given profile.
		/// </summary>
		/// <returns>The <see cref="QueryResult"/> containing all the <see cref="Payment"/> instances registered in the given profile.</returns>
		/// <exception cref="ArgumentNullException"> <paramref name="cp"/> is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual QueryResult Payments(CompanyProfile cp) {
			if (cp == null) {
				throw new ArgumentNullException("cp");
			}

			Query query = Session.CreateQuery("Select Payment Where {CompanyProfile} = @cp");
			query.Parameters.Add("@cp", cp.ID);

			QueryResult result = query.Execute();

			return result;
		}
	
	
	
	
	}
}
