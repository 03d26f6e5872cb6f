/*
 * Each test writes through the shared program session, either inside a transaction or through a
 * screen the fixture's bootstrapper builds. It then opens a separate session with
 * DataContext.GetNewSession and reads the values back, so the checks see what reached the
 * database. The backup test first loads the invoice lines screen, whose product codes come from a
 * query on the program's session. Only after that does it call BackupDatabase and count the backup
 * files written next to the database.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Settings;
using Alrato.Ff.App.UI.General;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// What the program stores in its database and reads back in a later session: layouts,
	/// send providers, the account's last customer message; and the backup on exit after the
	/// screens have read the database.
	/// </summary>
	[Collection("App DataContext")]
	public class StoredSettingsTests
	{
		/// <summary>
		/// Shared by every class in the "App DataContext" collection, so data one test stores, such
		/// as a logo or an account, is still there for the next test.
		/// </summary>
		private readonly AppDataContextFixture app;

		public StoredSettingsTests(AppDataContextFixture app)
		{
			this.app = app;
		}

		/// <summary>
		/// Runs the work in a default-mode transaction on the program's session, so the changes are
		/// stored before a separate session looks for them.
		/// </summary>
		private static void InTransaction(Action work)
		{
			DataContext.Session.ExecTransactionally(TransactionMode.Default, delegate { work(); });
		}

		[Fact]
		public void Backup_on_exit_runs_after_the_invoice_lines_read_the_product_codes()
		{
			Session session = DataContext.Session;
			InTransaction(delegate {
				// A product with a known code gives the grid's "Products" value list an entry the
				// assertion can find.
				session.GetService<CreationService>().Product(app.CompanyProfile, "BROOD-01");
				// The account is only added when the shared database has none yet, so running the
				// test again does not add a second one.
				if (!session.GetService<OnlineService>().GetFsAccounts().Any())
					FsAccount.Create(session, new UserAccountData { UserAccountID = 321, Email = "boekhouding@korenschoof.nl" }, "geheim");
			});
			var view = app.BootStrapper.CreateView<IInvoiceItemsView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				// ItemsController.LoadProducts reads the codes with SQL on the program's session
				var grid = ((Control) view).Controls.Find("grid", true).OfType<UltraGrid>().Single(g => g.DisplayLayout.ValueLists.Exists("Products"));
				// Each value list item's string form holds the product code.
				Assert.Contains("BROOD-01", grid.DisplayLayout.ValueLists["Products"].ValueListItems.Cast<object>().Select(i => i.ToString()));
			}

			// Arguments are the backup folder, 5 versions to keep, no online backup, and the
			// password.
			DataContext.DataConnection.BackupDatabase("Back-ups", 5, false, "");

			// The backup folder is resolved beside the database file, not beside the program.
			string folder = Path.Combine(Path.GetDirectoryName(DataContext.DatabasePath), "Back-ups");
			// Exactly one .fbk file is expected in that folder after the call.
			Assert.Single(Directory.GetFiles(folder, "*.fbk"));
		}

		[Fact]
		public void Layout_logo_and_footer_are_stored_and_each_layout_shows_its_own_footer()
		{
			// Two layouts of the same profile let the test see whether the editor carries one
			// layout's footer over into the other.
			DocumentLayout invoiceLayout = app.CompanyProfile.InvoiceOptions.Layout;
			DocumentLayout quoteLayout = app.CompanyProfile.QuoteOptions.Layout;
			var logo = new MemoryStream();
			// A 20 by 10 bitmap gives a size that can be checked once the stored bytes are decoded
			// again.
			new Bitmap(20, 10).Save(logo, ImageFormat.Png);
			InTransaction(delegate { invoiceLayout.LogoFile = logo.ToArray(); });
			ReportingService.TemplateSource = Alrato.Ff.Reports.ReportTemplateSource.Instance; // as at the program's start

			var view = app.BootStrapper.CreateView<IEditDocumentLayoutView>();
			using (AppDataContextFixture.Show((Control) view))
			{
				var footer = (FormattedTextEditor) ((Control) view).Controls.Find("footer1Editor", true).Single();
				// Order matters: bind the invoice layout, type the footer, then Save writes it
				// into the bound layout.
				view.SetDataBinding(invoiceLayout);
				footer.Value = "Bakkerij De Korenschoof, KvK 12345678";
				((Alrato.WinForms.WinfraUserControl) view).Save();
				view.SetDataBinding(quoteLayout);
				// The quote layout must show its own footer, or empty text when it has none, which
				// is why null is compared as "".
				Assert.Equal(quoteLayout.Footer1 ?? "", footer.Value);
				view.SetDataBinding(invoiceLayout);
				Assert.Equal("Bakkerij De Korenschoof, KvK 12345678", footer.Value);
			}

			using (Session later = DataContext.GetNewSession())
			{
				// Indexing the new session by ID loads the layout from the database rather than
				// from the session that changed it.
				var stored = (DocumentLayout) later[invoiceLayout.ID];
				Assert.Equal("Bakkerij De Korenschoof, KvK 12345678", stored.Footer1);
				Assert.Equal(logo.ToArray(), stored.LogoFile);
				// Logo is decoded from the stored bytes, so its size must match the 20 by 10
				// bitmap that was saved.
				Assert.Equal(new Size(20, 10), stored.Logo.Size);
			}
		}

		[Fact]
		public void Send_provider_of_the_web_service_is_stored_with_its_document_types_options_and_icon()
		{
			var icon = new MemoryStream();
			new Bitmap(16, 16).Save(icon, ImageFormat.Png);
			// Two document type names, one option, explanatory text and a 16 by 16 PNG icon, so
			// each part has something to check after reloading.
			var info = new SendProviderInfo {
				Key = "e-factuur", ActionName = "E-factuur versturen", Description = "E-factuur",
				ProviderInformation = new ApplicationMessage { Subject = "E-factuur", Body = "Uitleg" },
				DocumentTypeNames = new[] { "Invoice", "CreditNote" }, SendMode = SendMode.Prompt,
				Options = new[] { SendProviderOptions.RequireDebtorReference },
				Icon = new Alrato.Common.CommonService.FileInfo { Name = "icon.png", Data = icon.ToArray() } };
			SendProvider provider = null;
			// The provider is captured from the delegate so its ID is still available once the
			// transaction has ended.
			InTransaction(delegate { provider = DataContext.Session.GetService<CreationService>().SendProviderData(app.CompanyProfile, info); });

			using (Session later = DataContext.GetNewSession())
			{
				var stored = (SendProvider) later[provider.ID];
				// The document types come back in the order they were given.
				Assert.Equal(new[] { "Invoice", "CreditNote" }, stored.DocumentTypes);
				Assert.True(stored.ContainsOption(SendProviderOptions.RequireDebtorReference));
				Assert.Equal("Uitleg", stored.ProviderInformation.Body);
				Assert.Equal(new Size(16, 16), stored.Icon.Size);
			}
		}

		[Fact]
		public void Last_customer_message_set_after_the_background_session_closed_is_stored()
		{
			// Stored in its own transaction first, so the background session below can find the
			// account.
			InTransaction(delegate {
				FsAccount.Create(DataContext.Session, new UserAccountData { UserAccountID = 654, Email = "klantbericht@korenschoof.nl" }, "geheim");
			});
			FsAccount account;
			// as ShellController's background checks: the session is closed before the message is
			using (Session background = DataContext.GetNewSession())
				account = background.GetService<OnlineService>().GetFsAccounts().Single(a => a.Email == "klantbericht@korenschoof.nl");
			// closed by the user, when ApplicationMessageLogic sets the date of the message
			account.LastMessageReceived = new DateTime(2026, 12, 1, 10, 0, 0);

			// The date set after the loading session was disposed must still reach the database,
			// as read by a fresh session.
			using (Session later = DataContext.GetNewSession())
				Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), ((FsAccount) later[account.ID]).LastMessageReceived);
		}
	}
}
