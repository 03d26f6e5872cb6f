// Stand-in for the SQL Server data connection (*.ffsnl databases), whose code is absent from the
// first commit. No SQL Server can be had on this machine, so this connection never opens: Build()
// refuses with DatabaseDoesNotExistException, which the application shows to the user as for any
// database it cannot open. Only the members the application calls are here.
namespace Alrato.Ff.Sql
{
    #region Using declarations

    using System;
    using System.Collections.Generic;
    using Alrato.Common.CommonService;
    using Alrato.Ff.Core;
    using Alrato.Ff.Core.Exceptions;

    #endregion

    public class SqlDataConnection : DataConnectionBase
    {
        public const string FILE_EXTENSION = ".ffsnl";

        private readonly string databasePath;

        // Constructors
        public SqlDataConnection(string path, UpdateStatusHandler statusHandler, Predicate<DataConnectionBase> askUserToBackupDbBeforeUpgrade)
            : base(statusHandler)
        {
            this.databasePath = path;
            AskUserToBackupDBBeforeUpgrade = askUserToBackupDbBeforeUpgrade;
        }

        protected override string DatabaseLocation
        {
            get { return this.databasePath; }
        }

        /// <summary>
        /// There is no SQL Server here: the database cannot be reached, so it is refused.
        /// </summary>
        public override void Build()
        {
            throw new DatabaseDoesNotExistException(this.databasePath);
        }

        protected override bool DatabaseExists()
        {
            return false;
        }

        public override string GetDbPath()
        {
            return this.databasePath;
        }

        #region Not reachable: the connection never opens

        public override string GetBackupFolderFullPath(string backupFolder) { throw NotAvailable(); }
        public override Version GetDatabaseVersion() { throw NotAvailable(); }
        protected override void UpdateDatabaseVersion() { throw NotAvailable(); }
        protected override string BackupDatabaseBeforeUpgrade() { throw NotAvailable(); }
        protected override bool RestoreDatabaseOnFailedUpgrade(string backupFilenameIfDatabaseIsUpgraded) { throw NotAvailable(); }
        protected override void DeleteCreatedDatabase() { throw NotAvailable(); }
        protected override void CreateDatabase() { throw NotAvailable(); }
        protected override void EnsureDatabaseIsPrepared() { throw NotAvailable(); }
        public override string GetContainingSql(string unquotedSearchText) { throw NotAvailable(); }
        public override void BackupDatabase(string backupFolder, int backupVersionsToKeep, bool onlineDatabaseBackup, string password) { throw NotAvailable(); }
        public override string GetDatabaseBackupPassword() { throw NotAvailable(); }
        public override Credentials[] GetCredentials() { throw NotAvailable(); }
        public override Dictionary<string, List<string>> GetCompanyProfileIds() { throw NotAvailable(); }

        private Exception NotAvailable()
        {
            return new DatabaseDoesNotExistException(this.databasePath);
        }

        #endregion
    }
}
