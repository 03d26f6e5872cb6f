/*
 * Each test gets its own freshly created Firebird database from CoreTestBase, seeded with
 * countries, languages, currency and VAT set-up. Tests create data through CreationService inside
 * ExecTransactionally. They then check it through LookupService, VatService or the entities
 * themselves, including the errors raised for duplicates, missing VAT codes and a missing licence.
 */
using System;
using System.Reflection;
using DataObjects.NET;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Xunit;

namespace Alrato.Tests.Core
{
	/// <summary>
	/// The program's own services (CreationService, LookupService, VatService) and entities
	/// (NumberSeries, Invoice) on the ORM stand-in with an embedded Firebird database.
	/// </summary>
	public class CoreServicesTests : CoreTestBase
	{
		[Fact]
		public void CompanyProfileWithCustomersAndProductsIsFoundThroughLookupService()
		{
			CompanyProfile profile = NewCompanyProfile(4711, "Bakkerij De Korenschoof");
			// Customers and product are created in one transaction, so the lookups below see all
			// three.
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				Create.Customer(profile, "Jansen Installatietechniek", 20001);
				Create.Customer(profile, "Pietersen & Zn.", 20002);
				var bread = Create.Product(profile, "BRD-01");
				bread.Description = "Volkorenbrood";
			});

