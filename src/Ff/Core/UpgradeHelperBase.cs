/*
 * Base for database upgrade helpers that keep delivery-terms texts in files under an "Upgrade"
 * folder in the connection's temp folder. The restore step writes each file's text back through
 * SQL supplied by the subclass, then resets the related data-object record. Files whose text fits
 * are deleted, and the folder is removed once nothing had to be truncated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DataObjects.NET;

namespace Alrato.Ff.Core
{
    public abstract class UpgradeHelperBase
    {
        protected readonly DataConnectionBase DataConnection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpgradeHelperBase(DataConnectionBase dataConnectionBase)
        {
            DataConnection = dataConnectionBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUpgradeFolder(bool createIfNotExists)
        {
            // With createIfNotExists false, the path is returned even if the folder is absent, so
            // callers check for it themselves.
            string folder = Path.Combine(DataConnection.TempFolder, "Upgrade");
            if (createIfNotExists && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteFolderIfEmpty(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            // Only files are checked; Directory.Delete without recursion throws if subfolders
            // remain.
            if (!Directory.GetFiles(path).Any())
            {
                Directory.Delete(path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RestoreDeliveryTermsTextInDatabase(Session session)
        {
            bool truncateNeeded = false;
            List<string> filesToRemove = new List<string>();
            string folder = GetUpgradeFolder(false);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "DeliveryTerms_*_??.txt"))
                {
                    var fileInfo = new FileInfo(file);
                    // For a file named "DeliveryTerms_42_nl.txt", the second part gives id 42. The
                    // third part gives "nl" from its first two characters, lowercased.
                    long id = Convert.ToInt64(fileInfo.Name.Split('_')[1]);
                    var cultureName = fileInfo.Name.Split('_')[2].Substring(0, 2).ToLower();
                    var reader = new StreamReader(file);
                    // skip 3 comment lines
                    reader.ReadLine();
                    reader.ReadLine();
                    reader.ReadLine();
                    string text = reader.ReadToEnd();
                    reader.Close();
                    // Text longer than 1024 characters is cut for the database. The file is kept
                    // so the full text is not lost, and the method then returns false.
                    if (text.Length > 1024)
                    {
                        truncateNeeded = true;
                        text = text.Substring(0, 1024);
                    }
                    else
                    {
                        filesToRemove.Add(file);
                    }

                    IDbCommand command = session.CreateRealCommand();
                    command.CommandText = GetPaymentTermsTableUpdateForDeliveryTermsSql(session, id, cultureName, text);
                    command.ExecuteNonQuery();

                    // because we have created a custom record we need to remove the obsolete "values changed" record
                    command = session.CreateRealCommand();
                    // This runs after the update for the same id; without it the earlier change
                    // record would remain alongside the new value.
                    command.CommandText = GetDataObject_FastLoadData_ResetUpdateSql(id);
                    command.ExecuteNonQuery();
                }
            }
            foreach (string file in filesToRemove)
            {
                File.Delete(file);
            }
            // The folder survives whenever a truncated file is still in it.
            if (!truncateNeeded)
            {
                DeleteFolderIfEmpty(folder);
            }
            // True means every text was restored in full.
            return !truncateNeeded;
        }

        public abstract void SaveToFiles_PaymentTerms_DeliveryTerms(Domain domain);
        protected abstract string GetPaymentTermsTableUpdateForDeliveryTermsSql(Session session, long id, string cultureName, string text);
        protected abstract string GetDataObject_FastLoadData_ResetUpdateSql(long id);
    }
}
