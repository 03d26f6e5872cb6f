/*
 * Manages the files behind document attachments. Each attachment is kept as a read-only copy in a
 * local cache folder, named by its Guid, and can be fetched from or uploaded to the online
 * service. CreateAttachment validates a file, creates the entity and copies the file into the
 * cache. GetAttachment resolves a cache path and can download a missing file, and cloning, temp
 * copies and PDF merging build on it. AttachmentsFolder is read from the settings on every access,
 * so a changed setting moves all later cache paths.
 */
namespace Alrato.Ff.App.Logic.Documents.Helpers {

	using System;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	using Alrato.Data.Entities;
	using Alrato.Ff.Core.Entities;
	using Alrato.Ff.Core.Reporting;
	using Alrato.Ff.Core.Services;
	using Alrato.Ff.Localization;

	public static class DocumentAttachmentHelper {

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DocumentAttachment CreateAttachment(
				CreationService createService, DataObjectCollection<DocumentAttachment> attachments,
				string filepath, string title) {
			if (!IsAttachmentValid(filepath, false, attachments))
				throw new Exception(Strings.AttachmentFileInvalid);
			var da = createService.DocumentAttachment(attachments, filepath, title);
			try {
				SaveToAttachmentsFolder(da);
			} catch (Exception) {
				// Removing the new entity when the copy fails keeps the collection free of
				// attachments that have no cached file.
				attachments.Remove(da);
				throw;
			}
			da.SaveToOnlineStorage = UserSettings.Default.StoreAttachmentsOnline;
			return da;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAttachmentValid(string file, bool strict = false,
				DataObjectCollection<DocumentAttachment> attachments = null) {
			if (string.IsNullOrEmpty(file)) return false;
			if (!File.Exists(file)) return false;
			if (strict) {
				var ext = Path.GetExtension(file);
				if (string.IsNullOrEmpty(ext)) return false;
				if (!ext.Equals(".pdf", StringComparison.InvariantCultureIgnoreCase)) return false;
			}
			// The limit is 20 * 1024 * 1024 = 20,971,520 bytes; a file of exactly that size
			// passes, and one byte more fails.
			var fi = new FileInfo(file); const int maxFileSize = 20 * 1024 * 1024;
			if (fi.Length > maxFileSize) return false;
			if (attachments == null) return true;
			foreach (var attachment in attachments) {
				// Duplicates are found by source path, ignoring case, so C:\a.pdf and c:\A.PDF
				// count as the same file.
				if (attachment.FilePath.Equals(file, StringComparison.CurrentCultureIgnoreCase))
					return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetAttachment(ContextService context, string guid, bool tryDownloading) {
			var path = GetAttachmentPath(guid);
			if (!File.Exists(path)) {
				// Without a cached copy, null is returned unless downloading is allowed; download
				// or write failures are logged and also give null.
				if (!tryDownloading) return null;
				try {
					var bytes = context.OnlineService.GetAttachmentData(
						context.CompanyProfile.FsAccount.GetCredentials(),
						context.CompanyProfile.Number, guid);
					Directory.CreateDirectory(AttachmentsFolder);
					File.WriteAllBytes(path, bytes);
					File.SetAttributes(path, FileAttributes.ReadOnly);
				} catch (Exception e) {
					BootStrapper.LogError(e, true);
					return null;
				}
			}
			return path;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CloneAttachments(ContextService context, Document origDoc, Document copyDoc) {
			bool saveOnline = UserSettings.Default.StoreAttachmentsOnline;
			foreach (var origDa in origDoc.Attachments) {
				foreach (var copyDa in copyDoc.Attachments) {
					// Each original is matched to the first copy attachment with the same source
					// path. The copy's cache file must not exist yet, since File.Copy here does
					// not overwrite.
					if (copyDa.FilePath.Equals(origDa.FilePath, StringComparison.InvariantCultureIgnoreCase)) {
						copyDa.SaveToOnlineStorage = saveOnline;
						var origDaPath = GetAttachment(context, origDa.Guid, true);
						var copyDaPath = GetAttachmentPath(copyDa.Guid);
						File.Copy(origDaPath, copyDaPath);
						break;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteFromAttachmentsFolder(DocumentAttachment documentAttachment) {
			try {
				string path = Path.Combine(AttachmentsFolder, documentAttachment.Guid);
				if (File.Exists(path)) {
					var fa = File.GetAttributes(path);
					// Clearing the read-only flag set at save time lets File.Delete remove the
					// file; errors are logged, not thrown.
					File.SetAttributes(path, fa & ~FileAttributes.ReadOnly);
					File.Delete(path);
				}
			} catch (Exception e) {
				BootStrapper.LogError(e, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SaveToAttachmentsFolder(DocumentAttachment attachment) {
			var dir = AttachmentsFolder;
			Directory.CreateDirectory(dir);
			var path = Path.Combine(dir, attachment.Guid);
			// Throws if a cache file with this Guid already exists, since overwriting is not
			// allowed here.
			File.Copy(attachment.FilePath, path);
			File.SetAttributes(path, FileAttributes.ReadOnly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SaveToOnlineStorage(OnlineService onlineService, DocumentAttachment da,
				bool tryGettingOriginalIfCacheIsMissing = false) {
			try {
				string path = Path.Combine(AttachmentsFolder, da.Guid);
				if (!File.Exists(path)) {
					// The original source file is used only when the cache copy is missing and the
					// caller allows it. Otherwise FileNotFoundException propagates, because only
					// TransactionAbortedException is caught.
					if (!tryGettingOriginalIfCacheIsMissing || !File.Exists(da.FilePath)) {
						throw new FileNotFoundException(string.Format(
							Localization.Strings.AttachmentNotFound, da.Title), path);
					}
					path = da.FilePath;
				}
				// The attachment's owner must be a Document, which supplies the company profile
				// used for the credentials and the number.
				var c = ((Document)da.Owner).CompanyProfile;
				var fi = new Common.CommonService.FileInfo {
					Name = da.Filename,
					Description = da.Title,
					Data = File.ReadAllBytes(path),
					ContentType = "application/pdf"
				};
				onlineService.SaveAttachment(c.FsAccount.GetCredentials(), c.Number, fi, da.Guid);
				da.IsBackedupOnline = true;
				da.SaveToOnlineStorage = false;
			} catch (DataObjects.NET.Exceptions.TransactionAbortedException e) {
				BootStrapper.LogError(e, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetTempAttachmentFile(ContextService context, DocumentAttachment attachment,
				bool keepOriginalName = true) {
			string path = GetAttachment(context, attachment.Guid, true);
			if (path == null) {
				MessageBox.Show(string.Format(Strings.AttachmentNotFound, attachment.Title),
					Dialogs.AttachmentsMissing, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			string tmp;
			if (keepOriginalName) {
				tmp = Path.Combine(Path.GetTempPath(), attachment.Filename);
			} else {
				// The stem of a unique temp file name is reused with the attachment's extension;
				// for example, tmpAB12.tmp and report.pdf give tmpAB12.pdf in the temp folder.
				tmp = Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + Path.GetExtension(attachment.Filename);
				tmp = Path.Combine(Path.GetTempPath(), tmp);
			}
			File.Copy(path, tmp, true);
			var fa = File.GetAttributes(tmp);
			// The cache copy is read-only, so the flag is cleared on the temp copy to let it be
			// edited or deleted.
			File.SetAttributes(tmp, fa & ~FileAttributes.ReadOnly);
			return tmp;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AppendAttachmentsToFile(ContextService context, Document document, byte[] renderedDoc, string outputFileName) {
			string tempFilePdf = Path.GetTempFileName();
			File.WriteAllBytes(tempFilePdf, renderedDoc);
			// The rendered bytes are written to a temp file first because the merge works on file
			// paths; the temp file is then deleted, ignoring errors.
			AppendAttachmentsToFile(context, document, tempFilePdf, outputFileName);
			try {
				if (File.Exists(tempFilePdf))
					File.Delete(tempFilePdf);
			} catch {
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AppendAttachmentsToFile(ContextService context, Document document, string currentFile, string outputFileName) {
			var inputPdfs = new System.Collections.Generic.List<string>();
			inputPdfs.Add(currentFile);
			// Every attachment must be obtainable, downloading it if needed, or
			// FileNotFoundException is thrown. Only files named .pdf in any case are merged, after
			// the current file and in collection order. For a.pdf, b.png and c.PDF the inputs are
			// current, a and c.
			foreach (DocumentAttachment da in document.Attachments) {
				var attachmentPath = GetAttachment(context, da.Guid, true);
				if (attachmentPath == null)
					throw new FileNotFoundException(string.Format(Strings.AttachmentNotFound, da.Title));
				if (da.Filename.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase))
					inputPdfs.Add(attachmentPath);
			}
			ReportingUtils.MergePDFs(outputFileName, inputPdfs.ToArray());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetAttachmentPath(string guid) {
			return Path.Combine(AttachmentsFolder, guid);
		}

		#endregion

		#region Properties

		public static string AttachmentsFolder {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				var attachmentsFolder = UserSettings.Default.AttachmentsDirectory;
				// A relative setting is placed under Documents\Galsarix; for example "Att" becomes
				// Documents\Galsarix\Att.
				if (!Path.IsPathRooted(attachmentsFolder)) {
					attachmentsFolder = Path.Combine("Galsarix", attachmentsFolder);
					attachmentsFolder = Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.Personal), attachmentsFolder);
				}
				return attachmentsFolder;
			}
		}

		#endregion

	}

}
