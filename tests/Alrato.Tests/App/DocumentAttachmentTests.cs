using System;
using System.IO;
using DataObjects.NET;
using Alrato.Ff.App.Logic;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Tests.Service;
using Xunit;

namespace Alrato.Tests.App
{
	/// <summary>
	/// An attachment kept online is fetched into the attachments folder when it has no local copy.
	/// </summary>
	[Collection("App DataContext")]
	public class DocumentAttachmentTests : IClassFixture<CommonServiceFixture>
	{
		[Fact]
		public void An_online_attachment_is_fetched_before_the_attachments_folder_exists()
		{
			Session session = DataContext.Session;
			OnlineService online = session.GetService<OnlineService>();
			CompanyProfile profile = null;
			session.ExecTransactionally(TransactionMode.Default, delegate {
				// The random part gives the address a new value on each run.
				FsAccount account = online.CreateEmailAccount("bijlage" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@example.org");
				profile = online.RegisterCompanyProfile(account, session.GetService<LocalizationService>().Netherlands, "Bijlage BV", "Dorpsstraat 1", null, "1234 AB", "Utrecht", "030-1234567", "info@example.org", null, null);
			});
			string guid = Guid.NewGuid().ToString();
			// The file is stored online only, and no local copy is written here.
			online.SaveAttachment(profile.FsAccount.GetCredentials(), profile.Number,
				new Alrato.Common.CommonService.FileInfo { Name = "voorwaarden.pdf", Data = new byte[] { 37, 80, 68, 70 } }, guid);
			string folder = UserSettings.Default.AttachmentsDirectory;
			// This folder does not exist, so the helper has to create it before it writes the
			// fetched file.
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
				// The shared user setting is restored in finally, so later tests see the original
				// folder.
				UserSettings.Default.AttachmentsDirectory = folder;
				try { Directory.Delete(missing, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
			}
		}
	}
}
