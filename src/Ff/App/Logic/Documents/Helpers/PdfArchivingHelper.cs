/*
 * Saves copies of sent documents' PDFs into a backup folder when the SavePDFs user setting is on.
 * The target path is the configured directory, then a subfolder named after the shared
 * CompanyProfile, then the document's suggested filename with ".pdf" added. A directory setting
 * that is not rooted is taken as relative to Documents\Galsarix. The two BackupPdfIfEnabled
 * overloads differ only in copying an existing file versus writing bytes. Both log an IOException
 * and rethrow it wrapped in an exception with a localized message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrato.Common.CommonService;
using Alrato.Common.Exceptions;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic.Documents.Helpers
{
    public static class PdfArchivingHelper
    {
        /// <summary>
        /// Shared static state: GetActualPdfBackupFilePath reads its Name, so it must be assigned
        /// before any backup runs.
        /// </summary>
        public static CompanyProfile CompanyProfile;

        /// <summary>
        /// A relative setting is placed under "Galsarix" in the user's Documents folder; the folder
        /// is created on every read.
        /// </summary>
        public static string PdfBackupDirectory
        {
            get
            {
                var pdfBackupDirectory = UserSettings.Default.PdfBackupDirectory;
                if (!Path.IsPathRooted(pdfBackupDirectory))
                {
                    pdfBackupDirectory = Path.Combine("Galsarix", pdfBackupDirectory);
                    pdfBackupDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), pdfBackupDirectory);
                }
                try
                {
                    if (!Directory.Exists(pdfBackupDirectory))
                    {
                        Directory.CreateDirectory(pdfBackupDirectory);
                    }
                }
                catch (Exception ex)
                {
                    // Only IO and access errors are turned into a user-facing message; any other
                    // exception is rethrown unchanged.
                    if (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        throw new UserMessageException(string.Format(Errors.CannotCreateOrWriteToFolder, pdfBackupDirectory), ex);
                    }

                    throw;
                }
                return pdfBackupDirectory;

            }
        }

        public static void BackupPdfIfEnabled(Document document, string existingFilePath)
        {
            // Documents whose status is not Sent, or any document while saving is disabled, are
            // silently skipped.
            if (document.Status == DocumentStatus.Sent && UserSettings.Default.SavePDFs)
            {
                try
                {
                    var path = GetActualPdfBackupFilePath(document.SuggestedFilename() + ".pdf");

                    // The per-company subfolder may not exist yet even though PdfBackupDirectory
                    // has created the base folder.
                    if (!Directory.Exists(Directory.GetParent(path).FullName))
                        Directory.CreateDirectory(Directory.GetParent(path).FullName);

                    // Overwrite is enabled, so backing up the same document again replaces the
                    // earlier PDF.
                    File.Copy(existingFilePath, path, true);
                }
                catch (IOException ex)
                {
                    BootStrapper.LogError(ex, true);
                    // The message reads PdfBackupDirectory again, which re-runs the folder check
                    // and creation.
                    throw new Exception(string.Format( Strings.ErrorPdfWasNotArchived, document.Name, PdfBackupDirectory), ex);
                }
            }
        }

        public static void BackupPdfIfEnabled(Document document, byte[] renderedPdf)
        {
            if (document.Status == DocumentStatus.Sent && UserSettings.Default.SavePDFs)
            {
                try
                {
                    var path = GetActualPdfBackupFilePath(document.SuggestedFilename() + ".pdf");

                    if (!Directory.Exists(Directory.GetParent(path).FullName))
                        Directory.CreateDirectory(Directory.GetParent(path).FullName);

                    // WriteAllBytes also replaces any earlier file at the same path.
                    File.WriteAllBytes(path, renderedPdf);
                }
                catch (IOException ex)
                {
                    BootStrapper.LogError(ex, true);
                    throw new Exception(string.Format(Strings.ErrorPdfWasNotArchived, document.Name, PdfBackupDirectory), ex);
                }
            }
        }

        /// <summary>
        /// Points the setting back to Documents\Galsarix\PDF, creates it, and saves the settings at
        /// once.
        /// </summary>
        public static string ResetPdfBackupDirectory()
        {
            // Writes the full rooted path into the setting, so later reads of PdfBackupDirectory
            // skip the relative-path handling.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Galsarix\\PDF");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            UserSettings.Default.PdfBackupDirectory = path;
            UserSettings.Default.Save();

            return path;
        }

        public static string GetActualPdfBackupFilePath(string filename)
        {
            // Invalid filename characters in the company name become underscores, e.g. "A/B Ltd"
            // becomes "A_B Ltd".
            var subDirectory = CompanyProfile.Name;

            foreach (char c in Path.GetInvalidFileNameChars())
                subDirectory = subDirectory.Replace(c, '_');

            return Path.Combine(PdfBackupDirectory, subDirectory, filename);
        }

        /// <summary>
        /// Picks the PDF whose name equals the entry's name from the invoice, credit note or
        /// reminder list, matching the entry's type. First throws if no match is found. The path
        /// depends only on accountEntry, so each iteration writes the same file and the last match
        /// remains. Status is checked again inside BackupPdfIfEnabled.
        /// </summary>
        public static void ArchivePdfsForReminderWithHistoryLists(List<ReminderWithHistoryInfo> reminderWithHistoryInfos, IAccountEntry accountEntry)
        {
            if (UserSettings.Default.SavePDFs)
            {
                foreach (ReminderWithHistoryInfo reminderWithHistoryInfo in reminderWithHistoryInfos)
                {
                    byte[] renderedPdf = null;
                    if (accountEntry is Invoice)
                        renderedPdf = reminderWithHistoryInfo.Invoices.First(invoiceInfo => invoiceInfo.Name == accountEntry.Name).PrintedDocument.Data;
                    if (accountEntry is CreditNote)
                        renderedPdf = reminderWithHistoryInfo.CreditNotes.First(creditNoteInfo => creditNoteInfo.Name == accountEntry.Name).PrintedDocument.Data;
                    if (accountEntry is Reminder)
                        renderedPdf = reminderWithHistoryInfo.Reminders.First(reminderInfo => reminderInfo.Name == accountEntry.Name).PrintedDocument.Data;
                    if (renderedPdf != null)
                        PdfArchivingHelper.BackupPdfIfEnabled(accountEntry as Document, renderedPdf);
                }
            }
        }
    }
}