			// Same instance, not just an equal one: the lookup returns the object already held by
			// the session.
			Assert.Same(profile, Lookup.CompanyProfile(4711));
			Customer customer = Lookup.Customer(profile, 20002);
			Assert.NotNull(customer);
			Assert.Equal("Pietersen & Zn.", customer.Name);
			// An unknown customer number gives null rather than an exception.
			Assert.Null(Lookup.Customer(profile, 29999));
			Assert.Equal(2, Lookup.Customers(profile).Count);
			Product product = Lookup.Product(profile, "BRD-01");
			Assert.NotNull(product);
			Assert.Equal("Volkorenbrood", product.Description);
			Assert.Null(Lookup.Product(profile, "NOPE"));
			// A profile created in the Netherlands gets the "nl" country and EUR as base currency.
			Assert.Equal("nl", profile.Country.CountryCode);
			Assert.Equal("EUR", profile.BaseCurrency.IsoCode);
		}

		[Fact]
		public void WritingBackAProductsOwnCodeIsAccepted()
		{
			CompanyProfile profile = NewCompanyProfile(4714, "Kaashandel Gouda");
			Product cheese = null;
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				cheese = Create.Product(profile, "KAAS-01");
				Create.Product(profile, "KAAS-02");
			});
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				// Writing a product's own code back is allowed, so the uniqueness check skips the
				// product itself.
				cheese.Code = "KAAS-01";
			});
			Assert.Equal("KAAS-01", cheese.Code);
			// Taking a code another product already holds fails inside the transaction, which
			// Record.Exception catches.
			Assert.NotNull(Record.Exception(() => Session.ExecTransactionally(TransactionMode.Default, delegate {
				cheese.Code = "KAAS-02";
			})));
		}

		[Fact]
		public void NumberSeriesGivesTheNextFreeNumber()
		{
			CompanyProfile profile = NewCompanyProfile(4712, "Fietsenmakerij Spaak");
			var customerType = Domain.Types[typeof(Customer)];
			int first = 0, second = 0;
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				NumberSeries customers = profile.CustomerNumberSeries;
				first = customers.GetNextCustomerNumber();
				Create.Customer(profile, "Eerste klant", first);
				// a customer that already holds the next number makes the series skip it
				Create.Customer(profile, "Handmatig genummerd", first + 1);
				second = customers.GetNextCustomerNumber();
			});
			// A fresh series starts at 10001.
			Assert.Equal(10001, first);
			// 10002 is held by the manually numbered customer, so the series skips it and gives
			// 10003.
			Assert.Equal(10003, second);
			Assert.True(profile.CustomerNumberSeries.CustomerNumberExists(10002));
			Assert.False(profile.CustomerNumberSeries.CustomerNumberExists(10003));
		}

		[Fact]
		public void VatServiceFindsTheCodeValidOnADate()
		{
			var vat = Session.GetService<VatService>();
			Country nl = Lookup.Country("nl");
			VatZone zone = nl.DefaultVatZone;
			VatGroup high = nl.DefaultVatGroup;
			Assert.NotNull(zone);
			Assert.NotNull(high);
			Assert.Equal("19% BTW", vat.GetCode(zone, high, new DateTime(2012, 9, 30), false).Label);
			Assert.Equal("21% BTW", vat.GetCode(zone, high, new DateTime(2012, 10, 1), false).Label);
			// a credit note's gross amount converts to a net amount in cents, as an invoice's does
			Assert.Equal(-8.26m, vat.GetCode(zone, high, new DateTime(2012, 10, 1), false).GrossToNet(-10m));
			// FindVatGroup goes the other way, from a zone and a code back to the group that code
			// belongs to.
			Assert.Same(high, vat.FindVatGroup(zone, vat.GetCode(zone, high, new DateTime(2020, 1, 1), false), new DateTime(2020, 1, 1)));
			VatZone zone2;
			// Looked up by the fixed ID of a seeded zone.
			Assert.True(vat.TryGetVatZone(nl, new Guid("076BECC7-C5AD-41AD-832D-1606D60787E0"), out zone2));
			Assert.Equal("BTW verlegd", vat.GetCode(zone2, high, DateTime.Today, false).Label);
			// the exempt zone maps every group to the 0% code
			VatZone free;
			Assert.True(vat.TryGetVatZone(nl, new Guid("0318A5FF-2211-4193-B24E-47024157EDA3"), out free));
			Assert.Equal("0% BTW", vat.GetCode(free, high, DateTime.Today, false).Label);
			// a group without a code in a zone is an error unless the caller suppresses it
			VatGroup custom = null;
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				custom = Create.VatGroup(nl, "Eigen groep");
			});
			// With the suppress flag true, a missing code gives null instead of an exception.
			Assert.Null(vat.GetCode(zone, custom, DateTime.Today, true));
			Assert.Throws<NoVatCodeDefinedException>(() => vat.GetCode(zone, custom, DateTime.Today, false));
		}

		[Fact]
		public void PrivateSnapshotIsReleasedByItsOnlyReferer()
		{
			CompanyProfile profile = NewCompanyProfile(4714, "Drukkerij Het Blad");
			InvoiceOptions options = profile.InvoiceOptions;
			PaymentTerms terms = null;
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				terms = options.PaymentTerms.CreatePrivateSnapshot();
				options.PaymentTerms = terms;
			});
			// After it is assigned, the snapshot has one referer, the options object.
			Assert.Equal(1, terms.Referers);
			Session.ExecTransactionally(TransactionMode.Default, delegate {
				options.PaymentTerms = (PaymentTerms)terms.Original;
			});
			// Pointing the options back at the original removes the snapshot's only referer.
			Assert.Equal(0, terms.Referers);
		}

		[Fact]
		public void CreatingAnInvoiceWithoutACurrentLicenceIsRefused()
		{
			CompanyProfile profile = NewCompanyProfile(4713, "Zonder Licentie BV");
			// A freshly created profile has no licence.
			Assert.Null(profile.CurrentLicense);
			Exception error = Record.Exception(() => Session.ExecTransactionally(TransactionMode.Default, delegate {
				Session.CreateObject<Invoice>(profile);
			}));
			// The refusal can arrive wrapped in TargetInvocationException, so every layer is
			// unwrapped down to the innermost exception.
			while (error is TargetInvocationException && error.InnerException != null)
				error = error.InnerException;
			Assert.IsType<ValidLicenseNotFoundException>(error);
		}
	}
}
