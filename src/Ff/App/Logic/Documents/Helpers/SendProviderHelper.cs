/*
 * Collects the account entries linked to reminders, turns them and their documents into transfer
 * objects with rendered PDFs and attachments, checks send-provider options against documents, and
 * submits batches to the online service. The nested-entry walkers share one caller-supplied list
 * that is both the result and the visited set. Reminders can be filtered to sent ones, reduced to
 * the top of each reminder chain, and expanded into one flat entry list per reminder; those lists
 * are what GetReminderWithHistoryInfos maps into a single payload. Separate helpers log
 * send-provider actions on documents and remove scheduled documents that every applicable
 * automatic provider has already handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.TOs;
using Alrato.Ff.Localization;
using Strings = Alrato.Ff.Localization.Strings;
using FileInfo = Alrato.Common.CommonService.FileInfo;

namespace Alrato.Ff.App.Logic.Documents.Helpers
{
    public static class SendProviderHelper
    {
		#region Recursively retrieve nested entries

		/// <summary>
		/// Walks the reminder's items and adds each item's account entry to the shared list, then
		/// expands sales documents and open reminders further. An entry is expanded only at the
		/// moment it is first added, so entries that refer back to each other (a reminder, its
		/// invoice, that invoice's last reminder) do not recurse forever. List.Contains is a linear
		/// search, so total cost grows with the square of the number of entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void GetNestedItemsForReminder(Reminder reminder, ref List<IAccountEntry> accountEntries)
        {
            foreach (var item in reminder.Items)
            {
                IAccountEntry entry = item.AccountEntry;

                if (!accountEntries.Contains(entry))
                {
                    // Could be more efficient, but follow the same structure for consistency.
                    accountEntries.Add(entry);

                    // Both type checks are tested independently rather than as an if/else, so an
                    // entry matching both would be expanded both ways.
                    if (entry is SalesDocument)
                        GetNestedItemsForSalesDocument(entry, ref accountEntries);

                    // Closed reminders are added to the list but their own items are not walked.
                    if (entry is Reminder && entry.AccountStatus == AccountEntryStatus.Open)
                        GetNestedItemsForReminder((Reminder)entry, ref accountEntries);
                }
            }
        }

		/// <summary>
		/// Follows three kinds of links from a sales document: its last reminder, the entries
		/// settled by its closing entry, and the entries on the other side of its transfers. Every
		/// entry it finds is added once and expanded in turn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void GetNestedItemsForSalesDocument(IAccountEntry salesDocument, ref List<IAccountEntry> accountEntries)
        {
            if (salesDocument.LastReminder != null)
            {
                // NOTE technically a balance item could be a reminder without being the first activity on the sales document -
                // NOTE (breaks consistency of nesting) - but we include it anyway.
                if (!accountEntries.Contains(salesDocument.LastReminder))
                    accountEntries.Add(salesDocument.LastReminder);

                // The last reminder is walked even when it was already in the list and whatever
                // its status, unlike the item and closing-entry paths. This still ends, because
                // every deeper call happens only after a new entry is added.
                GetNestedItemsForReminder(salesDocument.LastReminder, ref accountEntries);
            }

            if (salesDocument.ClosingEntry != null)
            {
                // Closed entries get the same add-once-then-expand treatment as reminder items,
                // including the open-only rule for reminders.
                foreach (var entry in salesDocument.ClosingEntry.ClosedEntries)
                {
                    if (!accountEntries.Contains(entry))
                    {
                        accountEntries.Add(entry);

                        if (entry is SalesDocument)
                            GetNestedItemsForSalesDocument(entry, ref accountEntries);

                        if (entry is Reminder && entry.AccountStatus == AccountEntryStatus.Open)
                            GetNestedItemsForReminder((Reminder)entry, ref accountEntries);
                    }
                }
            }

            foreach (var transfer in salesDocument.AccountEntryTransfers)
            {
                // NOTE there might never really be a transfer to a payment in this direction (from invoice to payment) -
                // NOTE but we handle all cases anyway.
                IAccountEntry entry = (transfer.FromEntry != salesDocument) ? transfer.FromEntry : transfer.ToEntry;

                if (!accountEntries.Contains(entry))
                {
                    accountEntries.Add(entry);

                    if (entry is SalesDocument)
                        GetNestedItemsForSalesDocument(entry, ref accountEntries);

                    // Reminders reached through a transfer are expanded regardless of their
                    // status.
                    if (entry is Reminder)
                        GetNestedItemsForReminder((Reminder)entry, ref accountEntries);
                }
            }
        }
        #endregion
		/// <summary>
		/// Records feature usage and submits the batch, returning whatever SendBatch returns. Only
		/// a WebException from the first attempt is caught: the user then gets a Retry/Cancel
		/// prompt, Retry makes exactly one more attempt whose exceptions propagate to the caller,
		/// and Cancel returns false. Any other exception from the first attempt also propagates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SendBatchWithRetry(DataObjects.NET.Session session, string sendProviderKey, CompanyProfile companyProfile, List<InvoiceInfo> invoiceInfos, List<CreditNoteInfo> creditNoteInfos, List<CancellationNoteInfo> cancellationNoteInfos, List<ReminderWithHistoryInfo> reminderWithHistoryInfos, List<ReminderInfo> reminders = null)
		{
			try
			{
				TrackerbirdHelper.FeatureTrack("SendProvider", "SendBatch");
				return session.GetService<OnlineService>().SendBatch(companyProfile, sendProviderKey, invoiceInfos, creditNoteInfos, cancellationNoteInfos, reminderWithHistoryInfos, reminders);
			}
			catch (System.Net.WebException)
			{
				// Button2 (Cancel) is the default, so pressing Enter gives up rather than
				// resending.
				if (DialogResult.Retry == MessageBox.Show(Strings.MakeSureInternetIsAvailable,
															string.Format(Strings.ErrorConnectingToServer, "http://vendor.example/"),
															MessageBoxButtons.RetryCancel,
															MessageBoxIcon.Exclamation,
															MessageBoxDefaultButton.Button2))
				{
					return session.GetService<OnlineService>().SendBatch(companyProfile, sendProviderKey, invoiceInfos, creditNoteInfos, cancellationNoteInfos, reminderWithHistoryInfos, reminders);
				}
			}
			return false;
		}

		#region Converting entries to Info objects

		/// <summary>
		/// Sorts the flat entry list by type into invoice, credit-note, reminder and payment
		/// arrays, keeping list order within each array. Progress is incremented once per entry
		/// before it is mapped, so a view sized to accountEntries.Count ends full. Cancellation is
		/// checked before each entry and returns null, discarding everything mapped so far. Entries
		/// of none of the handled types are dropped silently.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static ReminderWithHistoryInfo GetReminderWithHistoryInfos(ContextService context, List<IAccountEntry> accountEntries, IProgressView progressView)
        {
            ReminderWithHistoryInfo reminderWithHistoryInfo = new ReminderWithHistoryInfo();
            List<InvoiceInfo> invoiceInfos = new List<InvoiceInfo>();
            List<CreditNoteInfo> creditNoteInfos = new List<CreditNoteInfo>();
            List<ReminderInfo> reminderInfos = new List<ReminderInfo>();
            List<BatchPaymentInfo> batchPaymentInfos = new List<BatchPaymentInfo>();

            foreach (IAccountEntry accountEntry in accountEntries)
            {
                if (progressView.IsCancelled)
                    return null;
                progressView.Increment(1);
                  
                // The branches are tested in order and the first matching type wins, so an entry
                // is mapped at most once here.
                if (accountEntry is Invoice)
                {
                    InvoiceInfo invoiceInfo = InvoiceTO.MapToDTO(accountEntry as Invoice);
                    invoiceInfo.PrintedDocument = GetPdf(context.Session, accountEntry as Document);
                    // Only invoices carry attachments; credit notes, cancellation notes and
                    // reminders send just their rendered PDF.
                    invoiceInfo.Attachments = GetOfflineAttachments(context, accountEntry as Document);
                    invoiceInfo.OnlineAttachments = GetOnlineAttachments(accountEntry as Document);
                    
                    invoiceInfos.Add(invoiceInfo);
                }
                else if (accountEntry is CreditNote)
                {
                    CreditNoteInfo creditNoteInfo = CreditNoteTO.MapToDTO(accountEntry as CreditNote);
                    creditNoteInfo.PrintedDocument = GetPdf(context.Session, accountEntry as Document);

                    creditNoteInfos.Add(creditNoteInfo);
                }
                else if (accountEntry is CancellationNote)
                {
                    // Cancellation notes travel in the credit-note array, with the credited
                    // invoice number filled from the note's original invoice number.
                    CreditNoteInfo creditNoteInfo = CreditNoteTO.MapToDTO(accountEntry as CancellationNote);
                    creditNoteInfo.CreditedInvoiceNumber = (accountEntry as CancellationNote).OriginalInvoiceNumber.ToString();
                    creditNoteInfo.PrintedDocument = GetPdf(context.Session, accountEntry as Document);

                    creditNoteInfos.Add(creditNoteInfo);
                }
                else if (accountEntry is Reminder)
                {
                    ReminderInfo reminderInfo = ReminderTO.MapToDTO(accountEntry as Reminder);
                    reminderInfo.PrintedDocument = GetPdf(context.Session, accountEntry as Document);

                    reminderInfos.Add(reminderInfo);
                }
                else
                {
                    // NOTE information about payment type (cash, debit, cheque) is not sent currently.
                    if (accountEntry is Payment)
                        batchPaymentInfos.Add(PaymentTO.MapToDTO(accountEntry as Payment));

                    // Corrections are mapped with the payment mapper and sent in the same payment
                    // array as payments.
                    if (accountEntry is Correction)
                        batchPaymentInfos.Add(PaymentTO.MapToDTO(accountEntry as Correction));
                }
            }
            
            reminderWithHistoryInfo.Invoices = invoiceInfos.ToArray();
            reminderWithHistoryInfo.CreditNotes = creditNoteInfos.ToArray();
            reminderWithHistoryInfo.Reminders = reminderInfos.ToArray();
            reminderWithHistoryInfo.Payments = batchPaymentInfos.ToArray();

            return reminderWithHistoryInfo;
        }

		/// <summary>
		/// Embeds every attachment not backed up online by reading its whole file into memory.
		/// Returns null rather than an empty array when there are none. If any attachment's file
		/// cannot be resolved, a FileNotFoundException naming its title aborts the whole call. Its
		/// filter is the exact complement of GetOnlineAttachments', so each attachment lands in one
		/// of the two arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FileInfo[] GetOfflineAttachments(ContextService context, Document document)
        {
            List<DocumentAttachment> attachments = document.Attachments.Where(da => !da.IsBackedupOnline).ToList();
            if (attachments.Count > 0)
            {
                FileInfo[] output = new FileInfo[attachments.Count];

                int index = 0;
                foreach (DocumentAttachment attachment in attachments)
                {
                    output[index] = new FileInfo();
                    string filename = DocumentAttachmentHelper.GetAttachment(context, attachment.Guid, false);
                    if (filename == null)
                        throw new FileNotFoundException(string.Format(Strings.AttachmentNotFound, attachment.Title));

                    output[index].ContentType = GetMimeType(Path.GetExtension(attachment.Filename));
                    output[index].Data = File.ReadAllBytes(filename);
                    output[index].Description = attachment.Title;
                    // The post-increment on the last assignment moves to the next slot, so each
                    // slot is filled exactly once.
                    output[index++].Name = attachment.Filename;
                }
                return output;
            }
            return null;
        }

		/// <summary>
		/// Sends only references (content type, title, Guid, file name) for attachments already
		/// backed up online; no file data is read. Returns null when there are none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static OnlineFileReference[] GetOnlineAttachments(Document document)
        {
            List<DocumentAttachment> attachments = document.Attachments.Where(da => da.IsBackedupOnline).ToList();
            if (attachments.Count > 0)
            {
                int index = 0;
                OnlineFileReference[] output = new OnlineFileReference[attachments.Count];
                foreach (DocumentAttachment attachment in attachments)
                {
                    output[index] = new OnlineFileReference();
                    output[index].ContentType = GetMimeType(Path.GetExtension(attachment.Filename));
                    output[index].Description = attachment.Title;
                    output[index].Id = attachment.Guid;
                    output[index++].Name = attachment.Filename;
                }
                return output;
            }
            return null;
        }
		/// <summary>
		/// Maps a file extension, including its leading dot as Path.GetExtension returns it, to a
		/// MIME type. The extension is lower-cased first, so "Scan.JPG" gives ".JPG", then ".jpg",
		/// then "image/jpeg". Unknown extensions and the empty extension of a file without one
		/// return an empty string, not null; the argument itself must not be null because ToLower
		/// is called on it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMimeType(string extension)
		{
			switch (extension.ToLower())
			{
				case ".bmp":
					return "image/bmp";
				case ".gif":
					return "image/gif";
				case ".jpeg":
					return "image/jpeg";
				case ".jpg":
					return "image/jpeg";
				case ".png":
					return "image/png";
				case ".tif":
					return "image/tiff";
				case ".tiff":
					return "image/tiff";
				case ".doc":
					return "application/msword";
				case ".docx":
					return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
				case ".pdf":
					return "application/pdf";
				case ".ppt":
					return "application/vnd.ms-powerpoint";
				case ".pptx":
					return "application/vnd.openxmlformats-officedocument.presentationml.presentation";
				case ".xlsx":
					return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
				case ".xls":
					return "application/vnd.ms-excel";
				case ".csv":
					return "text/csv";
				case ".xml":
					return "text/xml";
				case ".txt":
					return "text/plain";
				case ".zip":
					return "application/zip";
				default:
					return string.Empty;
			}
		}
		/// <summary>
		/// Renders the document to PDF through the session's ReportingService and packs the bytes
		/// with a name built from the suggested voucher file name plus ".pdf". The content type is
		/// always "application/pdf".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FileInfo GetPdf(DataObjects.NET.Session session, Document document)
        {
            ReportingService reportingService = session.GetService<ReportingService>();

            PerpetuumSoft.Reporting.DOM.Document reportDocument = reportingService.RenderDocument(document, RenderTarget.Pdf);

            FileInfo output;

            output = new FileInfo();
            output.Name = VoucherHelper.SuggestedFilename(document) + ".pdf";
            output.ContentType = "application/pdf";
            output.Data = ReportingUtils.GetPdf(reportDocument);
            return output;
        }

        #endregion

		#region Initial actions for SendProvider

		/// <summary>
		/// Records on the document that this provider handled it, stamped with the current local
		/// time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogSendProviderAction(CreationService create, Document document, SendProvider sendProvider)
        {
            create.SendProviderAction(document.SendProviderActions, sendProvider.Key, DateTime.Now);
        }

		/// <summary>
		/// Records an action under the provider's key like LogSendProviderAction, but with
		/// DateTime.MinValue instead of the current time, which sets it apart from a real send.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void IgnoreSendProviderForAutoSend(CreationService create, Document document, SendProvider sendProvider)
        {
            create.SendProviderAction(document.SendProviderActions, sendProvider.Key, DateTime.MinValue);
        }

        #endregion

		#region Validation
		/// <summary>
		/// The single-document overload always shows its messages and prompts to the user.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ValidateOptions(SendProvider sendProvider, Document document)
        {
            return ValidateOptions(sendProvider, document, true);
        }

		/// <summary>
		/// Checks all documents silently first, then shows one combined message listing the
		/// failures. Under required validation the user is warned and false is returned. Under
		/// optional validation only a Yes answer continues. With no failing documents the method
		/// returns true without any dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ValidateOptions(SendProvider sendProvider, List<Document> entries)
        {
            string invalidDocuments = ValidateDocuments(sendProvider, entries);
            if (!string.IsNullOrEmpty(invalidDocuments))
            {
                string message = string.Empty;
                if (sendProvider.ContainsOption(SendProviderOptions.RequiredValidation))
                {
                    // The org-number text is chosen before the customer-reference text; if neither
                    // option matches, the message is just the newline and the document list.
                    if (sendProvider.ContainsOption(SendProviderOptions.RequiredValidation | SendProviderOptions.RequireDebtorOrganisationNumber))
                        message = Strings.SendProviderValidation_Multiple_OrgNumRequired;
                    else if (sendProvider.ContainsOption(SendProviderOptions.RequiredValidation | SendProviderOptions.RequireDebtorReference))
                        message = Strings.SendProviderValidation_Multiple_CustRefRequired;

                    message += "\n" + invalidDocuments;

                    MessageBox.Show(message, Strings.Warning);
                    return false;
                }
                else if (sendProvider.ContainsOption(SendProviderOptions.OptionalValidation))
                {
                    if (sendProvider.ContainsOption(SendProviderOptions.OptionalValidation | SendProviderOptions.RequireDebtorOrganisationNumber))
                        message = Strings.SendProviderValidation_Multiple_OrgNumOptional;
                    else if (sendProvider.ContainsOption(SendProviderOptions.OptionalValidation | SendProviderOptions.RequireDebtorReference))
                        message = Strings.SendProviderValidation_Multiple_CustRefOptional;

                    message += "\n" + invalidDocuments;

                    if (DialogResult.Yes != MessageBox.Show(message, Strings.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                        return false;
                }
            }
            return true;
        }
		/// <summary>
		/// Returns true at once when the provider has no options. Required rules are checked first,
		/// org number before customer reference, and only the first failure is reported. Optional
		/// rules are checked only when showErrorMessage is true, so silent calls such as
		/// ValidateDocuments' can fail only on required rules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool ValidateOptions(SendProvider sendProvider, Document document, bool showErrorMessage)
        {
            if (sendProvider.Options.Length == 0)
                return true;

            if (string.IsNullOrEmpty(document.Customer.VatNumber) && sendProvider.ContainsOption(SendProviderOptions.RequiredValidation | SendProviderOptions.RequireDebtorOrganisationNumber))
            {
                if (showErrorMessage)
                    MessageBox.Show(Strings.SendProviderValidation_Single_OrgNumRequired, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            else if (string.IsNullOrEmpty(document.CustomerReference) && sendProvider.ContainsOption(SendProviderOptions.RequiredValidation | SendProviderOptions.RequireDebtorReference))
            {
                if (showErrorMessage)
                    MessageBox.Show(Strings.SendProviderValidation_Single_CustRefRequired, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            else if (showErrorMessage)
            {
                // Yes lets the document through, while No and Cancel reject it. After Yes to the
                // org-number prompt the whole condition is false, so evaluation falls through to
                // the customer-reference check and both prompts can appear in turn.
                if (string.IsNullOrEmpty(document.Customer.VatNumber) && sendProvider.ContainsOption(SendProviderOptions.OptionalValidation | SendProviderOptions.RequireDebtorOrganisationNumber) && DialogResult.Yes != MessageBox.Show(Strings.SendProviderValidation_Single_OrgNumOptional, Strings.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    return false;
                else if (string.IsNullOrEmpty(document.CustomerReference) && sendProvider.ContainsOption(SendProviderOptions.OptionalValidation | SendProviderOptions.RequireDebtorReference) && DialogResult.Yes != MessageBox.Show(Strings.SendProviderValidation_Single_CustRefOptional, Strings.Warning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                    return false;
            }
            return true;
        }
		/// <summary>
		/// Builds a comma-separated list of "VoucherType Number" for each document failing the
		/// required rules, for example two failures give "type 12, type 15". It returns an empty
		/// string when all documents pass or the list is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ValidateDocuments(SendProvider sendProvider, List<Document> documents)
        {
            string invalidDocuments = string.Empty;

            foreach (var document in documents)
            {
                if (!ValidateOptions(sendProvider, document, false))
                {
                    if (invalidDocuments.Length > 0)
						invalidDocuments += ", ";

					invalidDocuments += document.VoucherType + " " + document.Number;
                }
            }
            return invalidDocuments;
        }
        #endregion

		/// <summary>
		/// Keeps only the reminders in the list, optionally only those with Open or Closed status,
		/// which are treated as sent. The result is a deferred query, so it is evaluated when
		/// enumerated and reflects the list's contents at that time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<Reminder> RetrieveReminders(IEnumerable<Voucher> list, bool includeSentRemindersOnly)
        {
            IEnumerable<Reminder> reminders = list.Where(v => v is Reminder).Select(r => r as Reminder);

            // Filter only sent reminders based on user preferences.
            if (includeSentRemindersOnly)
                reminders = reminders.Where(r => r.AccountStatus == AccountEntryStatus.Open || r.AccountStatus == AccountEntryStatus.Closed);

            return reminders;
        }
		/// <summary>
		/// Replaces each reminder by the top of its LastReminder chain and keeps each top once.
		/// Example: with R3.LastReminder = R2 and R2.LastReminder = R1, input [R2, R3] gives [R1];
		/// if only sent reminders count and R1 is unsent, both give R2. The walk stops only at a
		/// reminder with no LastReminder or, under the filter, before an unsent one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Reminder> RemoveDuplicateNestedReminders(IEnumerable<Reminder> reminders, bool includeSentRemindersOnly)
        {
            List<Reminder> filteredReminders = new List<Reminder>();
            foreach (var reminder in reminders)
            {
                if (includeSentRemindersOnly && reminder.AccountStatus != AccountEntryStatus.Open && reminder.AccountStatus != AccountEntryStatus.Closed) continue;

                Reminder topReminder = reminder;

                while (topReminder.LastReminder != null)
                {
                    if (includeSentRemindersOnly && topReminder.LastReminder.AccountStatus != AccountEntryStatus.Open && topReminder.LastReminder.AccountStatus != AccountEntryStatus.Closed) break;

                    topReminder = topReminder.LastReminder;
                }

                if (!filteredReminders.Contains(topReminder))
                    filteredReminders.Add(topReminder);
            }
            return filteredReminders;
        }

		/// <summary>
		/// Builds one flat entry list per reminder, each starting with the reminder itself followed
		/// by everything reachable from it. Lists are built independently, so an entry reachable
		/// from two reminders appears in both. Dictionary.Add throws on a repeated reminder, so the
		/// input must hold each reminder once, as RemoveDuplicateNestedReminders' output does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<Reminder, List<IAccountEntry>> FillAndFlattenReminderInfoLists(List<Reminder> reminders)
        {
            Dictionary<Reminder, List<IAccountEntry>> reminderToNestedEntriesMap = new Dictionary<Reminder, List<IAccountEntry>>(reminders.Count);

            foreach (var reminder in reminders)
            {
                List<IAccountEntry> nestedItems = new List<IAccountEntry>();
                // Seeding the list with the reminder puts it first and stops it being added again
                // when a nested entry links back to it.
                nestedItems.Add(reminder);
                GetNestedItemsForReminder(reminder, ref nestedItems);

                reminderToNestedEntriesMap.Add(reminder, nestedItems);
            }
            return reminderToNestedEntriesMap;
        }

		/// <summary>
		/// Drops a scheduled document once every provider that is not Manual, includes the Copy
		/// state flag and applies to the document has an action recorded under its key. A document
		/// to which no such provider applies counts as handled and is dropped as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RemoveScheduledDocumentsThatHaveAlreadyBeenSentToAllSendProviders(CompanyProfile companyProfile)
        {
            List<Document> documentsToRemoveFromScheduling = new List<Document>();
            foreach (Document document in companyProfile.ScheduledDocuments)
            {
                bool hasAllSendProvidersHandledIt = true;
                foreach (SendProvider sendProvider in companyProfile.SendProviders.Where(sp => sp.SendMode != SendMode.Manual && (sp.DocumentState & DocumentState.Copy) == DocumentState.Copy))
                {
                    if (SendProviderAppliesToDocument(sendProvider, document))
                    {
                        // If the document has not yet been sent to one of the send providers, we don't remove it from the scheduled documents.
                        if (!document.ContainsSendProviderAction(sendProvider.Key))
                        {
                            hasAllSendProvidersHandledIt = false;
                            break;
                        }
                    }
                }
                if (hasAllSendProvidersHandledIt)
                    documentsToRemoveFromScheduling.Add(document);
            }

            // Documents are collected first and removed afterwards so the scheduled collection is
            // not changed while it is being enumerated.
            foreach (Document document in documentsToRemoveFromScheduling)
                companyProfile.ScheduledDocuments.Remove(document);
        }

		/// <summary>
		/// Matches the provider's document type names against the document's type, ignoring case
		/// under the current culture. Both "Reminder" and "ReminderWithHistory" match reminders,
		/// and "CreditNote" also covers cancellation notes. A null or empty type list, or any other
		/// document type, gives false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SendProviderAppliesToDocument(SendProvider sendProvider, Document document)
        {
            if (sendProvider.DocumentTypes == null || sendProvider.DocumentTypes.Length == 0) return false;

            if (sendProvider.DocumentTypes.Contains("Reminder", StringComparer.CurrentCultureIgnoreCase) && document is Reminder) return true;
            if (sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase) && document is Reminder) return true;
            if (sendProvider.DocumentTypes.Contains("Invoice", StringComparer.CurrentCultureIgnoreCase) && document is Invoice) return true;
            if (sendProvider.DocumentTypes.Contains("CreditNote", StringComparer.CurrentCultureIgnoreCase) && document is CreditNote) return true;
            if (sendProvider.DocumentTypes.Contains("CreditNote", StringComparer.CurrentCultureIgnoreCase) && document is CancellationNote) return true;
            return false;
        }
    }
}
