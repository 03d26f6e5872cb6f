/*
 * Keeps one process-wide database connection, domain and login session, built lazily from the path
 * given to Initialize, which must run first. GetDomain picks a Firebird or SQL connection by file
 * extension, builds it under a lock and clears it again on failure so that a later call retries
 * the build. LogIn and LogInAnonymously create the shared session from that domain and publish it,
 * with the GetNewSession factory, to the WinForms settings. Session logs in anonymously on first
 * read, and GetNewSession reuses the stored credentials to open further sessions on the same
 * domain.
 */
using System;

using DataObjects.NET;
using System.Windows.Forms;
using System.Data;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Exceptions;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;
using System.Data.SqlClient;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic
{
    public static class DataContext
    {
        /// <summary>
        /// Serializes the check-and-build in GetDomain so two threads cannot build the connection
        /// twice.
        /// </summary>
        private static readonly object lockGetDomain = new Object();

        /// <summary>
        /// Null until LogIn runs; the Session getter fills it on first use.
        /// </summary>
        private static Session session;
        private static string databasePath;
        /// <summary>
        /// Credentials from the last LogIn, kept so GetNewSession can open more sessions as the
        /// same user.
        /// </summary>
        private static string password;
        private static string userName;
        /// <summary>
        /// Null means either not built yet or the last build failed and was reset.
        /// </summary>
        private static DataConnectionBase dataConnectionBase;

        public static DataConnectionBase DataConnection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return dataConnectionBase; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set { dataConnectionBase = value; }
        }

        public static Session Session
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The first read logs in anonymously, which can build the domain and throws if
                // Initialize has not set a path.
                if (session == null)
                {
                    LogInAnonymously();
                }

                return session;
            }
        }

        public static string DatabasePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return databasePath; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogInAnonymously()
        {
            // GetDomain runs here only to read the anonymous user name; LogIn calls it again and
            // gets the cached domain.
            LogIn(GetDomain(null).SystemObjectNames.AnonymousUserName, "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataObjects.NET.Domain GetDomain(UpdateStatusHandler statusHandler)
        {
            // Checked outside the lock; without a path there is nothing to build.
            if (databasePath == null)
            {
                throw new InvalidOperationException("DatabasePath is null");
            }

            // Don't allow more than one thread to get a Domain at the same time.
            lock (lockGetDomain)
            {
                // Built at most once; while the field is non-null every call returns the cached
                // domain.
                if (dataConnectionBase == null)
                {
                    try
                    {
                        // The extension match ignores case, so "Shop.FFNL" also selects Firebird.
                        if (databasePath.EndsWith(".ffnl", StringComparison.InvariantCultureIgnoreCase))
                        {
                            dataConnectionBase = new Firebird.FirebirdDataConnection(databasePath, statusHandler, true);
                        }
                        else
                        {
                            if (databasePath.EndsWith(".ffsnl", StringComparison.InvariantCultureIgnoreCase))
                            {
                                dataConnectionBase = new Sql.SqlDataConnection(databasePath, statusHandler, AskUserToBackupDbBeforeUpgrade);
                            }
                            else
                            {
                                // Any other extension, such as ".mdb", lands here; the message
                                // shows ".ffnl" and the actual extension, and the general catch
                                // below clears the field and rethrows.
                                throw new InvalidOperationException(
                                    string.Format(
                                        Strings.InvalidDatabaseTypeErrorMessage,
                                        ".ffnl",
                                        new FileInfo(databasePath).Extension));
                            }
                        }

                        // Set before Build so that warnings raised during the build can reach the
                        // user.
                        dataConnectionBase.WarnUserThatDeliveryTermsHaveBeenTruncated = WarnUserThatDeliveryTermsHaveBeenTruncated;
                        dataConnectionBase.Build();
                    }
                    catch (OperationCanceledException canceledEx)
                    {
                        // Only this exact message exits the application and clears the connection;
                        // other cancellations are rethrown as they are.
                        if (canceledEx.Message.Equals("SQL Server upgrade cancelled by user."))
                        {
                            Application.Exit();
                            dataConnectionBase = null;
                            throw;
                        }
                        else
                        {
                            throw;
                        }
                    }
                    catch (FailedToUpdateDatabaseException failedToUpdateException)
                    {
                        // Computed before the reset below, while DataConnection is still non-null,
                        // so the fallback on IsUpdating and IsUpgrading can still apply.
                        string message = GetFilePermissionMessage(databasePath);

                        // Remember, setting this to null, such that if the user is able to fix the permissions problem
                        // and try again, then it will call Build() again without saying it's already built.
                        dataConnectionBase = null;

                        // With no specific reason found, the original exception goes up unchanged;
                        // otherwise it is wrapped with the user-facing text.
                        if (string.IsNullOrEmpty(message))
                        {
                            throw;
                        }
                        else
                        {
                            throw new UserMessageException(failedToUpdateException, message);
                        }
                    }
                    catch
                    {
                        // Remember, setting this to null, such that if the user is able to fix the permissions problem
                        // and try again, then it will call Build() again without saying it's already built.
                        dataConnectionBase = null;
                        throw;
                    }

                    // Reached only after a successful build.
                    if (dataConnectionBase.DatabaseWasUpdated)
                    {
                        // Causes User Settings to be upgraded before they are read the next time
                        UserSettings.Default.Upgrade();
                    }
                }

                return dataConnectionBase.Domain;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WarnUserThatDeliveryTermsHaveBeenTruncated(string pathToFiles)
        {
            MessageBox.Show(
                string.Format(Strings.WarnUserThatDeliveryTermsHaveBeenTruncated, pathToFiles),
                Strings.WarnUserThatDeliveryTermsHaveBeenTruncatedCaption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool AskUserToBackupDbBeforeUpgrade(DataConnectionBase dataConnectionBase)
        {
            // Returns true when the user presses Cancel, so true means the upgrade should not go
            // ahead; OK is the default button.
            return DialogResult.Cancel == MessageBox.Show(
                Strings.WarnSqlServerUserToBackupBeforeUpgrade,
                Strings.WarnSqlServerUserToBackupBeforeUpgradeCaption,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFilePermissionMessage(string path)
        {
            // Stays empty when no specific reason is found, which tells the caller to rethrow the
            // original error.
            string message = string.Empty;

            try
            {
                // A missing file is rethrown by the first catch below; all other errors in this
                // block are ignored and leave the message empty.
                if (!File.Exists(path))
                {
                    throw new DatabaseDoesNotExistException(path);
                }

                FileSecurity security = File.GetAccessControl(path);

                // Explicit rules only, since inherited rules are excluded, with identities
                // resolved to NTAccount names.
                AuthorizationRuleCollection rules = security.GetAccessRules(true, false, typeof(NTAccount));

                if (rules.Count > 0)
                {
                    // Only the first rule is examined; Read is tested before Write, so a Deny rule
                    // with both gives the read message.
                    FileSystemAccessRule rule = (FileSystemAccessRule)rules[0];
                    if (rule.AccessControlType == AccessControlType.Deny)
                    {
                        if ((rule.FileSystemRights & FileSystemRights.Read) == FileSystemRights.Read)
                        {
                            message = Strings.FailedToUpdateDatabaseNoReadPermission;
                        }
                        else if ((rule.FileSystemRights & FileSystemRights.Write) == FileSystemRights.Write)
                        {
                            message = Strings.FailedToUpdateDatabaseNoWritePermission;
                        }
                    }
                }
            }
            catch (DatabaseDoesNotExistException)
            {
                throw;
            }
            catch
            {
            }

            // Fallback based on static flags of DataConnectionBase; upgrading is tested second, so
            // it wins when both are set.
            if (string.IsNullOrEmpty(message) && DataConnection != null)
            {
                if (DataConnectionBase.IsUpdating)
                {
                    message = "Updating failed when building the Domain.";
                }

                if (DataConnectionBase.IsUpgrading)
                {
                    message = "Updating failed when upgrading the database.";
                }
            }

            return message;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LogIn(string userName, string password)
        {
            // May build the domain if no earlier call has built it.
            session = GetDomain(null).CreateSession(userName, password);

            // Applies only to Firebird Session
            if (DataConnection is Firebird.FirebirdDataConnection)
            {
                // Snapshot is set only for Firebird; other connections keep the session default.
                session.DefaultIsolationLevel = IsolationLevel.Snapshot;
            }

            DataContext.userName = userName;
            DataContext.password = password;

            // Publishes the shared session and a factory for fresh sessions to the WinForms layer.
            Alrato.WinForms.Settings.Session = session;
            Alrato.WinForms.Settings.GetSession = GetNewSession;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Session GetNewSession()
        {
            // Reading Session logs in anonymously first if no one has logged in; the stored
            // credentials are reused.
            Session newSession = Session.Domain.CreateSession(userName, password);

            // Applies only to Firebird Session
            if (DataConnection is Firebird.FirebirdDataConnection)
            {
                newSession.DefaultIsolationLevel = IsolationLevel.Snapshot;
            }

            return newSession;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Initialize(string dbPath)
        {
            // Only stores the path; a connection or session already built is not reset, so
            // GetDomain keeps returning the cached domain.
            databasePath = dbPath;
        }
    }
}
