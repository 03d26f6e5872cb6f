/*
 * Keeps stored document attachments in line with online storage. A background pass walks every
 * DocumentAttachment: it deletes and removes those with no referers, and uploads those flagged for
 * online storage. Any failure goes to the shell's bootstrapper instead of being thrown to the
 * caller. When an upload finds the local file missing, the user chooses Abort, Retry or Ignore.
 * Retry opens a file dialog to relink the attachment, copies it through the attachments-folder
 * helper and uploads it again, restoring the old path if that fails.
 */
using System;
using System.Collections.Generic;
using Alrato.Data.Exceptions;
using System.Windows.Forms;
using Alrato.Ff.Core.Services;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using DataObjects.NET;
using System.IO;
using System.Runtime.CompilerServices;
using Document = Alrato.Ff.Core.Entities.Document;
using Localization = Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic
{
    public class DocumentAttachmentsLogic
    {
        /// <summary>
        /// Supplies the online service through its context and the bootstrapper that receives
        /// converted exceptions.
        /// </summary>
        private readonly ShellController shell;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DocumentAttachmentsLogic(ShellController shell)
        {
            this.shell = shell;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoBackgroundOnlineUploads(Session session)
        {
            try
            {
                SavePendingAttachmentsToOnlineStorage(session);
            }
            catch (Exception ex)
            {
                // Any exception that escapes the pass is logged, converted by
                // OnlineService.ConvertException and handed to the bootstrapper, so the caller
                // never sees it and the pass stops at the failing attachment.
                BootStrapper.LogError(ex, true);
                this.shell.BootStrapper.HandleException(this,
                    new ExceptionEventArgs(OnlineService.ConvertException(ex)));
            }
        }

        /// <summary>
        /// Removes attachments that are no longer referenced and uploads the attachments
        /// that are supposed to be present in online storage.
        /// </summary>
        /// <param name="session">Session used to query the attachments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SavePendingAttachmentsToOnlineStorage(Session session)
        {
            const string selectQuery = "Select DocumentAttachment";
            foreach(DocumentAttachment d in session.CreateQuery(selectQuery).Execute())
            {
                // Zero referers wins over the online flag: such an attachment goes to the
                // folder-delete helper and is removed, and is never uploaded.
                if(d.Referers == 0)
                {
                    DocumentAttachmentHelper.DeleteFromAttachmentsFolder(d);
                    d.Remove();
                }
                else if(d.SaveToOnlineStorage)
                {
                    try
                    {
                        DocumentAttachmentHelper.SaveToOnlineStorage(this.shell.Context.OnlineService, d, true);
                    }
                    catch(FileNotFoundException)
                    {
                        // Only a missing file is handled per attachment; any other exception ends
                        // the whole pass in DoBackgroundOnlineUploads.
                        DialogResult res = MessageBox.Show(string.Format(Localization.Strings.CachedAttachmentMissingWhenSavingOnline_Relink, d.Title, d.Filename, ((Document)d.Owner).Name, d.FilePath),
                            Localization.Dialogs.AttachmentsMissing, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Exclamation);
                        if(res == DialogResult.Abort)
                        {
                            // Abort leaves all remaining attachments unprocessed, while Ignore
                            // falls through and the loop continues with the next attachment.
                            break;
                        }
                        // Retry does not repeat the upload here; TryRelinkingAttachment uploads
                        // once after relinking, and then the loop moves on.
                        if(res == DialogResult.Retry)
                        {
                            //prompt the user to relink the missing attachment.
                            TryRelinkingAttachment(d);
                        }
                    }
                }
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TryRelinkingAttachment(DocumentAttachment documentAttachment)
        {
            // Kept so the attachment's path can be restored if copying or uploading the relinked
            // file throws anything other than FileNotFoundException.
            string oldFilePath = documentAttachment.FilePath;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = documentAttachment.Filename;
            // The dialog opens in the folder of the missing file with its name pre-filled;
            // cancelling leaves the attachment unchanged.
            openFileDialog.InitialDirectory = Path.GetDirectoryName(oldFilePath);
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                documentAttachment.FilePath = openFileDialog.FileName;
                try
                {
                    DocumentAttachmentHelper.SaveToAttachmentsFolder(documentAttachment);
                    try
                    {
                        DocumentAttachmentHelper.SaveToOnlineStorage(this.shell.Context.OnlineService, documentAttachment, false);
                    }
                    catch(FileNotFoundException ex)
                    {
                        // A file still missing after relinking is only reported; this catch keeps
                        // the exception from the outer handler, so the new path stays set.
                        MessageBox.Show(string.Format(Localization.Strings.CachedAttachmentMissingWhenSavingOnline,
                            documentAttachment.Title, documentAttachment.Filename, ((Document)documentAttachment.Owner).Name), 
                            ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                catch(Exception)
                {
                    // Reached for failures of the folder copy or non-FileNotFound upload errors;
                    // only the path is reset and no message is shown.
                    documentAttachment.FilePath = oldFilePath;
                }
            }
        }
    }
}
