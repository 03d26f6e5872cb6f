/*
 * Connects the application to a Firebird database, either through a server named in a small XML
 * marker file or in embedded mode on a file. In embedded mode, a database on a network drive or
 * UNC path is copied into a local temp folder and worked on there. A hidden lock file beside the
 * original records the current user and machine, and on exit the working copy is moved back over
 * the original and the lock is removed. The connection string built in the constructor is shared
 * by every method that opens an FbConnection. The UpgradeInfo table holds one row per upgrade, and
 * its newest row by date is the database version. Backups run the gbak tool found beside the
 * application, prune older copies, and can be encrypted with a password and uploaded through
 * OnlineService.
 */
namespace Alrato.Ff.Firebird
{
    #region Using declarations

    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using Alrato.Common.CommonService;
    using Alrato.Ff.Core;
    using Alrato.Ff.Core.Exceptions;
    using Alrato.Ff.Core.Services;
    using Alrato.Ff.Localization;
    using FirebirdSql.Data.FirebirdClient;
    using DataObjects.Net.Firebird;
    #endregion

    public class FirebirdDataConnection : DataConnectionBase
    {
        /// <summary>
        /// Extension given to timestamped copies in RestoreNetworkFile, to upgrade backups and to
        /// renamed restore targets, whatever extension the original file had.
        /// </summary>
        public const string FILE_EXTENSION = ".ffnl";

        /// <summary>
        /// Server name
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Server port
        /// </summary>
        public int? ServerPort { get; set; }

        /// <summary>
        /// Set only in the constructor. In server mode it is the marker's database attribute, or
        /// "ff" when the attribute is absent, which names a database on the server rather than a
        /// file here. In embedded mode it is the local working copy: either the cached copy of a
        /// network file or the given path itself.
        /// </summary>
        private readonly string localDatabasePath;

        /// <summary>
        /// The actual name and path of the database - is different from the local database path for network databases.
        /// </summary>
        public string LocalDatabasePath
        {
            // For a network file this is the copy in TempFolder, while NetworkPath keeps the
            // original location that the copy is moved back to on exit.
            get { return this.localDatabasePath; }
        }

        /// <summary>
        /// Kept open from CreateLockFile until OnExitApplication, so that another process trying
        /// the lock can tell that this one is still running.
        /// </summary>
        private FileStream networkLockFile;

        private string networkLockFilePath;

        /// <summary>
        /// Non-null only when GetDatabasePath found the path to be on a network drive or UNC share.
        /// Every "networkPath ?? localDatabasePath" below relies on this to reach the original file
        /// rather than the cached copy.
        /// </summary>
        private string networkPath;

        /// <summary>
        /// If true, the destination database path is not local (not the same computer), so
        /// for performance reason we copy the file to the local computer !
        /// </summary>
        public bool IsNetworkFile
        {
            get { return this.networkPath != null; }
        }

        public string NetworkPath
        {
            get { return this.networkPath; }
        }

        protected override string DatabaseLocation
        {
            get { return this.localDatabasePath; }
        }

        protected override bool DatabaseExists()
        {
            // In server mode the file lives on the server and cannot be checked here, so the
            // database is assumed to exist.
            if (!File.Exists(this.localDatabasePath))
                return IsServerMode;
            return true;
        }

        private readonly bool createDatabaseIfNotExists;

        // Constructors
        public FirebirdDataConnection(string path, UpdateStatusHandler statusHandler, bool createDatabaseIfNotExists)
            : base(statusHandler)
        {
            // Stored for Build, which passes it to CreateDomain.
            this.createDatabaseIfNotExists = createDatabaseIfNotExists;

            // possible quote (if taken from the clipboard on win-vista)
            if (path.StartsWith("\"") && path.EndsWith("\""))
                path = path.Substring(1, path.Length - 2);

            // check if special marker file (ff)            
            if (File.Exists(path))
            {
                // Any existing file under 2048 bytes is parsed as XML, so Load throws for a small
                // file that is not well-formed XML. Larger files are treated as the database
                // itself.
                var fileInfo = new System.IO.FileInfo(path);
                if (fileInfo.Length < 2048) // only small files to check if marker
                {
                    var doc = new XmlDocument();
                    doc.Load(path);
                    // A marker without a server attribute gives an empty ServerName, so
                    // IsServerMode stays false and the marker file's own path goes on to embedded
                    // mode.
                    ServerName = doc.DocumentElement.GetAttribute("server");
                    if (doc.DocumentElement.HasAttribute("database"))
                        this.localDatabasePath = doc.DocumentElement.GetAttribute("database");
                    else
                        this.localDatabasePath = "ff";
                    if (doc.DocumentElement.HasAttribute("port"))
                    {
                        // A port value that is not a number makes Convert.ToInt32 throw out of the
                        // constructor.
                        ServerPort = Convert.ToInt32(doc.DocumentElement.GetAttribute("port"));
                    }
                    else
                    {
                        ServerPort = null;
                    }
                }
            }

            // The mode is decided by ServerName alone. For example, server "srv" and port 3050
            // give "DataSource=srv;Port=3050", and the shared suffix below then appends the
            // database, which is "ff" when the marker named none.
            if (IsServerMode)
            {
                ConnectionString = "DataSource=" + ServerName;
                if (ServerPort != null)
                {
                    ConnectionString += ";Port=" + ServerPort;
                }
            }
            else // embedded mode
            {
                ConnectionString = "ServerType=1";
                // GetDatabasePath may throw a DatabaseAlreadyOpenException or
                // DatabaseWasNotClosedProperlyException from here. It also creates the lock file
                // and copies the network database before the connection string is complete.
                this.localDatabasePath = GetDatabasePath(TempFolder, path);
            }

            // Pooling is switched off, and CloseConnection still clears all pools before the
            // database file is moved, copied or restored.
            ConnectionString += ";User=SYSDBA;Password=masterkey;Dialect=3;Pooling=false;"
                + "Database=" + this.localDatabasePath;

            this.UpgradeHelper = new UpgradeHelper(this);
        }

