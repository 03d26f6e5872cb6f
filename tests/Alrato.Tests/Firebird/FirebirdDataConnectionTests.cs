/*
 * Exercises FirebirdDataConnection on embedded database files in a temporary folder of each test
 * instance: create and reopen, refusal of a newer or a locked database, backup and restore, and
 * the upgrade helper's export. Every connection goes through Open, which clears cached lookups,
 * records the connection in opened and builds it. Data is written inside InSession transactions,
 * and Close ends a connection with OnExitApplication. Dispose exits the connections still built,
 * clears Firebird's connection pools so the files are released, and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Firebird;
using Alrato.Tests.Core;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Alrato.Tests.Firebird
{
	/// <summary>
	/// FirebirdDataConnection on an embedded database file (.ffnl) in a folder of its own: create
	/// and reopen, refusal of a newer or a locked database, backup and restore with gbak.
	/// Needs libfbembed.so on LD_LIBRARY_PATH (the build links it in bin/) for ServerType=1, and
	/// MONO_IOMAP=all so the code finds "BackupTool\gbak.exe" (copied to bin/BackupTool/).
	/// </summary>
	public class FirebirdDataConnectionTests : IDisposable
	{
		/// <summary>
		/// A new folder per test instance keeps the database, lock file and backups of one test
		/// apart from another's.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "alrato-fb-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Every connection is recorded before Build, so Dispose can still exit one that a failing
		/// assertion left open.
		/// </summary>
		private readonly List<FirebirdDataConnection> opened = new List<FirebirdDataConnection>();
		private readonly string path;

		public FirebirdDataConnectionTests()
		{
			Directory.CreateDirectory(folder);
			// The lock file (path + ".lock") and the backup names are derived from this file name.
			path = Path.Combine(folder, "Administratie" + FirebirdDataConnection.FILE_EXTENSION);
			CoreTestBase.ForgetCachedLookups();
		}

		private FirebirdDataConnection Open(string file, bool create)
		{
			// Called again on every open, not only in the constructor, because a test opens
			// several connections one after another.
			CoreTestBase.ForgetCachedLookups();
			// The third argument chooses creating over opening; with false on a missing file the
			// first test expects DatabaseDoesNotExistException.
			var connection = new FirebirdDataConnection(file, null, create);
			opened.Add(connection);
			connection.Build();
			return connection;
		}

		private static void Close(FirebirdDataConnection connection)
		{
			connection.OnExitApplication();
		}

		private static void InSession(FirebirdDataConnection connection, Action<Session> work)
		{
			// Each unit of work gets its own session, disposed after the transaction, so its data
			// is committed before Close or before another connection reads the file.
			using (Session session = connection.Domain.CreateSession())
				session.ExecTransactionally(TransactionMode.Default, delegate { work(session); });
		}

		private static CompanyProfile NewCompanyProfile(Session session, int number, string name)
		{
			return session.GetService<CreationService>().CompanyProfile(session.GetService<LocalizationService>().Netherlands, number, name);
		}

		[Fact]
		public void CreateThenReopenKeepsTheCompanyProfile()
		{
			Assert.Throws<DatabaseDoesNotExistException>(() => Open(path, false));

			var connection = Open(path, true);
			Assert.True(connection.DatabaseWasCreated);
			Assert.True(File.Exists(path));
			Assert.Equal(path, connection.GetDbPath());
			// A freshly created database is stamped with the application's CurrentVersion.
			Assert.Equal(DataConnectionBase.CurrentVersion, connection.GetDatabaseVersion());
			InSession(connection, s => NewCompanyProfile(s, 4711, "Bakkerij De Korenschoof"));
			Close(connection);

			// Reopening the same file neither creates nor updates it, because its version already
			// equals CurrentVersion.
			var reopened = Open(path, false);
			Assert.False(reopened.DatabaseWasCreated);
			Assert.False(reopened.DatabaseWasUpdated);
			InSession(reopened, s => Assert.Equal("Bakkerij De Korenschoof", s.GetService<LookupService>().CompanyProfile(4711).Name));
			Close(reopened);
		}

		[Fact]
		public void DatabaseOfANewerVersionIsRefused()
		{
			var connection = Open(path, true);
			Close(connection);
			// One major version ahead of the application, for example 3.x gives 4.0.0.0.
			var newer = new Version(DataConnectionBase.CurrentVersion.Major + 1, 0, 0, 0);
			using (var db = new FbConnection(connection.ConnectionString))
			{
				db.Open();
				var command = db.CreateCommand();
				// The row is dated a minute ahead, later than the row written on create, and the
				// next assertion shows GetDatabaseVersion reads this newer row.
				command.CommandText = @"INSERT INTO ""UpgradeInfo"" (""Date"", ""Major"", ""Minor"", ""Build"", ""Revision"") VALUES(@date, @major, 0, 0, 0)";
				command.Parameters.Add("@date", DateTime.Now.AddMinutes(1));
				command.Parameters.Add("@major", newer.Major);
				command.ExecuteNonQuery();
			}
			// Clears the pooled raw connection so it no longer holds the file when the program
			// opens it again.
			FbConnection.ClearAllPools();

			// GetDatabaseVersion works without Build, so the version can be read even though the
			// following Open refuses the file.
			Assert.Equal(newer, new FirebirdDataConnection(path, null, false).GetDatabaseVersion());
			Assert.Throws<DatabaseIsNewerThanApplicationException>(() => Open(path, false));
		}

		[Fact]
		public void LockFileOfAnotherProgramRefusesTheOpen()
		{
			Close(Open(path, true));

			// The lock file a program elsewhere writes (CreateLockFile): its user, then its machine.
			// Whether that program still holds it, the code learns from Windows share modes
			// (DatabaseAlreadyOpen); other processes' share modes are not seen under Mono, so
			// here it is refused as a database that was not closed properly.
			File.WriteAllLines(path + ".lock", new[] { "iemand-anders", "ANDERE-PC" });
			Assert.Throws<DatabaseWasNotClosedProperlyException>(() => Open(path, false));

			// a lock file of this user on this machine does not stop it
			File.WriteAllLines(path + ".lock", new[] { Environment.UserName, Environment.MachineName });
			Close(Open(path, false));
		}

		[Fact]
		public void BackupThenRestoreGivesTheSameData()
		{
			var connection = Open(path, true);
			InSession(connection, s => {
				// One account with user ID 321 is shared by two profiles, and a backup password
				// document is stored; AssertSameData later expects all of these back.
				var account = FsAccount.Create(s, new UserAccountData { UserAccountID = 321, Email = "boekhouding@korenschoof.nl" }, "geheim");
				NewCompanyProfile(s, 4711, "Bakkerij De Korenschoof").FsAccount = account;
				NewCompanyProfile(s, 4712, "Korenschoof Catering").FsAccount = account;
				s.GetService<CreationService>().PasswordDocument("beheer", "wachtwoord", "Back-up-Wachtw08");
			});

			Assert.Equal("boekhouding@korenschoof.nl", connection.GetCredentials().Single().Email);
			Assert.Equal(321, connection.GetCredentials().Single().UserAccountID);
			// One credential gives one entry, whose Value holds the profile numbers as strings.
			var profiles = connection.GetCompanyProfileIds().Single().Value;
			Assert.Equal(new[] { "4711", "4712" }, profiles.OrderBy(n => n).ToArray());
			Assert.Equal("Back-up-Wachtw08", connection.GetDatabaseBackupPassword());

			// two backups on one day: only the latest is kept; the first as on exit, with the
			// program's session (DataContext.Session) still open
			using (connection.Domain.CreateSession())
				connection.BackupDatabase("Back-ups", 5, false, null);
			// Waits a little over a second so the second backup's time differs from the first's;
			// Single below then shows the first file was removed rather than overwritten under the
			// same name.
			System.Threading.Thread.Sleep(1100);
			connection.BackupDatabase("Back-ups", 5, false, null);
			string backup = Directory.GetFiles(Path.Combine(folder, "Back-ups"), "*.fbk").Single();
			Assert.StartsWith("Administratie_" + DateTime.Now.ToString("yyyy-MM-dd"), Path.GetFileName(backup));
			Close(connection);

			string restored = Path.Combine(folder, "Hersteld" + FirebirdDataConnection.FILE_EXTENSION);
			// Restores to a new file name, which AssertSameData then opens and checks.
			FirebirdDataConnection.RestoreDatabase(backup, restored);
			AssertSameData(restored);

			// the encrypted copy that goes online, restored with its password
			string encrypted = Path.Combine(folder, "online.enc");
			// EncryptFile is non-public, so it is called by reflection with source, target and
			// password.
			typeof(FirebirdDataConnection).GetMethod("EncryptFile", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(connection, new object[] { backup, encrypted, "Back-up-Wachtw08" });
			string decrypted = Path.Combine(folder, "Ontsleuteld" + FirebirdDataConnection.FILE_EXTENSION);
			FirebirdDataConnection.RestoreEncryptedDatabase(encrypted, decrypted, "Back-up-Wachtw08");
			AssertSameData(decrypted);
		}

		[Fact]
		public void BackupWithoutAnOnlineAccountIsMadeLocally()
		{
			var connection = Open(path, true);
			InSession(connection, s => NewCompanyProfile(s, 4711, "Bakkerij De Korenschoof"));
			Assert.Empty(connection.GetCredentials());

			connection.BackupDatabase("Back-ups", 5, false, null);
			Assert.Single(Directory.GetFiles(Path.Combine(folder, "Back-ups"), "*.fbk"));
			Close(connection);
		}

		[Fact]
		public void UpgradeHelperSavesTheDeliveryTermsToFiles()
		{
			var connection = Open(path, true);
			long id = 0;
			InSession(connection, s => {
				NewCompanyProfile(s, 4711, "Bakkerij De Korenschoof");
				var terms = (PaymentTerms)s.CreateQuery("Select PaymentTerms").Execute()[0];
				terms.DeliveryTerms = "Levering binnen 5 werkdagen";
				id = terms.ID;
			});

			// Writes each payment terms' DeliveryTerms to a file named by its ID and language, for
			// example ID 12 gives "DeliveryTerms_12_nl.txt".
			connection.UpgradeHelper.SaveToFiles_PaymentTerms_DeliveryTerms(connection.Domain);
			string file = Path.Combine(connection.UpgradeHelper.GetUpgradeFolder(false), "DeliveryTerms_" + id + "_nl.txt");
			try
			{
				string[] lines = File.ReadAllLines(file);
				Assert.Equal("Levering binnen 5 werkdagen", lines.Last());
				Assert.Equal(4, lines.Length); // name, two blank lines, text
			}
			finally
			{
				// Done in finally so a failed assertion does not leave the export behind for the
				// next run.
				File.Delete(file);
				UpgradeHelperBase.DeleteFolderIfEmpty(connection.UpgradeHelper.GetUpgradeFolder(false));
			}
			Close(connection);
		}

		/// <summary>
		/// Opens a restored file and checks that the profile, its account, the credentials, both
		/// profile numbers and the backup password came through.
		/// </summary>
		private void AssertSameData(string file)
		{
			var connection = Open(file, false);
			Assert.False(connection.DatabaseWasCreated);
			InSession(connection, s => {
				var profile = s.GetService<LookupService>().CompanyProfile(4711);
				Assert.Equal("Bakkerij De Korenschoof", profile.Name);
				Assert.Equal("boekhouding@korenschoof.nl", profile.FsAccount.Email);
			});
			Assert.Equal(321, connection.GetCredentials().Single().UserAccountID);
			Assert.Equal(2, connection.GetCompanyProfileIds().Single().Value.Count);
			Assert.Equal("Back-up-Wachtw08", connection.GetDatabaseBackupPassword());
			Close(connection);
		}

		public void Dispose()
		{
			foreach (var connection in opened)
				if (connection.Domain != null) connection.OnExitApplication();
			FbConnection.ClearAllPools();
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}
	}
}
