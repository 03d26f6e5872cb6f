/*
 * Tests that build each screen through the fixture's bootstrapper, show it, and then drive its
 * editors, grid or drop-down the way a user would. Each test then checks the entity in the shared
 * DataContext session. Objects a test needs are created in a transaction on DataContext.Session
 * before the view is shown. Every check on a shown view runs inside the disposable that Show
 * returns. The "App DataContext" collection gives all these tests one session and one company
 * profile.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Customers;
using Alrato.Ff.App.Logic.MarketResearch;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.App.UI.General;
using Infragistics.Win.UltraWinGrid;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.WinForms.Editors;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// Controllers with their real views, on the program's DataContext.
	/// </summary>
	[Collection("App DataContext")]
	public class ControllerViewTests
	{
		/// <summary>
		/// Supplies BootStrapper and CompanyProfile. Objects created here are added to the shared
		/// company profile.
		/// </summary>
		private readonly AppDataContextFixture app;

		public ControllerViewTests(AppDataContextFixture app)
		{
			this.app = app;
		}

		/// <summary>
		/// Controls.Find with true searches every descendant. Single throws if the name is missing
		/// or appears twice, and the cast throws on a different control type.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T) parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void Customer_details_write_an_edited_field_to_the_new_customer()
		{
			Session session = DataContext.Session;
			Customer customer = null;
			// The customer exists and is committed before the view is bound to it.
			session.ExecTransactionally(TransactionMode.Default, delegate {
				customer = session.GetService<CreationService>().Customer(app.CompanyProfile, "Jansen");
			});
			var view = app.BootStrapper.CreateView<ICustomerDetailsView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				// Setting SelectedObject binds the view, so the name editor shows the stored name.
				view.Controller.SelectedObject = customer;
				var name = Find<WinfraTextEditor>((Control) view, "txtName");
				Assert.Equal("Jansen", name.Text);

				// Changing the editor's text alone does not reach the customer. Without the Save
				// below, the final assert would still see the old name.
				name.Text = "Jansen & Zn.";
				// What leaving the editor, or any tool of the details screen, does first.
				((Alrato.WinForms.WinfraUserControl) view).Save();

				Assert.Equal("Jansen & Zn.", customer.Name);
			}
		}

		[Fact]
		public void A_template_body_still_being_edited_is_written_to_it_when_the_next_template_is_bound()
		{
			Session session = DataContext.Session;
			EmailTemplate first = null, second = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				first = session.GetService<CreationService>().EmailTemplate(app.CompanyProfile.EmailTemplates, "Eerste", "Onderwerp", "Tekst");
				second = session.GetService<CreationService>().EmailTemplate(app.CompanyProfile.EmailTemplates, "Tweede", "Onderwerp", "Tekst");
			});
			var view = app.BootStrapper.CreateView<IEditEmailTemplateView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				view.SetDataBinding(first);
				var body = Find<FormattedTextEditor>((Control) view, "bodyEditor");
				// Focusing the editor puts it in the state of a user typing, so the typed value is
				// still pending in the editor when the view is rebound.
				body.Focus();
				body.Value = "Getypte tekst";

				// As Nieuw does: it takes no focus, so the body is not left first.
				view.SetDataBinding(second);

				// The pending text must land on the template that was bound while it was typed,
				// not on the second one.
				Assert.Equal("Getypte tekst", first.Body);
			}
		}
	
		[Fact]
		public void Number_series_view_shows_and_changes_the_next_invoice_number()
		{
			NumberSeries invoiceSeries = app.CompanyProfile.InvoiceOptions.NumberSeries;
			// Read before the view is shown, so the grid can be compared with the stored number.
			int next = invoiceSeries.NextNumber;
			var view = app.BootStrapper.CreateView<INumberSeriesView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				// The invoice and quote groups each hold a control named "grid", so searching the
				// whole view would throw in Find. Narrowing to the group first avoids that.
				var invoiceGroup = Find<Control>((Control) view, "invoiceNumberSeries");
				var grid = Find<UltraGrid>(invoiceGroup, "grid");
				// Single requires exactly one series with this name in the invoice grid.
				UltraGridRow row = grid.Rows.All.Single(r => (string) r.Cells["Name"].Value == invoiceSeries.Name);
				Assert.Equal(next, Convert.ToInt32(row.Cells["NextNumber"].Value));

				// Setting the cell writes straight through to the entity, with no separate update
				// call. For example, a next number of 1000 becomes 1100.
				row.Cells["NextNumber"].Value = next + 100;

				Assert.Equal(next + 100, invoiceSeries.NextNumber);
			}
		}
	
		[Fact]
		public void Choosing_another_default_series_in_the_view_makes_it_number_the_invoices()
		{
			Session session = DataContext.Session;
			NumberSeries series2026 = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				// A new invoice series starting at 26001. It is not the default yet.
				series2026 = session.GetService<CreationService>().NumberSeries(app.CompanyProfile.NumberSeries, "2026", NumberSeriesType.Invoice, 26001);
			});
			var view = app.BootStrapper.CreateView<INumberSeriesView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				var invoiceGroup = Find<Control>((Control) view, "invoiceNumberSeries");
				var defaultDropDown = Find<NumberSeriesDropDown>(invoiceGroup, "defaultDropDown");
				Assert.Equal(app.CompanyProfile.InvoiceOptions.NumberSeries, defaultDropDown.Value);

				// Changing the drop-down's Value reassigns InvoiceOptions.NumberSeries.
				defaultDropDown.Value = series2026;

				Assert.Equal(series2026, app.CompanyProfile.InvoiceOptions.NumberSeries);
			}
		}
	
		[Fact]
		public void A_series_typed_in_the_add_row_is_made_for_the_usage_of_its_list()
		{
			var view = app.BootStrapper.CreateView<INumberSeriesView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				var grid = Find<UltraGrid>(Find<Control>((Control) view, "quoteNumberSeries"), "grid");

				// The new row belongs to the quote group's grid. That grid's usage decides which
				// document types the series may number.
				UltraGridRow row = grid.DisplayLayout.Bands[0].AddNew();
				row.Cells["Name"].Value = "Offertes balie";

				// Single fails if no series, or more than one, carries this name in the profile.
				NumberSeries added = app.CompanyProfile.NumberSeries.Cast<NumberSeries>().Single(n => n.Name == "Offertes balie");
				Assert.True(added.AllowUsage(NumberSeriesType.Quote));
				Assert.False(added.AllowUsage(NumberSeriesType.Invoice));
			}
		}

		[Fact]
		public void Showing_a_customer_s_options_keeps_the_send_method_it_takes_from_the_company()
		{
			Session session = DataContext.Session;
			Customer customer = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				app.CompanyProfile.DocumentOptions.PreferredSendMethod = "[Email]";
				customer = session.GetService<CreationService>().Customer(app.CompanyProfile, "Van Dam");
			});
			var view = app.BootStrapper.CreateView<IGeneralOptionsView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				// The view shows the send method the customer takes from the company. The
				// customer's own value must stay null, so showing it does not copy the company
				// value in.
				view.Controller.Customer = customer;

				Assert.Equal("[Email]", view.PreferredSendMethod);
				Assert.Null(customer.DocumentOptions.PreferredSendMethod);
			}
		}

		[Fact]
		public void The_first_licence_offer_is_chosen_once_the_list_is_loaded()
		{
			// The view is not shown; loading the list works on the bare control.
			var view = app.BootStrapper.CreateView<IAvailableLicenseTemplatesView>();
			var offer = new LicenseTemplateData { Name = "Jaarlicentie" };
			view.LoadTemplates(new[] { offer, new LicenseTemplateData { Name = "Maandlicentie" } });
			// Same checks that the first instance passed in is the one chosen, not an equal copy.
			Assert.Same(offer, view.SelectedLicenseTemplate);
		}

		[Fact]
		public void The_market_research_control_with_a_submit_button_is_the_view_its_controller_reads()
		{
			var view = app.BootStrapper.CreateView<IMarketResearchRegistrationViewWithSubmit>();
			using (AppDataContextFixture.Show((Control) view))
			{
				var controller = (MarketResearchRegistrationController) view.Controller;

				// Same proves the controller reads this very control, not another view instance.
				Assert.Same(view.MarketResearchQuestions, controller.View.MarketResearchQuestions);
				Assert.Same(view.GdprConsent, controller.View.GdprConsent);
			}
		}
	}
}