        #region Helpers

        protected bool IsServerMode
        {
            get { return !String.IsNullOrEmpty(ServerName); }
        }

        #endregion

        protected override void CreateDatabase()
        {
            StatusHandler(Strings.CreatingDatabase);
            Directory.CreateDirectory(Path.GetDirectoryName(this.localDatabasePath));
            FbConnection.CreateDatabase(ConnectionString);
            // Moving the file onto its own path changes nothing on disk, but it throws if the file
            // just created by FbConnection.CreateDatabase is not there.
            File.Move(this.localDatabasePath, this.localDatabasePath); // try a volume mouting...
        }

        // Function
        private string GetDatabasePath(string cacheFolder, string path)
        {
            // Both fields are set before the network check so the lock-file test below can use
            // them; they are cleared again at the end when the path turns out to be local.
            this.networkPath = path;
            this.networkLockFilePath = this.networkPath + ".lock";
            var fileName = Path.GetFileName(path);
            var destPath = Path.Combine(cacheFolder, fileName);

            // Warn if another program, on another computer, uses the same database over network!
            if (File.Exists(this.networkLockFilePath))
            {
                string otherUserName;
                string otherMachineName;
                try
                {
                    // While another live process still holds the lock file open for writing,
                    // opening it here with the reader's default read-only sharing fails with an
                    // IOException, and the owner is then reported as unknown.
                    using (var reader = new StreamReader(this.networkLockFilePath))
                    {
                        otherUserName = reader.ReadLine();
                        otherMachineName = reader.ReadLine();
                    }
                }
                catch (IOException)
                {
                    // The lock file holds the user name on its first line and the machine name on
                    // its second, in the order CreateLockFile writes them.
                    throw new DatabaseAlreadyOpenException("?", "?");
                }

                // A lock left by the same user on the same machine is not an error; CreateLockFile
                // below deletes it and writes a new one.
                if (otherUserName != Environment.UserName || otherMachineName != Environment.MachineName)
                {
                    using (var o = File.Open(this.networkLockFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                    {
                        if (o.CanWrite)
                        {
                            // nobody holds the lock file anymore - the previous process did not close properly.
                            throw new DatabaseWasNotClosedProperlyException(otherUserName, otherMachineName);
                        }
                        throw new DatabaseAlreadyOpenException(otherUserName, otherMachineName);
                    }
                }
            }

            // Only for a network path does the database get a lock file and a local copy. A local
            // path is used in place, and OnExitApplication then has nothing to move back.
            if (CheckIfPathIsNetwork(path))
            {
                CreateLockFile();

                // An existing cached copy is reused as it is, not refreshed from the network file.
                // If the network file does not exist yet, nothing is copied and the new database
                // is later created at destPath.
                if (!File.Exists(destPath))
                {
                    Directory.CreateDirectory(cacheFolder);
                    if (File.Exists(this.networkPath))
                        File.Copy(this.networkPath, destPath);
                    return destPath;
                }

                return destPath;
            }
            
            this.networkPath = null;
            this.networkLockFilePath = null;
            return path;
        }

        /// <summary>
        /// A path starting with a backslash counts as UNC. Otherwise the first drive whose root
        /// matches the start of the path, ignoring case, decides. A relative path matches no drive
        /// and counts as local.
        /// </summary>
        private bool CheckIfPathIsNetwork(string path)
        {
            var retVal = false;

            if (path.StartsWith(@"\")) // UNC path
                retVal = true;
            else
            {
                var inPath = path.ToUpper();
                foreach (var drive in DriveInfo.GetDrives())
                {
                    if (inPath.StartsWith(drive.Name.ToUpper()))
                    {
                        retVal = (drive.DriveType == DriveType.Network);
                        break;
                    }
                }
            }

            return retVal;
        }

        private void CreateLockFile()
        {
            if (File.Exists(this.networkLockFilePath))
            {
                File.Delete(this.networkLockFilePath);
            }
            // Write access with only read sharing lets other processes read the owner lines, while
            // their attempts to open it for writing fail as long as this stream stays open.
            this.networkLockFile = File.Open(this.networkLockFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read); // do not allow others to open it
            File.SetAttributes(this.networkLockFilePath, FileAttributes.Hidden);
            // The writer is flushed but not disposed, because disposing it would also close
            // networkLockFile and release the lock.
            var writer = new StreamWriter(this.networkLockFile, Encoding.UTF8);
            writer.WriteLine(Environment.UserName);
            writer.WriteLine(Environment.MachineName);
            writer.Flush();
        }

        /// <summary>
        /// Puts the working copy back over the network original in steps that each retry. First the
        /// old file is renamed, for example "Books.ffnl" to "Books - yyyy-MM-dd-HH-mm-ss.ffnl" in
        /// the same folder. Then the source is moved in, and only after that is the renamed file
        /// deleted. A failure in either move throws after the retries, while failures to delete the
        /// old copy or the lock are ignored.
        /// </summary>
        public static void RestoreNetworkFile(string source, string network)
        {
            var networkFileExists = File.Exists(network);

            // Backup the previous file (really create a new file, to cancel file synchronisation)
            var tempOldFileName = Path.Combine(Path.GetDirectoryName(network),
                                        Path.GetFileNameWithoutExtension(network) + " - "
                                        + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + FILE_EXTENSION);

            const bool THROW_EXCEPTION = true;
            const bool IGNORE_EXCEPTION = false;

            if (networkFileExists)
            {
                // If this rename fails after all retries, the exception stops the method before
                // the source is moved, so the original stays where it was.
                DoWithRetry(() => File.Move(network, tempOldFileName), THROW_EXCEPTION);
            }
            else // create directory structure if needed
                Directory.CreateDirectory(Path.GetDirectoryName(network));
            DoWithRetry(() => File.Move(source, network), THROW_EXCEPTION);
            if (networkFileExists)
                DoWithRetry(() => File.Delete(tempOldFileName), IGNORE_EXCEPTION);

            // Remove the lock
            if (File.Exists(network + ".lock"))
                DoWithRetry(() => File.Delete(network + ".lock"), IGNORE_EXCEPTION);
        }

        /// <summary>
        /// Execute work, retry if problems.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="throwException"></param>
        private static void DoWithRetry(ThreadStart handler, bool throwException)
        {
            // The counter is compared before it is incremented, so failures with counts 0 to 5
            // each sleep one second and retry. The seventh failure gives up: seven attempts and
            // about six seconds of waiting in all, then a rethrow or a silent stop depending on
            // throwException.
            var numberOfTries = 0;
            while (true)
            {
                try
                {
                    handler();
                    break;
                }
                catch (Exception)
                {
                    if (numberOfTries++ > 5)
                    {
                        if (throwException)
                        {
                            throw; // rethrows the original, while "throw e" loses call stack
                        }
                        break;
                    }
                    Thread.Sleep(1000); // one second
                }
            }
        }

        // Events
        protected override void EnsureDatabaseIsPrepared()
        {
            // Creates the UpgradeInfo table that UpdateDatabaseVersion writes to and
            // GetDatabaseVersion reads. If the table already exists, the statement fails, the
            // transaction is rolled back and the exception reaches the caller.
            var connection = new FbConnection(ConnectionString);
            connection.Open();

            var transaction = connection.BeginTransaction();
            try
            {
                var command = connection.CreateCommand();
                command.Transaction = transaction;

                command.CommandText = @"CREATE TABLE ""UpgradeInfo"" (""Date"" TIMESTAMP NOT NULL, ""Major"" INTEGER NOT NULL, ""Minor"" INTEGER NOT NULL, ""Build"" INTEGER NOT NULL, ""Revision"" INTEGER NOT NULL)";
                command.ExecuteNonQuery();

                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                throw;
            }

            connection.Close();
        }

        public override string GetContainingSql(string unquotedSearchText)
        {
            // Firebird's CONTAINING operator matches a substring without regard to case; quoting
            // of the search text is left to Domain.Utils.QuoteString.
            return "containing " + Domain.Utils.QuoteString(unquotedSearchText);
        }

        public override bool HandleException(Exception exception, out bool requiresApplicationToExit, out string message)
        {
            // Only this one failure is claimed, and it is recognised by a substring of the
            // provider's message text. Every other exception returns false with an empty message
            // and no request to exit.
            if ((exception is FbException) && exception.Message.Contains("invalid transaction handle"))
            {
                requiresApplicationToExit = true;
                message = Strings.InvalidTransactionHandleMessage;
                return true;
            }
            requiresApplicationToExit = false;
            message = string.Empty;
            return false;
        }

        public override string GetDbPath()
        {
            return LocalDatabasePath;
        }

        public override void OnExitApplication()
        {
            // Pools are cleared first so Firebird lets go of the working copy before it is moved.
            // The lock stream is then closed before RestoreNetworkFile, because that method
            // deletes the lock file, which the open stream's sharing would not allow.
            CloseConnection();

            if (IsNetworkFile)
            {
                if (networkLockFile != null)
                {
                    networkLockFile.Close();
                    networkLockFile = null;
                }
                RestoreNetworkFile(LocalDatabasePath, NetworkPath);
            }
        }

        /// <summary>
        /// Clears all Firebird connection pools of the process, not only this connection's. It is
        /// called before the database file is copied, moved or backed up so no open connection
        /// keeps it locked.
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                // Close any remaining connection...
                FbConnection.ClearAllPools();
            }
            catch (AccessViolationException)
            {
                // this exception can occur! catch and continue
            }
        }

        protected override void UpdateDatabaseVersion()
        {
            // Each upgrade adds a new row instead of updating one, so UpgradeInfo keeps the full
            // history, and GetDatabaseVersion takes the row with the latest Date.
            var connection = new FbConnection(ConnectionString);
            connection.Open();

            var transaction = connection.BeginTransaction();
            try
            {
                var version = CurrentVersion;
                var command = connection.CreateCommand();
                command.Transaction = transaction;

                command.CommandText = @"INSERT INTO ""UpgradeInfo"" (""Date"", ""Major"", ""Minor"", ""Build"", ""Revision"") VALUES(@date, @major, @minor, @build, @revision)";
                command.Parameters.Add("@date", DateTime.Now);
                command.Parameters.Add("@major", version.Major);
                command.Parameters.Add("@minor", version.Minor);
                command.Parameters.Add("@build", version.Build);
                command.Parameters.Add("@revision", version.Revision);
                command.ExecuteNonQuery();

                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        protected override string BackupDatabaseBeforeUpgrade()
        {
            // For a network database, the backup is taken from the network original and placed
            // beside it, not from the local working copy.
            var databaseFile = networkPath ?? localDatabasePath;
            var backupFolder = Path.Combine(Path.GetDirectoryName(databaseFile), Strings.DatabaseUpgradeBackupFolderName + "\\");
            // GetDatabaseVersion is called outside the try, so a failure reading the version still
            // propagates even though backup failures are swallowed.
            var backupBaseFilename = String.Format(Strings.DatabaseUpgradeBackupFileName,
                                                   Path.GetFileNameWithoutExtension(databaseFile),
                                                   GetDatabaseVersion());

            String backupFilePath = null;
            try
            {
                if (!Directory.Exists(backupFolder))
                {
                    Directory.CreateDirectory(backupFolder);
                }

                backupFilePath = Path.Combine(backupFolder, backupBaseFilename + FILE_EXTENSION);
                // Picks the first free name. If "X.ffnl" exists, "X1.ffnl" is tried, then
                // "X2.ffnl", and so on, with X standing for the formatted base name.
                for (var count = 0; File.Exists(backupFilePath); count++)
                {
                    backupFilePath = Path.Combine(backupFolder, backupBaseFilename + (count + 1).ToString() + FILE_EXTENSION);
                }

                File.Copy(databaseFile, backupFilePath);
            }
// ReSharper disable EmptyGeneralCatchClause
            catch
// ReSharper restore EmptyGeneralCatchClause
            {
                // While writing to a file in e.g. Program Files, an exception might be thrown (no administrator privileges), but that is ok (and a failing backup should not block startup).
            }

            // The result is null if the failure came before a name was chosen, and it may name a
            // file that was never written if the copy itself failed.
            // RestoreDatabaseOnFailedUpgrade checks for both cases before using it.
            return backupFilePath;
        }

        /// <summary>
        /// Returns false, without touching the database, when no backup path was given or the
        /// backup file is missing, so the caller can tell whether a restore took place.
        /// </summary>
        protected override bool RestoreDatabaseOnFailedUpgrade(string backupFilenameIfDatabaseIsUpgraded)
        {
            if (string.IsNullOrEmpty(backupFilenameIfDatabaseIsUpgraded))
            {
                return false;
            }

            if (!File.Exists(backupFilenameIfDatabaseIsUpgraded))
            {
                return false;
            }

            // Firebird server might still hold lock on database. Clear that lock now.
            CloseConnection();

            var databaseFile = networkPath ?? localDatabasePath;
            // Overwrites the network original when there is one, otherwise the local database
            // file.
            File.Copy(backupFilenameIfDatabaseIsUpgraded, databaseFile, true);
            return true;
        }

        public override Version GetDatabaseVersion()
        {
            if (!DatabaseExists())
                return new Version();

            // The loop runs again only after the one provider error code checked below has been
            // handled by EnsureDatabaseIsPrepared; every other path either returns or throws on
            // its first pass.
            while (true)
            {
                var result = new Version(0, 0, 0, 0);
                var connection = new FbConnection(ConnectionString);
                connection.Open();

                var transaction = connection.BeginTransaction();
                try
                {
                    var command = connection.CreateCommand();
                    command.Transaction = transaction;

                    // Sorted newest first, so only the first row is read and it gives the current
                    // version.
                    command.CommandText = @"SELECT * FROM ""UpgradeInfo"" ORDER BY ""Date"" DESC";
                    var reader = command.ExecuteReader();
                    try
                    {
                        if (reader.Read())
                        {
                            result = new Version((int) reader["Major"],
                                (int) reader["Minor"],
                                (int) reader["Build"],
                                (int) reader["Revision"]);
                        }
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // If EnsureDatabaseIsPrepared throws here, for example because the table does
                    // exist, that exception leaves this method, after the finally block has closed
                    // the connection.
                    if (ex is FbException && (((ex as FbException).ErrorCode == 335544569)))
                    {
                        // This exception happens sometimes (not being able to find table UpgradeInfo) and can be due to some concurrency problem, and is fixed if we re-ensure database is prepared...
                        EnsureDatabaseIsPrepared();
                        continue;
                    }
                    throw;
                }
                finally
                {
                    connection.Close();
                }

                return result;
            }
        }

        public override bool SupportsBackup
        {
            get
            {
                // A server database without a database attribute, held as "ff", reports no backup
                // support; every other server or embedded database does.
                if (IsServerMode)
                    return (LocalDatabasePath != "ff");

                return true;
            }
        }
        /// <summary>
        /// Delete the created database
        /// </summary>
        protected override void DeleteCreatedDatabase()
        {
            // Deletes the local path, which for a network database is the cached copy and not the
            // original.
            File.Delete(this.localDatabasePath);
        }

        public override void Build()
        {
            // Called first so the Firebird driver type is set up before CreateDomain resolves the
            // "fb2" scheme below.
            FirebirdDriver.JustMakeSureThisTypeIsInitialized();

            // downside of doing this at runtime is that the connection string is only checked at runtime, and is thus not compiled into the lib, thus not verificated.
            var serverPart = IsServerMode ? (ServerName + ":" + (this.ServerPort ?? 0)) : null; // no marker for superserver or embedded
            var connectionString = string.Format("fb2://SYSDBA:masterkey@{0}/{1}", serverPart, this.localDatabasePath);

            CreateDomain(connectionString, createDatabaseIfNotExists);
        }

        /// <summary>
        /// A relative backup folder is resolved against the folder of the network original, or of
        /// the local file when there is no network copy. A rooted folder is returned unchanged.
        /// </summary>
        public override string GetBackupFolderFullPath(string backupFolder)
        {
            var databaseFile = networkPath ?? localDatabasePath;
            if (!Path.IsPathRooted(backupFolder))
            {
                backupFolder = Path.Combine(Path.GetDirectoryName(databaseFile), backupFolder);
            }
            return backupFolder;
        }

        public override Credentials[] GetCredentials()
        {
            var connection = new FbConnection(ConnectionString);
            connection.Open();

            var transaction = connection.BeginTransaction();
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = @"SELECT * FROM ""ffFsAccount"" a";
            var reader = command.ExecuteReader();
            var credentialsList = new List<Credentials>();
            while (reader.Read())
            {
                // Columns are read by position from SELECT *, so index 1 is the account id, 2 the
                // email and 3 the password. A change in the ffFsAccount column order changes what
                // is read.
                var userAccountId = reader[1].ToString();
                var email = reader[2].ToString();
                var password = reader[3].ToString();

                // Rows with any empty field are skipped, and an account id that is not an integer
                // makes int.Parse throw.
                if (!string.IsNullOrEmpty(userAccountId) && !string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(password))
                {
                    credentialsList.Add(new Credentials { Email = email, UserAccountID = int.Parse(userAccountId), Password = password, Product = FsProduct.GalsarixFaktura_Dutch });
                }
            }
            connection.Close();
            return credentialsList.ToArray();
        }

        public override Dictionary<string, List<string>> GetCompanyProfileIds()
        {
            var connection = new FbConnection(ConnectionString);
            connection.Open();

            var transaction = connection.BeginTransaction();
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = @"SELECT a.""FsAccount"", a.""Number"" FROM ""ffCompanyProfile"" a";
            var reader = command.ExecuteReader();
            // Groups company numbers by FsAccount value. For example, rows (A,1), (A,2), (B,3)
            // give A → [1,2] and B → [3].
            var credentialsList = new Dictionary<string, List<string>>();
            while (reader.Read())
            {
                var fsAccountGuid = reader[0].ToString();
                var companyNumber = reader[1].ToString();

                if (credentialsList.ContainsKey(fsAccountGuid))
                {
                    credentialsList[fsAccountGuid].Add(companyNumber);
                }
                else
                {
                    credentialsList.Add(fsAccountGuid, new List<string>());
                    credentialsList[fsAccountGuid].Add(companyNumber);
                }
            }
            connection.Close();
            return credentialsList;
        }

        public override string GetDatabaseBackupPassword()
        {
            string dbBackupPassword = null;
            var connection = new FbConnection(ConnectionString);
            connection.Open();

            var transaction = connection.BeginTransaction();
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = @"SELECT a.""DatabaseBackupPassword"" FROM ""ffPasswordDocument"" a";
            var reader = command.ExecuteReader();
            // If several rows exist, the last one read wins. With no rows the result is null, and
            // a NULL column value turns into an empty string through ToString.
            while (reader.Read())
            {
                dbBackupPassword = reader[0].ToString();
            }
            connection.Close();
            return dbBackupPassword;
        }

        public DatabaseBackup GetDatabaseBackupDetails(string userAccountId, string companyProfileId)
        {
            // A new GUID is made on every call, so each backup row sent online carries its own
            // identifier.
            var databaseGuid = Guid.NewGuid();
            return new DatabaseBackup { UserAccountID = userAccountId, CompanyProfileId = companyProfileId, DatabaseGuid = databaseGuid.ToString(), UploadDate = DateTime.Now.ToString("yyyy-MM-dd") };
        }

        public void BackupToCloud(Credentials credentials, List<DatabaseBackup> databaseDetails, string filepath, string password)
        {
            // The search starts with the unencrypted file's own path, which exists, so the first
            // name checked in the loop is "name(1).enc" in the same folder, then "name(2).enc",
            // and so on until a free name is found.
            var count = 1;
            var filename = Path.GetFileNameWithoutExtension(filepath);
            var directory = Path.GetDirectoryName(filepath);
            var filepathWithExtension = filepath;
            while (File.Exists(filepathWithExtension))
            {
                var newFilename = string.Format("{0}({1})", filename, count++);
                filepathWithExtension = Path.Combine(directory, newFilename + ".enc");
            }

            // lets encrypt it with password.
            EncryptFile(filepath, filepathWithExtension, password);
            // The encrypted file is read whole into memory and sent as one attachment. Its name
            // without extension is used both as the Name and, with "backup" appended, as the
            // Description.
            var attachment = new Alrato.Common.CommonService.FileInfo
            {
                Name = Path.GetFileNameWithoutExtension(filepathWithExtension),
                Description = Path.GetFileNameWithoutExtension(filepathWithExtension) + "backup",
                Data = File.ReadAllBytes(filepathWithExtension),
                ContentType = "application/octet-stream"
            };
            OnlineService.Server.SaveDatabases(credentials, databaseDetails.ToArray(), attachment);
            // Reached only after SaveDatabases returns; if the upload throws, the .enc file stays
            // on disk.
            File.Delete(filepathWithExtension); // clean up the temp .enc file
        }

        public override void BackupDatabase(string backupFolder, int backupVersionsToKeep, bool onlineDatabaseBackup, string password)
        {
            var version = CurrentVersion;
            Credentials credentials = null;
            var databaseDetails = new List<DatabaseBackup>();
            // Both queries open their own connections, so they run before CloseConnection below
            // clears the pools for gbak.
            var credentialsList = GetCredentials();
            var companyProfileIdDictionary = GetCompanyProfileIds();
            credentials = credentialsList.FirstOrDefault() ?? new Credentials();
            foreach (var userAccountId in companyProfileIdDictionary.Keys)
            {
                foreach (var companyProfileId in companyProfileIdDictionary[userAccountId])
                {
                    // Every entry takes the first credential's UserAccountID, not the account key
                    // it is grouped under; with no credentials, the default values of a new
                    // Credentials are used.
                    databaseDetails.Add(GetDatabaseBackupDetails(credentials.UserAccountID.ToString(), companyProfileId));
                }
            }

            // Only a null password is replaced by the stored one; an empty string passed in is
            // kept, and the online branch then rejects it.
            if (password == null)
            {
                password = GetDatabaseBackupPassword();
            }

            CloseConnection();

            var backupToolPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"BackupTool\gbak.exe");
            if (!File.Exists(backupToolPath))
            {
                var exception = new BackupToolNotFoundException();
                OnlineService.Server.RegisterError(FsProduct.GalsarixFaktura_Dutch, version.Major, version.Minor,
                    version.Build, version.Revision, exception.Message + "\r\n" + credentials.Email);
                throw exception;
            }

            var databaseFile = networkPath ?? localDatabasePath;
            if (!Path.IsPathRooted(backupFolder))
            {
                backupFolder = Path.Combine(Path.GetDirectoryName(databaseFile), backupFolder);
            }
            Directory.CreateDirectory(backupFolder);

            // Perform backup into backup folder (before removing old copies).
            var backupFileDir = Path.Combine(backupFolder, String.Format(Strings.BackupFileFormat, Path.GetFileNameWithoutExtension(databaseFile), DateTime.Now));
            // The -t switch asks gbak for a transportable backup and -v for verbose output. The
            // source is the local working copy, while the target folder was resolved against the
            // network original.
            var startInfo = new ProcessStartInfo(backupToolPath, string.Format("-v -t -user SYSDBA -password \"masterkey\" \"{0}\" \"{1}\"", LocalDatabasePath, backupFileDir)) { WindowStyle = ProcessWindowStyle.Hidden };
            var process = Process.Start(startInfo);
            // The call blocks until gbak finishes; a non-zero exit code is reported through
            // RegisterError and then thrown.
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                var exception = new Exception(Strings.GbakFailed);
                OnlineService.Server.RegisterError(FsProduct.GalsarixFaktura_Dutch, version.Major, version.Minor,
                    version.Build, version.Revision, exception.Message + "\r\n" + credentials.Email);
                throw exception;
            }

            try
            {
                // Remove old copies (only keep the latest per day for the latest x days)
                var filePaths = Directory.GetFiles(backupFolder, Strings.BackupFileExtension);
                // Sorted by creation time and reversed, so index 0 is the newest file and should
                // be the backup just written.
                var backupFiles = filePaths.OrderBy(x => File.GetCreationTime(x)).ToList();
                backupFiles.Reverse(); // newest first in list
                var newestBackupCreationDate = File.GetCreationTime(backupFiles[0]);
                var dayOfLastBackup = newestBackupCreationDate.DayOfYear;
                // Only the day of the year is compared. For example, with backupVersionsToKeep 3
                // and files from days 5, 5, 4, 3 and 2, newest first, the older day-5 file is
                // deleted. Of the remaining 5, 4, 3 and 2, the file from day 2 is then deleted.
                if (backupFiles.Count > 1 && dayOfLastBackup == File.GetCreationTime(backupFiles[1]).DayOfYear) // just made a backup (not the first backup on a specific day), then keep the most recent only
                {
                    File.Delete(backupFiles[1]);
                    backupFiles.RemoveAt(1);
                }
                if (backupFiles.Count > backupVersionsToKeep)
                {
                    for (int i = backupVersionsToKeep; i < backupFiles.Count; i++)
                    {
                        File.Delete(backupFiles[i]);
                    }
                }
            }
            catch
            {
                // An exception might be thrown if backup folder is somewhere below Program Files or in a network drive (insuffient privileges)
                throw;
            }

            // The local backup is already in place and pruned before the cloud upload is tried, so
            // a failed upload does not undo it.
            if (onlineDatabaseBackup)
            {
                if (string.IsNullOrEmpty(password))
                {
                    var exception = new Exception("Password was missing when backing up to cloud, please generate a password by backing up to cloud from the software first");
                    OnlineService.Server.RegisterError(FsProduct.GalsarixFaktura_Dutch, version.Major, version.Minor,
                        version.Build, version.Revision, exception.Message + "\r\n" + credentials.Email);
                    throw exception;
                }

                try
                {
                    // backupFileDir is the gbak output file itself, which BackupToCloud encrypts
                    // under a new .enc name.
                    BackupToCloud(credentials, databaseDetails, backupFileDir, password);
                }
                catch (Exception ex)
                {
                    OnlineService.Server.RegisterError(FsProduct.GalsarixFaktura_Dutch, version.Major, version.Minor,
                        version.Build, version.Revision, ex.Message + "\r\n" + ex.StackTrace + "\r\n" + credentials.Email);
                    throw;
                }
            }
        }

        public static void RestoreDatabase(string backupFile, string restorePath)
        {
            // A static method with no connection involved; it uses gbak from the same BackupTool
            // folder as BackupDatabase.
            var backupToolPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"BackupTool\gbak.exe");
            // Start by avoiding Restore of existing database. Auto-append underscore to avoid re-restoring a database with the same name as an existing.
            while (File.Exists(restorePath))
            {
                // Each pass strips the extension, adds an underscore and sets FILE_EXTENSION. For
                // example, "a.fdb" becomes "a_.ffnl", then "a__.ffnl" while that exists too.
                restorePath = Path.Combine(Path.GetDirectoryName(restorePath), Path.GetFileNameWithoutExtension(restorePath) + "_" + FILE_EXTENSION);
            }

            // GetTempFileName creates an empty file to reserve the name, and gbak's -c create mode
            // would refuse to restore onto an existing file.
            var tempRestoreFile = Path.GetTempFileName();
            File.Delete(tempRestoreFile); // inital restore will fail, if temporary file already exists

            try
            {
                // Restore into a temporaly database, since we don't want to lose data in the current database
                var startInfo = new ProcessStartInfo(backupToolPath, string.Format("-c -v -user SYSDBA -password \"masterkey\" \"{0}\" \"{1}\"", backupFile, tempRestoreFile)) { WindowStyle = ProcessWindowStyle.Hidden };
                var process = Process.Start(startInfo);
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception(string.Format(Strings.BackupToolError, process.ExitCode));
                }

                // The target path is reached only after gbak succeeds, so a failed restore never
                // leaves a partial database at restorePath.
                File.Move(tempRestoreFile, restorePath);
            }
            finally
            {
                // After a successful move the temp path no longer exists, and File.Delete on a
                // missing file does not throw, so this only removes a leftover from a failed
                // restore.
                File.Delete(tempRestoreFile);
            }
        }

        public static void RestoreEncryptedDatabase(string backupFile, string restorePath, string password)
        {
            var filename = Path.GetFileNameWithoutExtension(backupFile);
            var extension = Path.GetExtension(backupFile);
            var directory = Path.GetDirectoryName(backupFile);
            var startFilename = backupFile + " restored";
            while (File.Exists(startFilename + extension))
            {
                startFilename = Path.Combine(directory, filename + "decrypted");
            }
            DecryptFile(backupFile, startFilename, password);
            // The decrypted file is handed to RestoreDatabase as a gbak backup and is left on disk
            // afterwards.
            RestoreDatabase(startFilename, restorePath);
        }

        public virtual void SaveDatabase(Credentials credentials, int companyProfileNumber, Alrato.Common.CommonService.FileInfo attachment, string id)
        {
            OnlineService.Server.SaveAttachment(credentials, companyProfileNumber, attachment, id);
        }

        public virtual byte[] GetDatabaseData(Credentials credentials, int companyProfileNumber, string id)
        {
            return OnlineService.Server.GetAttachmentData(credentials, companyProfileNumber, id);
        }

        private void EncryptFile(string inputFile, string outputFile, string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw new Exception("Password cannot be null or empty when encrypting database, encryption failed.");
            }
            try
            {
                // Key and IV come from the UTF-16 bytes of their strings, two bytes per character.
                // The 8-character IV string gives 16 bytes, one Rijndael block. Rijndael takes
                // keys of 16, 24 or 32 bytes, so only passwords of 8, 12 or 16 characters give a
                // usable key, and other lengths end in the wrapped exception below.
                UnicodeEncoding UE = new UnicodeEncoding();
                byte[] key = UE.GetBytes(password);
                byte[] IV = UE.GetBytes("FRq7DcOB");
                String cryptfile = outputFile;
                FileStream fsCrypt = new FileStream(cryptfile, FileMode.Create);

                RijndaelManaged RMCrypto = new RijndaelManaged();

                CryptoStream cs = new CryptoStream(fsCrypt,
                    RMCrypto.CreateEncryptor(key, IV),
                    CryptoStreamMode.Write);

                FileStream fsIn = new FileStream(inputFile, FileMode.Open);

                int data;
                // Copies one byte at a time through the encrypting stream. FlushFinalBlock then
                // writes the padded last block, which must happen before the streams are closed.
                while ((data = fsIn.ReadByte()) != -1)
                    cs.WriteByte((byte)data);

                fsIn.Close();
                cs.FlushFinalBlock();
                cs.Close();
                fsCrypt.Close();
            }
            catch (Exception EX)
            {
                // The original exception is reduced to its message, so its type and stack trace do
                // not reach the caller.
                throw new Exception("Encryption failed! " + EX.Message);
            }
        }

        private static void DecryptFile(string inputFile, string outputFile, string password)
        {

            {
                try
                {
                    // Must derive the key and IV exactly as EncryptFile does, or the bytes written
                    // will not be the original backup.
                    UnicodeEncoding UE = new UnicodeEncoding();
                    byte[] key = UE.GetBytes(password);
                    byte[] IV = UE.GetBytes("FRq7DcOB");
                    FileStream fsCrypt = new FileStream(inputFile, FileMode.Open);

                    RijndaelManaged RMCrypto = new RijndaelManaged();

                    CryptoStream cs = new CryptoStream(fsCrypt,
                        RMCrypto.CreateDecryptor(key, IV),
                        CryptoStreamMode.Read);

                    // FileMode.Create overwrites any existing file at outputFile.
                    FileStream fsOut = new FileStream(outputFile, FileMode.Create);

                    int data;
                    while ((data = cs.ReadByte()) != -1)
                        fsOut.WriteByte((byte)data);

                    fsOut.Close();
                    cs.Close();
                    fsCrypt.Close();
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
