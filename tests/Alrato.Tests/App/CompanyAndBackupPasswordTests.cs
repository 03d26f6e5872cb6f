/*
 * These tests check that data the program writes through its services and views can be read back.
 * They share the fixture's process-wide DataContext and company profile through the "App
 * DataContext" collection, so all of them work on one database. Each test takes services from
 * DataContext.Session, writes inside ExecTransactionally, and reads the result through a service,
 * a plug-in wrapper or a view made by the fixture's BootStrapper. The backup-password test drives
 * a modal dialog with a WinForms timer. Each tick closes every other visible form once and presses
 * OK in the password box once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// The company's market-research answers, its VAT set-up in a new database, the plug-in wrappers of
	/// the company and of the print preview, and the password of the online backup, on the program's
	/// DataContext.
	/// </summary>
	[Collection("App DataContext")]
	public class CompanyAndBackupPasswordTests
	{
		/// <summary>
		/// The collection creates the fixture once, so anything a test stores here stays for the
		/// later tests in the collection.
		/// </summary>
		private readonly AppDataContextFixture app;

		public CompanyAndBackupPasswordTests(AppDataContextFixture app)
		{
			this.app = app;
		}

		[Fact]
		public void Market_research_answers_are_stored_in_their_own_fields()
		{
			Session session = DataContext.Session;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				// As the wizard and Bedrijfsgegevens > Aanvullende gegevens hand them over.
				session.GetService<CreationService>().AdditionalCompanyProfileInfo(
					app.CompanyProfile, "Kunst en cultuur", "> 5", "> 100", true, DateTime.Today);
			});

			// The read comes after the transaction has run, so it sees what was committed.
			AdditionalCompanyProfileInfo info = session.GetService<LookupService>().AdditionalCompanyProfile(app.CompanyProfile);
			Assert.Equal("Kunst en cultuur", info.Industry);
			Assert.Equal("> 5", info.NumberOfEmployees);
			Assert.Equal("> 100", info.ExpectedAmountOfInvoices);
		}

		[Fact]
		public void A_new_database_taxes_the_normal_group_at_the_rate_of_each_country()
		{
			Session session = DataContext.Session;
			LocalizationService localization = session.GetService<LocalizationService>();
			VatService vat = session.GetService<VatService>();
			Func<Country, VatCode> normal = country => vat.GetCode(country.DefaultVatZone, country.DefaultVatGroup, DateTime.Today, false);

			VatCode dutch = normal(localization.Netherlands);
			Assert.Equal(0.21m, dutch.Rate);
			// Net 10.00 at a rate of 0.21 gives 10.00 + 2.10 = 12.10 gross.
			Assert.Equal(12.10m, dutch.NetToGross(10.00m));
			Assert.Equal(0.21m, normal(localization.Belgium).Rate);
			Assert.Equal(0.17m, normal(localization.Luxemburg).Rate);
		}

		[Fact]
		public void A_plugin_reads_the_name_of_the_company_through_the_bridge()
		{
			// The cast throws if Wrap gives back an object that does not implement ICompany.
			var company = (ICompany) app.BootStrapper.PluginBridge.Wrap(app.CompanyProfile);

			Assert.Equal("Bakkerij De Korenschoof", company.Name);
		}

		[Fact]
		public void A_plugin_hears_when_the_print_preview_it_opened_is_closed()
		{
			IPrintPreviewView preview;
			IControlFormView window = app.BootStrapper.CreateViewInWindow(out preview);
			window.Show();
			// The handler is attached before the window closes, so it can only see the close done
			// by window.Close below.
			IPrintPreviewDialog dialog = new Alrato.Ff.App.Logic.PluginModel.PrintPreviewDialogWrapper(preview.Controller);
			bool closed = false;
			dialog.Closed += delegate { closed = true; };

			window.Close();

			// The assertion runs straight after Close. It therefore requires Closed to be raised
			// during Close itself, not later from the message loop.
			Assert.True(closed);
		}

		[Fact]
		public void The_password_given_for_the_online_backup_is_kept_for_the_backup_and_its_document_offered()
		{
			// As BootStrapper.ShowPasswordMessage shows the box on exit; the user types the password
			// and confirms, and is then asked where the password document goes (here: cancelled).
			// The program's start sets the report layouts.
			ReportingService.TemplateSource = Alrato.Ff.Reports.ReportTemplateSource.Instance;
			IPasswordDialogBox box;
			IControlFormView form = app.BootStrapper.CreateViewInWindow(out box);
			box.Credentials = new Credentials { Email = "jan@bakkerij.nl", Password = "account" };
			// Find searches nested controls too. Single fails unless exactly one control is named
			// btnOk.
			var button = (Button) ((Control) box).Controls.Find("btnOk", true).Single();
			var dialogs = new List<string>();
			bool confirmed = false;
			// This is a WinForms timer, so its Tick runs on the UI thread inside the message loop
			// that ShowDialog runs below.
			var timer = new Timer { Interval = 300 };
			timer.Tick += delegate {
				// ToList takes a copy of the form list, because closing forms changes
				// Application.OpenForms.
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
				{
					if (open != (Form) form && !dialogs.Contains(open.Text))
					{
						// The title is recorded so that each extra dialog is closed only once. The
						// recorded titles let the test check later which dialogs appeared. Closing
						// the file-location dialog amounts to cancelling it.
						dialogs.Add(open.Text);
						// BeginInvoke posts the close, so it runs after this handler has finished
						// its loop.
						open.BeginInvoke((Action) open.Close);
					}
					else if (open == (Form) form && !confirmed && button.CanSelect)
					{
						// CanSelect is true only once the button is visible and enabled. The
						// confirmed flag makes sure OK is pressed only once.
						confirmed = true;
						box.Password = "Geheim12";
						open.BeginInvoke((Action) button.PerformClick);
					}
				}
			};
			timer.Start();
			try
			{
				// ShowDialog blocks until the posted click closes the box. It returns OK only if
				// the click was accepted.
				Assert.Equal(DialogResult.OK, form.ShowDialog());
			}
			finally
			{
				// The timer is disposed even when the assertion fails, so it cannot close forms of
				// later tests.
				timer.Dispose();
			}

			Assert.Contains(Dialogs.EncryptionPasswordFileLocation, dialogs);
			// The password typed just before the click, not the account password, must end up as
			// the backup password.
			Assert.Equal("Geheim12", DataContext.DataConnection.GetDatabaseBackupPassword());
		}
	}
}
