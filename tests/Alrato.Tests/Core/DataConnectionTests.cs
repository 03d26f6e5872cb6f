/*
 * Tests DataConnectionBase.CreateDomain through FileConnection, which keeps the database in a temp
 * file and the stored version in a field. Its backup, restore, credentials and company-ID
 * overrides return empty or null results or do nothing, so only the create, build and seed path
 * runs. The lookup caches are cleared in the constructor because every test works on a new
 * database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataObjects.NET;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Alrato.Tests.Core
{
	/// <summary>
	/// DataConnectionBase.CreateDomain, the program's start-up path: it creates the database when
	/// asked to, builds the domain with the program's types, creates the system accounts and seeds
	/// the countries, languages and VAT set-up.
	/// </summary>
	public class DataConnectionTests : IDisposable
	{
		/// <summary>A connection to an embedded Firebird file that keeps its version in memory.</summary>
		private class FileConnection : DataConnectionBase
		{
			private readonly string path;
			public Version StoredVersion = new Version();
			/// <summary>
			/// Collects the status texts the base class reports during start-up.
			/// </summary>
			public readonly List<string> Statuses;

			public FileConnection(string path, List<string> statuses)
				: base(s => statuses.Add(s))
			{
				this.path = path;
				Statuses = statuses;
				// Built from the same fb2 URL that Open passes to CreateDomain, so both refer to
				// the same file.
				ConnectionString = DataObjects.NET.Storage.FirebirdStore.ConnectionStringFromUrl("fb2://SYSDBA:masterkey@/" + path);
			}

			public void Open(bool create) { CreateDomain("fb2://SYSDBA:masterkey@/" + path, create); }

			protected override string DatabaseLocation { get { return path; } }
			/// <summary>
			/// Building always opens with permission to create the database.
			/// </summary>
			public override void Build() { Open(true); }
			public override Version GetDatabaseVersion() { return StoredVersion; }
			/// <summary>
			/// Stores CurrentVersion, which the creation test then compares with StoredVersion.
			/// </summary>
			protected override void UpdateDatabaseVersion() { StoredVersion = CurrentVersion; }
			protected override string BackupDatabaseBeforeUpgrade() { return null; }
			protected override bool RestoreDatabaseOnFailedUpgrade(string backup) { return false; }
			/// <summary>
			/// Connection pools are cleared first, so no pooled connection still holds the file
			/// when it is deleted.
			/// </summary>
			protected override void DeleteCreatedDatabase() { FbConnection.ClearAllPools(); File.Delete(path); }
			protected override bool DatabaseExists() { return File.Exists(path); }
			protected override void CreateDatabase() { FbConnection.CreateDatabase(ConnectionString); }
			protected override void EnsureDatabaseIsPrepared() { }
			public override string GetBackupFolderFullPath(string backupFolder) { return backupFolder; }
			public override string GetContainingSql(string unquotedSearchText) { return null; }
			public override void BackupDatabase(string backupFolder, int backupVersionsToKeep, bool onlineDatabaseBackup, string password) { }
			public override string GetDatabaseBackupPassword() { return null; }
			public override Alrato.Common.CommonService.Credentials[] GetCredentials() { return new Alrato.Common.CommonService.Credentials[0]; }
			public override Dictionary<string, List<string>> GetCompanyProfileIds() { return new Dictionary<string, List<string>>(); }
		}

		/// <summary>
		/// A unique temp path per test instance, so tests never share a database file.
		/// </summary>
		private readonly string path = Path.Combine(Path.GetTempPath(), "alrato-start-" + Guid.NewGuid().ToString("N") + ".fdb");

		public DataConnectionTests()
		{
			CoreTestBase.ForgetCachedLookups();
		}

		[Fact]
		public void MissingDatabaseIsRefusedUnlessItMayBeCreated()
		{
			var connection = new FileConnection(path, new List<string>());
			Assert.Throws<DatabaseDoesNotExistException>(() => connection.Open(false));
			// The refused open must not have left a database file behind.
			Assert.False(File.Exists(path));
		}

		[Fact]
		public void NewDatabaseIsCreatedSeededAndOpensWithTheAdministratorAccount()
		{
			var connection = new FileConnection(path, new List<string>());
			connection.Build();

			Assert.True(connection.DatabaseWasCreated);
			// A new database counts as created, not as updated.
			Assert.False(connection.DatabaseWasUpdated);
			Assert.Equal(DomainStatus.Ready, connection.Domain.Status);
			Assert.Equal(DataConnectionBase.CurrentVersion, connection.StoredVersion);
			Assert.Equal("nl", connection.Domain.Cultures.DefaultCulture.Name);
			// Opening a session with the Administrator account shows the system accounts were
			// created.
			using (Session session = connection.Domain.CreateSession("Administrator", "password"))
			{
				var lookup = session.GetService<LookupService>();
				Assert.NotNull(lookup.Country("nl"));
				Assert.NotNull(lookup.Country("be"));
				Assert.NotNull(lookup.Currency("EUR"));
				Assert.NotNull(lookup.Country("nl").DefaultVatZone);
			}
		}

		public void Dispose()
		{
			// Pools are cleared so the file can be deleted; a delete that still fails is ignored.
			FbConnection.ClearAllPools();
			try { File.Delete(path); } catch (IOException) { }
		}
	}
}
