using System;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Localization;

namespace Alrato.Ff.Core
{
	public abstract partial class DataConnectionBase
	{
		/// <summary>
		/// The cultures of the domain: the program's languages, Dutch first so it is the default
		/// culture. The titles name the report string resources (ReportStrings + title).
		/// </summary>
		private static readonly string[][] DomainCultures = new[]
		{
			new[] { "nl", "Dutch" },
			new[] { "en", "English" },
			new[] { "de", "German" },
			new[] { "es", "Spanish" },
			new[] { "fr", "French" },
			new[] { "da", "Danish" },
			new[] { "no", "Norwegian" },
			new[] { "pl", "Polish" },
			new[] { "sv", "Swedish" },
		};

		/// <summary>
		/// Opens the database behind the connection string: creates it first when it does not
		/// exist and that is allowed, backs it up and upgrades it when it was made by an older
		/// version, builds the domain over it with the program's types and services, and seeds
		/// the objects every database needs. A database made by a newer version is refused.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CreateDomain(string connectionString, bool createDatabaseIfNotExists)
		{
			if (connectionString == null)
				throw new ArgumentNullException("connectionString");

			DatabaseWasCreated = false;
			DatabaseWasUpdated = false;

			if (!DatabaseExists())
			{
				if (!createDatabaseIfNotExists)
					throw new DatabaseDoesNotExistException(DatabaseLocation);
				try
				{
					CreateDatabase();
					EnsureDatabaseIsPrepared();
				}
				catch (Exception ex)
				{
					throw new FailedToCreateDatabaseException(DatabaseLocation, ex);
				}
				DatabaseWasCreated = true;
			}

			Version databaseVersion = GetDatabaseVersion();
			if (databaseVersion > CurrentVersion)
				throw new DatabaseIsNewerThanApplicationException(DatabaseLocation, databaseVersion.ToString(), CurrentVersion.ToString());

			string backupFilename = null;
			if (!DatabaseWasCreated && databaseVersion < CurrentVersion)
			{
				// The user may decline the backup; the upgrade then runs without one.
				if (AskUserToBackupDBBeforeUpgrade == null || AskUserToBackupDBBeforeUpgrade(this))
					backupFilename = BackupDatabaseBeforeUpgrade();
				DatabaseWasUpdated = true;
			}

			StatusHandler(Strings.OpeningDatabase);
			Domain domain = new Domain(connectionString, DomainGuid);
			foreach (string[] culture in DomainCultures)
				domain.Cultures.Add(new Culture(culture[0], culture[1]));
			domain.Cultures.DefaultCulture = domain.Cultures["nl"];
			RegisterTypes(domain);
			domain.InitializeSystemObjects += InitSystemObjects;
			Domain = domain;

			try
			{
				OnBeforeBuildDomain();

				IsUpdating = true;
				try
				{
					domain.Build(UpdateMode);
				}
				finally
				{
					IsUpdating = false;
				}

				StatusHandler(Strings.InitDatabaseContent);
				using (Session session = domain.CreateSession())
				{
					session.ExecTransactionally(TransactionMode.Default, delegate {
						session.GetService<LocalizationService>().EnsureEssentialObjectsAreCreated();
					});

					if (DatabaseWasUpdated)
					{
						StatusHandler(Strings.UpgradingDatabase);
						IsUpgrading = true;
						try
						{
							UpgradeDatabase(databaseVersion, session);
						}
						finally
						{
							IsUpgrading = false;
						}
					}
				}

				if (DatabaseWasCreated || DatabaseWasUpdated)
					UpdateDatabaseVersion();
			}
			catch (Exception ex)
			{
				Domain = null;
				if (DatabaseWasCreated)
				{
					// A database this call created is not left behind half built.
					DeleteCreatedDatabase();
					throw;
				}
				if (DatabaseWasUpdated)
				{
					RestoreDatabaseOnFailedUpgrade(backupFilename);
					throw new FailedToUpdateDatabaseException(DatabaseLocation, ex);
				}
				throw;
			}
		}

		/// <summary>
		/// Registers the persistent types and services of Alrato.Data and of this assembly: every
		/// persistent class and persistent interface in the Alrato.Ff.Core namespaces, and every
		/// data service there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void RegisterTypes(Domain domain)
		{
			Alrato.Data.Initialize.RegisterQuery(domain);
			Alrato.Data.Initialize.RegisterQueryNavigator(domain);
			Alrato.Data.Initialize.RegisterSecurity(domain);
			Alrato.Data.Initialize.RegisterTypeBasedSecurity(domain);
			Alrato.Data.Initialize.RegisterEventService(domain);
			Alrato.Data.Initialize.RegisterErrorLog(domain);

			foreach (Type type in typeof(DataConnectionBase).Assembly.GetTypes())
			{
				if (type.Namespace == null || !type.Namespace.StartsWith("Alrato.Ff.Core", StringComparison.Ordinal) || type.ContainsGenericParameters)
					continue;
				if (typeof(DataService).IsAssignableFrom(type))
					domain.RegisterService(type);
				else if (typeof(DataObject).IsAssignableFrom(type) || (type.IsInterface && typeof(IDataObject).IsAssignableFrom(type)))
					domain.RegisterType(type);
			}
		}
	}
}
