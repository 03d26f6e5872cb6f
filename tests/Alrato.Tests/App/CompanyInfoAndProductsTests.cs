/*
 * These tests show real views, in a form made by the fixture or unshown, and set grid cells or
 * call the controller as a user's action would. They then check the stored entities or the grid
 * rows. Products queries the current session each time it is called, so each count reflects what
 * has been stored at that moment. The tests share the one database, so other tests in the
 * collection may have added products or companies before these run.
 */
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Products;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// The company's phone numbers and the products list, with their real views, on the program's
	/// DataContext.
	/// </summary>
	[Collection("App DataContext")]
	public class CompanyInfoAndProductsTests
	{
		private readonly AppDataContextFixture app;

		public CompanyInfoAndProductsTests(AppDataContextFixture app)
		{
			this.app = app;
		}

		/// <summary>
		/// The company's ID is put straight into the query text. ToArray gives a new snapshot on
		/// each call.
		/// </summary>
		private static Product[] Products(CompanyProfile company)
		{
			return DataContext.Session.CreateQuery("Select Product Where {CompanyProfile} = " + company.ID).Execute().Cast<Product>().ToArray();
		}

		[Fact]
		public void A_product_typed_into_the_add_row_of_the_products_list_is_stored()
		{
			// Other tests add products too, so the count is compared against this starting value
			// and not against a fixed number.
			int before = Products(app.CompanyProfile).Length;
			var view = app.BootStrapper.CreateView<IProductsView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				// Find searches every nested control. Single requires exactly one UltraGrid named
				// "grid".
				DataGridView grid = ((Control) view).Controls.Find("grid", true).OfType<UltraGrid>().Single();
				// What typing a code into the add-row under the products and leaving the cell does.
				grid.Rows[grid.Rows.Count - 1].Cells["Code"].Value = "BR01";

				// Single also proves that the code was stored once and not twice.
				Product added = Products(app.CompanyProfile).Single(p => p.Code == "BR01");
				Assert.Equal(before + 1, Products(app.CompanyProfile).Length);

				((UltraGrid) grid).Rows.All.Single(r => (string) r.Cells["Code"].Value == "BR01").Cells["Description"].Value = "Volkorenbrood";
				// This is the same entity as found above. Editing the row's cell must change it
				// without any explicit save.
				Assert.Equal("Volkorenbrood", added.Description);
			}
		}

		[Fact]
		public void A_search_that_takes_in_the_notes_lists_no_product_of_another_company()
		{
			Session session = DataContext.Session;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				var create = session.GetService<CreationService>();
				create.Product(app.CompanyProfile, "RG01").Notes = "Roggebrood";
				CompanyProfile other = create.CompanyProfile(session.GetService<LocalizationService>().Netherlands, 1, "Bakkerij Smit");
				// A second company gets a product with the same note, so the search can be checked
				// for leaking across companies.
				create.Product(other, "RG02").Notes = "Roggebrood";
			});
			var view = app.BootStrapper.CreateView<IProductsView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				DataGridView grid = ((Control) view).Controls.Find("grid", true).OfType<UltraGrid>().Single();
				view.NotesEnabled = true;
				try
				{
					// The search text matches both products' notes, so only the company filter can
					// keep RG02 out.
					view.Controller.OnSearchChanged("Rogge", false);

					// Rows without a code, such as an empty add-row, are dropped before the
					// comparison. Exactly one code must remain.
					Assert.Equal(new[] { "RG01" }, ((UltraGrid) grid).Rows.All.Select(r => (string) r.Cells["Code"].Value).Where(c => c != null));
				}
				finally
				{
					// The setting is reset even if the assertion fails.
					view.NotesEnabled = false;
				}
			}
		}

		[Fact]
		public void Switching_the_phone_numbers_to_another_company_shows_that_company_s_numbers()
		{
			Session session = DataContext.Session;
			CompanyProfile other = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				var create = session.GetService<CreationService>();
				create.PhoneNumber(app.CompanyProfile.PhoneNumbers, "Winkel", "030-7654321");
				other = create.CompanyProfile(session.GetService<LocalizationService>().Netherlands, 1, "Bakkerij Visser");
				create.PhoneNumber(other.PhoneNumbers, "Mobiel", "06-12345678");
			});
			// The phone numbers of the company screen, in their group while it is collapsed.
			using (var view = (PhoneNumbersControl) app.BootStrapper.CreateView<IPhoneNumbersView>())
			{
				var grid = view.Controls.Find("grid", true).OfType<UltraGrid>().Single();
				view.Controller.LoadPhoneNumbers(app.CompanyProfile.PhoneNumbers);
				// A number of the first company is selected first. Reloading must then replace the
				// rows despite that selection.
				view.Controller.SelectedPhoneNumber = app.CompanyProfile.PhoneNumbers.Cast<PhoneNumber>().First();

				view.Controller.LoadPhoneNumbers(other.PhoneNumbers);

				// Only the second company's single number may remain, in this exact sequence.
				Assert.Equal(new[] { "06-12345678" }, grid.Rows.All.Select(r => (string) r.Cells["Number"].Value));
			}
		}
	}
}
