using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.Core.Services
{
    /// <summary>
    /// Service that implements a number of methods for retrieving specific systems
    /// </summary>
    public abstract class LookupService : DataService
    {
        // cached countries by code
        private static readonly Dictionary<string, long> countriesByCodeCache = new Dictionary<string, long>(5);

        // cached currencies by code
        private static readonly Dictionary<string, long> currenciesByCodeCache = new Dictionary<string, long>(5);

        // cached languages by code
        private static readonly Dictionary<string, long> languagesByCultureCache = new Dictionary<string, long>(5);

        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining)]
        protected LookupService()
        {
        }

        /// <summary>
        /// Find a unit by its unique code on a company profile
        /// </summary>
        /// <param name="companyProfile">the companyProfile</param>
        /// <param name="code">the code</param>
        /// <returns>the unit or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Unit Unit(CompanyProfile companyProfile, string code)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }

			// An empty or null code is the only case that returns null, and it also keeps a unit
			// with an empty code from being created.
			if (string.IsNullOrEmpty(code))
			{
				return null;
			}

            var q = companyProfile.Units.CreateQuery("Select Unit Where {Code} = @code");
            q.Parameters.Add("@code", code);

            var result = q.Execute(1);

            // The query is capped at one row, so when nothing matches, the unit is created through
            // the CreationService in the profile's Units collection; despite the summary, a
            // non-empty code always yields a unit.
            if (result.Count == 0)
            {
                return Session.GetService<CreationService>().Unit(companyProfile.Units, code);
            }
            else
            {
                return (Unit)result[0];
            }
        }

        /// <summary>
        /// Find a product supplier by its unique name on a company profile
        /// </summary>
        /// <param name="companyProfile">the companyProfile</param>
        /// <param name="name">the name</param>
        /// <returns>the product supplier or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual ProductSupplier ProductSupplier(CompanyProfile companyProfile, string name)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }

			// Null or empty names return null before the query, so no supplier without a name is
			// created.
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

            var q = companyProfile.ProductSuppliers.CreateQuery("Select ProductSupplier Where {Name} = @name");
            q.Parameters.Add("@name", name);

            var result = q.Execute(1);

            // A missing supplier is created on demand in the profile's ProductSuppliers collection
            // instead of null being returned.
            if (result.Count == 0)
            {
                return Session.GetService<CreationService>().ProductSupplier(companyProfile.ProductSuppliers, name);
            }
            else
            {
                return (ProductSupplier)result[0];
            }
        }

        /// <summary>
        /// Find a product category by its unique name on a company profile
        /// </summary>
        /// <param name="companyProfile">the companyProfile</param>
        /// <param name="name">the name</param>
        /// <returns>the product category or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual ProductCategory ProductCategory(CompanyProfile companyProfile, string name)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }

			// Null or empty names return null, so a nameless category is never created.
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

            var q = companyProfile.ProductCategories.CreateQuery("Select ProductCategory Where {Name} = @name");
            q.Parameters.Add("@name", name);

            var result = q.Execute(1);

            // A missing category is created on demand in the profile's ProductCategories
            // collection.
            if (result.Count == 0)
            {
                return Session.GetService<CreationService>().ProductCategory(companyProfile.ProductCategories, name);
            }
            else
            {
                return (ProductCategory)result[0];
            }
        }

        /// <summary>
        /// Find a product by its unique code on a company profile
        /// </summary>
        /// <param name="cp">the company profile</param>
        /// <param name="code">code of the product</param>
        /// <returns>the product if found or null if not</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Product Product(CompanyProfile cp, string code)
        {
            if (cp == null)
            {
                throw new ArgumentNullException("cp");
            }

            // Unlike Unit, this query runs on the whole session and filters by the profile's ID,
            // and a missing product is not created.
            var q = Session.CreateQuery("Select Product Where {CompanyProfile} = @cp and {Code} = @code");
            q.Parameters.Add("@cp", cp.ID);
            q.Parameters.Add("@code", code);

            var result = q.Execute(1);

            // Only the first of at most one row is read, so if codes are duplicated within a
            // profile, which product comes back is not defined here.
            return (Product)(result.Count == 0 ? null : result[0]);
        }

        /// <summary>
        /// Find a customer by its numeric id on a company profile
        /// </summary>
        /// <param name="cp">the company profile</param>
        /// <param name="customerNumber">the customer number</param>
        /// <returns>the customer or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Customer Customer(CompanyProfile cp, int customerNumber)
        {
            if (cp == null)
            {
                throw new ArgumentNullException("cp");
            }

            var q = Session.CreateQuery("Select Customer Where {CompanyProfile} = @cp and {Number} = @customerNumber");
            q.Parameters.Add("@cp", cp.ID);
            q.Parameters.Add("@customerNumber", customerNumber);

            var result = q.Execute(1);

            return (Customer)(result.Count == 0 ? null : result[0]);
        }

        /// <summary>
        /// Gets a <see cref="Country"/> by its code.
        /// </summary>
        /// <param name="countryCode">The country code.</param>
        /// <returns>The <see cref="Country" /> or null.</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Country Country( string countryCode )
        {
            // The lock spans the query as well as the cache update, so two threads missing the
            // same code cannot both reach Add, which would throw on a duplicate key.
            lock ( countriesByCodeCache )
            {
                // The cache is static and shared by every instance and session, but it holds only
                // IDs; each call re-fetches the entity through the current Session, so no entity
                // object crosses sessions.
                if ( !countriesByCodeCache.ContainsKey( countryCode ) )
                {
                    var q  = Session.CreateQuery();
                    q.Text = "Select Country WHERE {CountryCode} = @countryCode";
                    q.Parameters.Add( "@countryCode", countryCode );

                    var result = q.Execute( 1 );

                    // A code that is not found is not cached, so every later call for that code
                    // runs the query again and returns null again.
                    if ( result.Count == 0 )
                    {
                        return null;
                    }

                    countriesByCodeCache.Add( countryCode, result[ 0 ].ID );
                }

                // Only the ID is cached, so a country deleted after it was cached is still looked
                // up by its old ID here.
                return (Country)Session[ countriesByCodeCache[ countryCode ] ];
            }
        }

        /// <summary>
        /// Gets a <see cref="Currency"/> by its code.
        /// </summary>
        /// <param name="isoCode">The ISO code of the currency.</param>
        /// <returns>The <see cref="Currency"/> or null.</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Currency Currency( string isoCode )
        {
            lock ( currenciesByCodeCache )
            {
                // The cache lock serializes all currency lookups, including the database query on
                // a miss, across every instance of this service.
                if ( !currenciesByCodeCache.ContainsKey( isoCode ) )
                {
                    var q  = Session.CreateQuery();
                    q.Text = "Select Currency WHERE {IsoCode} = @isoCode";
                    q.Parameters.Add( "@isoCode", isoCode );

                    var result = q.Execute( 1 );

                    // A missing ISO code is not remembered; the query is repeated on each request
                    // for it.
                    if ( result.Count == 0 )
                    {
                        return null;
                    }

                    currenciesByCodeCache.Add( isoCode, result[ 0 ].ID );
                }

                return (Currency)Session[ currenciesByCodeCache[ isoCode ] ];
            }
        }

        /// <summary>
        /// Gets a <see cref="Language"/> by its culture name.
        /// </summary>
        /// <param name="culture">The culture name.</param>
        /// <returns>The <see cref="Language"/> or null.</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Language Language( string culture )
        {
            lock ( languagesByCultureCache )
            {
                // Culture names are matched with the dictionary's default ordinal comparer, so
                // names differing only in case are cached under separate keys.
                if ( !languagesByCultureCache.ContainsKey( culture ) )
                {
                    var q  = Session.CreateQuery();
                    q.Text = "Select Language WHERE {CultureName} = @cultureName";
                    q.Parameters.Add( "@cultureName", culture );

                    var result = q.Execute( 1 );

                    // An unknown culture is not cached and returns null on every call.
                    if ( result.Count == 0 )
                    {
                        return null;
                    }

                    languagesByCultureCache.Add( culture, result[ 0 ].ID );
                }

                return (Language)Session[ languagesByCultureCache[ culture ] ];
            }
        }

        /// <summary>
        /// Gets a <see cref="CompanyProfile"/> by its number.
        /// </summary>
        /// <param name="customerNumber">The customer number.</param>
        /// <returns>The <see cref="CompanyProfile"/> or null.</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual CompanyProfile CompanyProfile( int customerNumber )
        {
            var q = Session.CreateQuery( "Select CompanyProfile Where {Number} = @customerNumber" );
            q.Parameters.Add( "@customerNumber", customerNumber );

            // Execute has no row limit here, so every match is loaded even though only the first
            // is returned.
            var result = q.Execute();

            return ( result.Count != 0 ? (CompanyProfile)result[ 0 ] : null );
        }

        /// <summary>
        /// Gets the additional company profile.
        /// </summary>
        /// <param name="companyProfile">The company profile.</param>
        /// <returns>The additional company profile info or null.</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual AdditionalCompanyProfileInfo AdditionalCompanyProfile(CompanyProfile companyProfile)
        {
            var q = Session.CreateQuery( "Select AdditionalCompanyProfileInfo Where {CompanyProfile} = @companyProfile" );
            // No null check is made, so a null companyProfile throws a NullReferenceException
            // here, not an ArgumentNullException.
            q.Parameters.Add( "@companyProfile", companyProfile.ID );

            var result = q.Execute();

            return ( result.Count != 0 ? (AdditionalCompanyProfileInfo)result[ 0 ] : null );
        }

        /// <summary>
        /// Get a document by its number
        /// </summary>
        /// <remarks>
        /// This method gets a document by its number regardless
        /// of its type or transition type.
        /// </remarks>
        /// <param name="companyProfile">the company profile</param>
        /// <param name="documentType">the type of document</param>
        /// <param name="number">the number of the document</param>
        /// <returns>the document or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Document Document(CompanyProfile companyProfile, Type documentType, int number)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }

            // CancellableDocument is accepted explicitly, in addition to any type assignable to
            // Document.
            if ( documentType != typeof(CancellableDocument) && !typeof(Document).IsAssignableFrom( documentType ) )
            {
                throw new ArgumentException( "documentType is not a valid type" );
            }

            // The type's DbName is concatenated into the query text, so only types registered in
            // the Domain can be used; the number itself is passed as a parameter.
            var q = companyProfile.Vouchers.CreateQuery( "Select " + Domain.Types[documentType].DbName + " Where {Number} = @number" );
            q.Parameters.Add( "@number", number );

            var result = q.Execute();

            // Only the first of the matches is returned, and the query is not limited to one row.
            return result.Count != 0 ? (Document)result[ 0 ] : null;
        }

        /// <summary>
        /// Get the first document of a type
        /// </summary>
        /// <param name="documentType">the type of document</param>
        /// <returns>the document or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Document Document(Type documentType)
        {
            if (!typeof(Document).IsAssignableFrom(documentType))
            {
                throw new ArgumentException("documentType is not a valid type");
            }

            // Without an ORDER BY, which document counts as the first depends on the database.
            var q = Session.CreateQuery("Select top 1 " + Domain.Types[documentType].DbName);

            var result = q.Execute();

            return result.Count != 0 ? (Document)result[0] : null;
        }

        /// <summary>
        /// Get Password Document
        /// </summary>
        /// <remarks>
        /// This method gets a document by its Username
        /// </remarks>
        /// <param name="username">the user name</param>
        /// <returns>the search result</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual PasswordDocument PasswordDocument(string username)
        {
            var q = Session.CreateQuery("Select PasswordDocument Where {Username} = @username ");
            q.Parameters.Add("@username", username);

            var result = q.Execute();

            // Only the first match is returned, so duplicate usernames would make the result
            // depend on row order.
            return result.Count != 0 ? (PasswordDocument)result[0] : null;

        }

        /// <summary>
        /// Get last document
        /// </summary>
        /// <remarks>
        /// This method gets the document of a type with the highest ID.
        /// </remarks>
        /// <param name="documentType">the type of document</param>
        /// <returns>the document or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual Document LastDocument(Type documentType)
        {
            if (!typeof(Document).IsAssignableFrom(documentType))
            {
                throw new ArgumentException("documentType is not a valid type");
            }

            var q = Session.CreateQuery("Select top 1 " + Domain.Types[documentType].DbName + " ORDER BY {ID} DESC");

            var result = q.Execute();

            return result.Count != 0 ? (Document)result[0] : null;
        }

        /// <summary>
        /// Get a number series by its usage
        /// </summary>
        /// <param name="companyProfile">the company profile</param>
        /// <param name="usage">the type of usage</param>
        /// <returns>the number series or null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual NumberSeries NumberSeries(CompanyProfile companyProfile, NumberSeriesType usage)
        {
            if (companyProfile == null)
            {
                throw new ArgumentNullException("companyProfile");
            }

            // The series are checked in collection order and the first that allows the usage wins,
            // so when several match, their order decides which is returned.
            foreach (NumberSeries n in companyProfile.NumberSeries)
            {
                if (n.AllowUsage(usage))
                {
                    return n;
                }
            }

            return null;
        }

        /// <summary>
        /// This service method fetches all the customers for the company,
        /// </summary>
        /// <param name="cp">the company profile</param>
        /// <returns> Customers corresponding to the specified company profile in a QueryResult object, never null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual QueryResult Customers(CompanyProfile cp)
        {
            // argument checking
            if (cp == null)
            {
                throw new ArgumentNullException("cp");
            }

            // get the customers
            var query = Session.CreateQuery("Select Customer Where {CompanyProfile} = @cp");
            query.Parameters.Add("@cp", cp.ID);

            // The result holds Customer entities, not numbers, and is empty rather than null when
            // there are none.
            var customerNumbers = query.Execute();
            return customerNumbers;
        }

        /// <summary>
        /// This service method fetches all the Cancellation Notes for the company,
        /// </summary>
        /// <param name="cp">the company profile</param>
        /// <returns> Cancellation Notes corresponding to the specified company profile in a QueryResult object, never null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual QueryResult CancellationNotes(CompanyProfile cp)
        {
            // argument checking
            if (cp == null)
            {
                throw new ArgumentNullException("cp");
            }

            // get the cancellation notes
            var query = Session.CreateQuery("Select CancellationNote Where {CompanyProfile} = @cp");
            query.Parameters.Add("@cp", cp.ID);

            var cancellationNoteCodes = query.Execute();
            return cancellationNoteCodes;
        }

        /// <summary>
        /// This service method fetches all the payments for the company,
        /// </summary>
        /// <param name="cp">the company profile</param>
        /// <returns> Payments corresponding to the specified company profile in a QueryResult object, never null</returns>
        [MethodImpl( MethodImplOptions.NoInlining)]
        public virtual QueryResult Payments(CompanyProfile cp)
        {
            // argument checking
            if (cp == null)
            {
                throw new ArgumentNullException("cp");
            }

            // get the payments
            var query = Session.CreateQuery("Select Payment Where {CompanyProfile} = @cp");
            query.Parameters.Add("@cp", cp.ID);

            var paymentCodes = query.Execute();
            return paymentCodes;
        }
    }
}
