/*
 * Moves delivery terms text between the database and files in an "Upgrade" folder under the
 * connection's temp folder. Derived classes supply the database-specific SQL and the step that
 * writes the files. The restore step reads files named DeliveryTerms_<id>_<culture>.txt, writes
 * each text back with an update, and resets the object's fast-load data. Files are removed once
 * restored, but any text that had to be truncated keeps its file and the folder in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DataObjects.NET;

namespace Alrato.Ff.Core
{
    public abstract class UpgradeHelperBase
    {
        protected readonly DataConnectionBase DataConnection;

        public UpgradeHelperBase(DataConnectionBase dataConnectionBase)
        {
            DataConnection = dataConnectionBase;
        }

        /// <summary>
        /// Builds the path without touching the disk unless createIfNotExists is set, so callers
        /// may receive a path that does not exist.
        /// </summary>
        public string GetUpgradeFolder(bool createIfNotExists)
        {
            string path = Path.Combine(DataConnection.TempFolder, "Upgrade");
            if (createIfNotExists && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Only files are counted, so a folder holding just subdirectories still reaches the
        /// non-recursive Directory.Delete.
        /// </summary>
        public static void DeleteFolderIfEmpty(string path)
        {
            if (!Directory.Exists(path))
            {
                return;
            }
            if (!Directory.GetFiles(path).Any())
            {
                Directory.Delete(path);
            }
        }

        public abstract void SaveToFiles_PaymentTerms_DeliveryTerms(Domain domain);

        /// <summary>
        /// Returns true only when every file's text fit in 1024 characters. A false result means
        /// some files and the folder were kept.
        /// </summary>
        public bool RestoreDeliveryTermsTextInDatabase(Session session)
        {
            bool truncatedTextExists = false;
            var processedFiles = new List<string>();
            string path = GetUpgradeFolder(false);
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path, "DeliveryTerms_*_??.txt"))
                {
                    var fileInfo = new FileInfo(file);
                    // "DeliveryTerms_42_en.txt" splits into "DeliveryTerms", "42" and "en.txt",
                    // giving id 42 and culture "en". A non-numeric id makes Convert.ToInt64 throw.
                    long id = Convert.ToInt64(fileInfo.Name.Split('_')[1]);
                    string culture = fileInfo.Name.Split('_')[2].Substring(0, 2).ToLower();

                    // Read deliveryTerms text
                    var streamReader = new StreamReader(file);
                    streamReader.ReadLine(); // Row 1-3 is for documentation (File format + Id + Culture)
                    streamReader.ReadLine();
                    streamReader.ReadLine();
                    string text = streamReader.ReadToEnd();
                    streamReader.Close();
                    // Text of exactly 1024 characters is stored whole. Longer text is cut and
                    // written anyway, but its file is not queued for deletion, so the full text
                    // stays on disk.
                    if (text.Length > 1024)
                    {
                        truncatedTextExists = true;
                        text = text.Substring(0, 1024);
                    }
                    else
                    {
                        processedFiles.Add(file);
                    }

                    // Update db
                    IDbCommand command = session.CreateRealCommand();
                    command.CommandText = GetPaymentTermsTableUpdateForDeliveryTermsSql(session, id, culture, text);
                    command.ExecuteNonQuery();

                    // The second command runs for every file, truncated or not, after the terms
                    // row has been updated.
                    command = session.CreateRealCommand();
                    command.CommandText = GetDataObject_FastLoadData_ResetUpdateSql(id);
                    command.ExecuteNonQuery();
                }
            }
            // Deletion waits until the loop ends, so an exception while processing files leaves
            // all of them on disk.
            for (int i = 0; i < processedFiles.Count; i++)
            {
                File.Delete(processedFiles[i]);
            }
            if (!truncatedTextExists)
            {
                DeleteFolderIfEmpty(path);
            }
            return !truncatedTextExists;
        }

        protected abstract string GetPaymentTermsTableUpdateForDeliveryTermsSql(Session session, long id, string cultureName, string text);

        protected abstract string GetDataObject_FastLoadData_ResetUpdateSql(long id);
    }
}
