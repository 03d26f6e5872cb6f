using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Tests.Service;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// An attachment kept online is fetched into the attachments folder when it has no local copy;
	/// a send provider's batch reaches the web service. Both against the one stand-in of this class:
	/// a second stand-in would hand out the same company profile numbers, which the shared
	/// DataContext already holds.
	/// </summary>
	[Collection("App DataContext")]
	public class DocumentAttachmentTests : IClassFixture<CommonServiceFixture>
	{
		private readonly AppDataContextFixture app;
		private readonly CommonServiceFixture service;

		public DocumentAttachmentTests(AppDataContextFixture app, CommonServiceFixture service)
		{
			this.app = app;
			this.service = service;
		}

		/// <summary>The silent send run, with its batch call open to the test.</summary>
		private sealed class BatchSendController : SendProviderSilentSendController
		{
			public BatchSendController(ISendProviderSilentProgressView view) : base(view)
			{
			}

			public bool Send(CompanyProfile companyProfile, SendProvider sendProvider, CancellationNoteInfo cancellationNote)
			{
				return TrySendBatch(companyProfile, sendProvider, null, null, new[] { cancellationNote }, null, null);
			}
		}

		/// <summary>A new online account with a company profile registered at the stand-in.</summary>
		private static CompanyProfile RegisterCompanyProfile(string mailName, string companyName)
		{
			Session session = DataContext.Session;
			OnlineService online = session.GetService<OnlineService>();
			CompanyProfile profile = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				FsAccount account = online.CreateEmailAccount(mailName + Guid.NewGuid().ToString("N").Substring(0, 12) + "@example.org");
				profile = online.RegisterCompanyProfile(account, session.GetService<LocalizationService>().Netherlands, companyName, "Dorpsstraat 1", null, "1234 AB", "Utrecht", "030-1234567", "info@example.org", null, null);
			});
			return profile;
		}

		[Fact]
		public void An_online_attachment_is_fetched_before_the_attachments_folder_exists()
		{
			OnlineService online = DataContext.Session.GetService<OnlineService>();
			CompanyProfile profile = RegisterCompanyProfile("bijlage", "Bijlage BV");
			string guid = Guid.NewGuid().ToString();
			online.SaveAttachment(profile.FsAccount.GetCredentials(), profile.Number,
				new Alrato.Common.CommonService.FileInfo { Name = "voorwaarden.pdf", Data = new byte[] { 37, 80, 68, 70 } }, guid);
			string folder = UserSettings.Default.AttachmentsDirectory;
			string missing = Path.Combine(Path.GetTempPath(), "alrato-attachments-" + Guid.NewGuid().ToString("N"));
			UserSettings.Default.AttachmentsDirectory = missing;
			try
			{
				var context = new ContextService { CompanyProfile = profile };

				string path = DocumentAttachmentHelper.GetAttachment(context, guid, true);

				Assert.Equal(new byte[] { 37, 80, 68, 70 }, File.ReadAllBytes(path));
			}
			finally
			{
				UserSettings.Default.AttachmentsDirectory = folder;
				try { Directory.Delete(missing, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
			}
		}

		[Fact]
		public void A_batch_of_only_a_cancellation_note_is_sent_to_the_provider()
		{
			Session session = DataContext.Session;
			CompanyProfile profile = RegisterCompanyProfile("batch", "Batch BV");
			SendProvider provider = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				provider = session.GetService<CreationService>().SendProviderData(profile, new SendProviderInfo {
					Key = "e-factuur", ActionName = "E-factuur versturen", DocumentTypeNames = new[] { "CancellationNote" }, SendMode = SendMode.Silent });
			});
			var controller = new BatchSendController(app.BootStrapper.CreateView<ISendProviderSilentProgressView>(profile));

			Assert.True(controller.Send(profile, provider, new CancellationNoteInfo { Number = 2026001, CreditedInvoiceNumber = "2026000" }));

			// The stand-in writes each batch it receives to its outbox, next to the mail of the new account.
			string sent = Assert.Single(Directory.GetFiles(Path.Combine(service.DataDirectory, "outbox"), "*-batch.xml"));
			BatchInfo batch;
			using (FileStream file = File.OpenRead(sent))
				batch = (BatchInfo) new XmlSerializer(typeof(BatchInfo)).Deserialize(file);
			Assert.Equal("e-factuur", batch.SendProviderKey);
			Assert.Equal(2026001, batch.CancellationNotes.Single().Number);
		}
	}
}
