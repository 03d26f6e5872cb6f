/*
 * These tests set up a value of the company's first custom field and choose it on a customer's
 * details page. The first test adds a value through the settings view's "New" tool, names it in
 * its own transaction, selects it in the details drop-down and saves the page. The second test
 * hides the open details page, creates a value while it is hidden, shows the page again and checks
 * that the drop-down takes that value. It removes the value before asserting, so the list is left
 * as it was.
 */
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Customers;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// The company's own field of customers: its values are set up in the customer settings and one
	/// of them is chosen on the customer's page, which offers values set up while it stays open.
	/// </summary>
	[Collection("App DataContext")]
	public class CustomFieldTests
	{
		private readonly AppDataContextFixture app;

		public CustomFieldTests(AppDataContextFixture app)
		{
			this.app = app;
		}

		[Fact]
		public void A_value_set_up_in_the_customer_settings_is_chosen_for_a_customer()
		{
			Session session = DataContext.Session;
			Customer customer = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				customer = session.GetService<CreationService>().Customer(app.CompanyProfile, "Hotel De Brink");
			});

			var settings = app.BootStrapper.CreateView<ICustomerSettingsView>();
			using (AppDataContextFixture.Show((Control) settings))
			{
				var values = ((Control) settings).Controls.Find("customFieldList", true).OfType<CustomFieldListControl>().Single();
				// The "New" tool adds an unnamed value. Disposing the form closes the settings
				// view before the value is read.
				values.Controller.OnToolClick("New");
			}
			// Single requires exactly one value. This holds because the other test removes the
			// value it adds.
			CustomField horeca = app.CompanyProfile.CustomField1Values.Cast<CustomField>().Single();
			session.ExecTransactionally(TransactionMode.Default, delegate { horeca.Value = "Horeca"; });

			var details = app.BootStrapper.CreateView<ICustomerDetailsView>();
			using (AppDataContextFixture.Show((Control) details))
			{
				details.Controller.SelectedObject = customer;
				var choice = ((Control) details).Controls.Find("cmbCustomField", true).OfType<CustomFieldDropDown>().Single();

				// The chosen value reaches the customer only through Save. The assertion below
				// runs after the page is disposed.
				choice.Value = horeca;
				((Alrato.WinForms.WinfraUserControl) details).Save();
			}

			Assert.Equal("Horeca", customer.CustomField1.Value);
		}

		[Fact]
		public void A_value_set_up_while_the_customer_is_selected_is_offered_when_the_page_is_shown_again()
		{
			Session session = DataContext.Session;
			CreationService create = session.GetService<CreationService>();
			Customer customer = null;
			CustomField bakery = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				customer = create.Customer(app.CompanyProfile, "Bakkerij Smit");
			});

			var details = app.BootStrapper.CreateView<ICustomerDetailsView>();
			using (AppDataContextFixture.Show((Control) details))
			{
				details.Controller.SelectedObject = customer;
				((Control) details).Visible = false;
				// The value is created while the page is hidden. Only showing the page again can
				// make it part of the drop-down's choices.
				session.ExecTransactionally(TransactionMode.Default, delegate {
					bakery = create.CustomField(app.CompanyProfile.CustomField1Values, "Bakkerij");
				});
				((Control) details).Visible = true;

				var choice = ((Control) details).Controls.Find("cmbCustomField", true).OfType<CustomFieldDropDown>().Single();
				choice.Value = bakery;
				// Reading back shows whether the drop-down accepted a value it did not have when
				// the customer was selected.
				CustomField offered = choice.Value;
				// The value is removed before the assertion, so the removal happens even when the
				// assertion fails.
				session.ExecTransactionally(TransactionMode.Default, delegate { bakery.Remove(); });

				// Same checks that the very same entity comes back, not just an equal value.
				Assert.Same(bakery, offered);
			}
		}
	}
}
