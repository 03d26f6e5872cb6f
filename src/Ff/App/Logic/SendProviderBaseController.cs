/*
 * Sends a company profile's documents to each matching send provider, with a progress dialog and
 * all work inside one session transaction block. SendDocuments picks the eligible providers,
 * counts progress steps with GetNumberOfSteps, and attaches the real sending to the dialog's OK
 * event. Each provider either takes the reminder-with-history path or the plain path, where
 * documents are split by kind and mapped to info objects. Info objects are held in a static cache
 * shared by every instance, so ResetCache must run before any send, because the field starts out
 * null. Subclasses decide which documents and reminders are offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.TOs;
using Alrato.Ff.Localization;

namespace Alrato.Ff.App.Logic
{
    /// <summary>
    /// Controls the logic of interaction between view and the SendProvider dialog view.
    /// Has hardcoded logic to enable sending of the invoice type of documents.
    /// If some other type of documents will need to be sent, another concrete implementation of this class should be created.
    /// </summary>
    public abstract class SendProviderBaseController : ControlControllerBase
    {
        /// <summary>
        /// Maps a document to the info object built for it, so its PDF and attachments are produced
        /// once and reused by later providers and later calls until ResetCache swaps the
        /// dictionary. Values are stored as object and read back with as-casts to the expected info
        /// type.
        /// </summary>
        private static Dictionary<Document, object> infoObjectsCache;
        /// <summary>
        /// Reminders for providers that accept "ReminderWithHistory". This is called once per OK
        /// click and again for each such provider while counting steps, so it should return the
        /// same set each time.
        /// </summary>
        public abstract List<Reminder> GetNonDuplicateReminders(CompanyProfile companyProfile);
        /// <summary>
        /// Documents for all other providers. Like the reminder query, it is called once per OK
        /// click and again per provider in GetNumberOfSteps.
        /// </summary>
        public abstract List<Document> GetDocumentsToProcess(CompanyProfile companyProfile);
        protected SendProviderBaseController(Alrato.Ff.App.Logic.Shared.IProgressView view)
            : base(view)
        {
        }

        /// <summary>
        /// Drops every cached info object by replacing the dictionary. It also creates the
        /// dictionary, and until this runs the cache lookups in SendDocuments and
        /// GetRemindersWithHistoryInfos would hit a null reference.
        /// </summary>
        public static void ResetCache()
        {
            infoObjectsCache = new Dictionary<Document, object>();
        }

        /// <summary>
        /// Returns true at once when no provider qualifies. Otherwise it returns true only when the
        /// progress dialog closes with OK and was not cancelled. Passing a singleSendProvider
        /// limits the run to the provider with the same Key.
        /// </summary>
        protected internal bool SendDocuments(CompanyProfile companyProfile, SendMode sendMode, SendProvider singleSendProvider)
        {
            // The cast result is used without a null check, so View must implement IProgressView.
            IProgressView progressView = View as IProgressView;
            // A provider qualifies when its SendMode equals sendMode and the Copy bit is set in
            // its DocumentState flags. For example, Copy combined with another flag passes, while
            // a state without Copy fails.
            List<SendProvider> eligibleSPs = companyProfile.SendProviders.Where(sp => sp.SendMode == sendMode && (sp.DocumentState & DocumentState.Copy) == DocumentState.Copy && ((singleSendProvider != null) ? singleSendProvider.Key == sp.Key : true)).ToList();
            if (!eligibleSPs.Any())
                return true;
            bool returnResult = true;
            Session.ExecTransactionally(DataObjects.NET.TransactionMode.Auto
                , () =>
                {

                    // The step total is fixed before the dialog opens and is passed as the second
                    // argument of ShowDialog.
                    int steps = 0;
                    steps = GetNumberOfSteps(companyProfile, eligibleSPs, steps);
                    // Nothing is sent until the user confirms the dialog; the whole send loop runs
                    // inside this handler.
                    progressView.OnOK += (s, e) =>
                    {
                        // The wait cursor is cleared in the finally block, so it is also reset
                        // when a cancel returns early from the handler or an exception is thrown.
                        View.UseWaitCursor = true;
                        try
                        {

                            // Both queries run once per click and are shared by all providers;
                            // each provider then filters them by its own Key.
                            List<Document> documents = GetDocumentsToProcess(companyProfile).ToList();
                            List<Reminder> nonDuplicateReminders = GetNonDuplicateReminders(companyProfile);

                            foreach (SendProvider sendProvider in eligibleSPs)
                            {

                                // The match is case-insensitive under the current culture. A
                                // provider listing this type only ever takes this branch, which
                                // ends in continue, so it never sends plain documents.
                                if (sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase))
                                {
                                    // Reminders that already carry an action for this provider's
                                    // Key are left out.
                                    List<Reminder> remindersToSend = nonDuplicateReminders.FindAll(d => !d.ContainsSendProviderAction(sendProvider.Key));
                                    if (!remindersToSend.Any())
                                        continue;

                                    // If any reminder fails validation, the user sees a warning
                                    // naming the invalid documents and this provider sends
                                    // nothing; the loop moves on to the next provider.
                                    string invalidDocuments = SendProviderHelper.ValidateDocuments(sendProvider, remindersToSend.ConvertAll<Document>(r => r));
                                    if (!string.IsNullOrEmpty(invalidDocuments))
                                    {
                                        MessageBox.Show(string.Format(Strings.SendProviderValidation_InvalidDocuments, invalidDocuments)
                                            , Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        continue;
                                    }

                                    // Each reminder becomes a key whose list holds the account
                                    // entries flattened under it; these lists feed both the info
                                    // objects and the logging after a successful send.
                                    Dictionary<Reminder, List<IAccountEntry>> dictionary = SendProviderHelper.FillAndFlattenReminderInfoLists(remindersToSend);

                                    // Copying into a list runs the lazy iterator in full, which
                                    // also fills the cache for every reminder before the cancel
                                    // check.
                                    List<ReminderWithHistoryInfo> remindersWithHistory = new List<ReminderWithHistoryInfo>(GetRemindersWithHistoryInfos(dictionary, progressView));
                                    if (remindersWithHistory.Count <= 0 || progressView.IsCancelled)
                                        continue;

                                    // Only the reminder-with-history list is passed; the other
                                    // lists are null, which TrySendBatch counts as empty.
                                    if (TrySendBatch(companyProfile, sendProvider, null, null, null, remindersWithHistory, null))
                                    {
                                        progressView.Increment(5);
                                        foreach (List<IAccountEntry> flattenReminderInfoList in dictionary.Values)
                                        {
                                            foreach (IAccountEntry accountEntry in flattenReminderInfoList)
                                            {
                                                // Every flattened document is logged as sent, not
                                                // only the reminder that grouped it; payments are
                                                // no documents and have no log.
                                                if (accountEntry is Document)
                                                    SendProviderHelper.LogSendProviderAction(Create, (Document)accountEntry, sendProvider);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A failed or throwing send sets the DialogResult of the
                                        // form behind FormController to Cancel. Nothing is logged
                                        // for this provider, and the loop goes on.
                                        View.FormController.View.DialogResult = DialogResult.Cancel;                                        
                                    }
                                    continue;
                                }

                                // Plain path: the same already-sent filter as above, applied to
                                // the shared document list.
                                List<Document> docs = documents.Where(d => !d.ContainsSendProviderAction(sendProvider.Key)).ToList();

                                if (!docs.Any())
                                    continue;

                                string docsInvalid = SendProviderHelper.ValidateDocuments(sendProvider, docs);
                                if (!string.IsNullOrEmpty(docsInvalid))
                                {
                                    MessageBox.Show(string.Format(Strings.SendProviderValidation_InvalidDocuments, docsInvalid)
                                        , Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    continue;
                                }

                                #region send CSIs
                                // Each of the four regions below advances progress by exactly two
                                // per document, whether or not the cache already holds it.
                                // GetNumberOfSteps counts two per invoice, credit note and
                                // reminder.
                                List<Document> sis = docs.FindAll(i => i is Invoice);
                                List<InvoiceInfo> iis = new List<InvoiceInfo>(sis.Count);
                                foreach (var i in sis)
                                {                                       
                                    progressView.Body = sendProvider.ActionName + " " + i;
                                    // A return here leaves the whole OK handler, so the remaining
                                    // providers are skipped. The check at the end of the loop only
                                    // skips the current provider.
                                    if (progressView.IsCancelled)
                                        return;
                                    InvoiceInfo ii;
                                    // The cache key is the document alone, not the provider, so
                                    // info built for one provider is reused as is for the next.
                                    if (infoObjectsCache.ContainsKey(i))
                                    {
                                        ii = infoObjectsCache[i] as InvoiceInfo;
                                        progressView.Increment(1);
                                    }
                                    else
                                    {
                                        // Only invoices carry offline and online attachments; the
                                        // other kinds get just the printed PDF.
                                        ii = InvoiceTO.MapToDTO(i as Invoice);
                                        progressView.Increment(1);
                                        ii.PrintedDocument = SendProviderHelper.GetPdf(Session, i);
                                        ii.Attachments = SendProviderHelper.GetOfflineAttachments(Context, i);
                                        ii.OnlineAttachments = SendProviderHelper.GetOnlineAttachments(i);
                                        // The entry is added only after the PDF and attachments
                                        // are fetched, so an exception from those calls leaves the
                                        // invoice uncached.
                                        infoObjectsCache.Add(i, ii);
                                        
                                    }
                                    progressView.Increment(1);
                                    iis.Add(ii);
                                }
                                #endregion

                                #region send CNs
                                // Credit notes follow the same cache and progress pattern as
                                // invoices, without attachments.
                                var cns = docs.FindAll(i => i is CreditNote);
                                List<CreditNoteInfo> cnis = new List<CreditNoteInfo>(cns.Count);
                                foreach (var i in cns)
                                {                                    
                                    progressView.Body = sendProvider.ActionName + " " + i;
                                    if (progressView.IsCancelled)
                                        return;
                                    CreditNoteInfo ni;
                                    if (infoObjectsCache.ContainsKey(i))
                                    {
                                        ni = infoObjectsCache[i] as CreditNoteInfo;
                                        progressView.Increment(1);
                                    }
                                    else
                                    {
                                        ni = CreditNoteTO.MapToDTO(i as CreditNote);
                                        progressView.Increment(1);
                                        ni.PrintedDocument = SendProviderHelper.GetPdf(Session, i);
                                        infoObjectsCache.Add(i, ni);
                                    }
                                    progressView.Increment(1);
                                    cnis.Add(ni);
                                }
                                #endregion

                                #region send CVs
                                // Cancellation notes follow the same pattern.
                                List<Document> cans = docs.FindAll(c => c is CancellationNote);
                                List<CancellationNoteInfo> canNoteInfos = new List<CancellationNoteInfo>(cans.Count);
                                foreach (var can in cans)
                                {
                                    progressView.Body = sendProvider.ActionName + " " + can;
                                    if (progressView.IsCancelled)
                                        return;
                                    CancellationNoteInfo nI;
                                    if (infoObjectsCache.ContainsKey(can))
                                    {
                                        nI = infoObjectsCache[can] as CancellationNoteInfo;
                                        progressView.Increment(1);
                                    }
                                    else
                                    {
                                        nI = CancellationNoteTo.MapToDTO(can as CancellationNote);
                                        progressView.Increment(1);
                                        nI.PrintedDocument = SendProviderHelper.GetPdf(Session, can);
                                        infoObjectsCache.Add(can, nI);
                                    }
                                    progressView.Increment(1);
                                    canNoteInfos.Add(nI);
                                }
                                #endregion

                                #region send Rs
                                // Plain reminders become ReminderInfo objects, unlike the
                                // reminder-with-history branch above.
                                var reminders = docs.FindAll(c => c is Reminder);
                                List<ReminderInfo> reminderInfos = new List<ReminderInfo>(reminders.Count);
                                foreach (var reminder in reminders)
                                {
                                    progressView.Body = sendProvider.ActionName + " " + reminder;
                                    if (progressView.IsCancelled)
                                        return;
                                    ReminderInfo reminderInfo;
                                    if (infoObjectsCache.ContainsKey(reminder))
                                    {
                                        reminderInfo = infoObjectsCache[reminder] as ReminderInfo;
                                        progressView.Increment(1);
                                    }
                                    else
                                    {
                                        reminderInfo = ReminderTO.MapToDTO(reminder as Reminder);
                                        progressView.Increment(1);
                                        reminderInfo.PrintedDocument = SendProviderHelper.GetPdf(Session, reminder);
                                        infoObjectsCache.Add(reminder, reminderInfo);
                                    }
                                    progressView.Increment(1);
                                    reminderInfos.Add(reminderInfo);
                                }
                                #endregion

                                // This catches a cancel that arrives after the last document was
                                // mapped, and skips sending for this provider.
                                if (progressView.IsCancelled)
                                    continue;

                                // Documents of any other kind land in none of the four lists, so
                                // they are neither sent nor logged.
                                if (iis.Count > 0 || cnis.Count > 0 || canNoteInfos.Count > 0 || reminderInfos.Count > 0)
                                {
                                    // The reminder-with-history slot is null on this path.
                                    if (TrySendBatch(companyProfile, sendProvider, iis, cnis, canNoteInfos, null, reminderInfos))
                                    {
                                        // The five steps here match the five that GetNumberOfSteps
                                        // adds for every provider with unsent documents.
                                        progressView.Increment(5);
                                        // Logging happens only after a successful batch. The order
                                        // is invoices, cancellation notes, credit notes, then
                                        // reminders, each as a Create action for this provider.
                                        foreach (var i in sis)
                                        {
                                            SendProviderHelper.LogSendProviderAction(Create, i as Invoice, sendProvider);
                                        }
                                        foreach (var can in cans)
                                            SendProviderHelper.LogSendProviderAction(Create, can as CancellationNote, sendProvider);
                                        foreach (var cn in cns)
                                            SendProviderHelper.LogSendProviderAction(Create, cn as CreditNote, sendProvider);
                                        foreach (var reminder in reminders)
                                            SendProviderHelper.LogSendProviderAction(Create, reminder as Reminder, sendProvider);
                                    }
                                    else
                                    {
                                        View.FormController.View.DialogResult = DialogResult.Cancel;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            View.UseWaitCursor = false;
                        }
                    };

                    // The result is OK only if the dialog itself returns OK.
                    returnResult = (DialogResult.OK == progressView.ShowDialog(1, steps));

                    // A cancel overrides an OK dialog result, so the caller sees false.
                    if (progressView.IsCancelled)
                    {
                        returnResult = false;
                    }
                }
                           );

            return returnResult;
        }

        /// <summary>
        /// The steps parameter is the starting value. Example: a plain provider with three unsent
        /// invoices and one unsent credit note adds 2*4 + 5 = 13. A plain provider with nothing
        /// unsent adds nothing.
        /// </summary>
        private int GetNumberOfSteps(CompanyProfile companyProfile, List<SendProvider> eligibleSPs, int steps)
        {
            foreach (var sendProvider in eligibleSPs)
            {
                if (sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase))
                {
                    // The reminder query runs again for every provider with this document type, as
                    // it does in the OK handler.
                    List<Reminder> reminders = GetNonDuplicateReminders(companyProfile);

                    reminders = reminders.FindAll(d => !d.ContainsSendProviderAction(sendProvider.Key));
                    if (!reminders.Any())
                    {
                        continue;
                    }
                    Dictionary<Reminder, List<IAccountEntry>> dictionary = SendProviderHelper.FillAndFlattenReminderInfoLists(reminders);
                    // Each flattened entry counts as one step. For example, two reminders that
                    // flatten to 3 and 4 entries add 7.
                    steps += dictionary.Sum(flatReminderInfoList => flatReminderInfoList.Value.Count);
                    continue;
                }
                List<Document> documents = GetDocumentsToProcess(companyProfile).ToList();
                List<Document> docs = documents.FindAll(d => !d.ContainsSendProviderAction(sendProvider.Key));
                if (!docs.Any())
                    continue;
                // Documents that are not invoices, credit notes or reminders are not counted here,
                // although the five batch steps below are still added.
                steps += (2 * docs.Count(d => (d is Invoice || d is CreditNote || d is Reminder)));//get and add info
                steps += 5;//send<DocumentType>Batch
            }
            return steps;
        }

        /// <summary>
        /// Returns true without calling the service when every list is null or empty. Otherwise it
        /// returns what SendBatch reports, and any exception yields false.
        /// </summary>
        protected bool TrySendBatch(CompanyProfile companyProfile, SendProvider sendProvider, IEnumerable<InvoiceInfo> invoiceInfos, IEnumerable<CreditNoteInfo> creditNoteInfos, IEnumerable<CancellationNoteInfo> cancellationNoteInfos, IEnumerable<ReminderWithHistoryInfo> reminderWithHistoryInfos, IEnumerable<ReminderInfo> reminders)
        {
            bool result = false;
            try
            {
                // Each list is checked for null first, so callers can pass null for kinds they do
                // not send.
                if (((invoiceInfos != null && invoiceInfos.Any()) || (creditNoteInfos != null && creditNoteInfos.Any()) || (cancellationNoteInfos != null && cancellationNoteInfos.Any()) || (reminderWithHistoryInfos != null && reminderWithHistoryInfos.Any()) || (reminders != null && reminders.Any())))
                    result = Session.GetService<OnlineService>().SendBatch(companyProfile, sendProvider.Key, invoiceInfos, creditNoteInfos, cancellationNoteInfos, reminderWithHistoryInfos, reminders);
                else
                    result = true;
            }
            catch
            {
            }
            // Because the catch is empty, the caller cannot tell a thrown error from a SendBatch
            // result of false.
            return result;
        }

        /// <summary>
        /// A lazy iterator: no cache lookups or builds happen until the result is enumerated, and
        /// each reminder is cached at the moment the iteration reaches it.
        /// </summary>
        protected IEnumerable<ReminderWithHistoryInfo> GetRemindersWithHistoryInfos(Dictionary<Reminder, List<IAccountEntry>> reminders, IProgressView progressView)
        {
            foreach (KeyValuePair<Reminder, List<IAccountEntry>> pair in reminders)
            {
                ReminderWithHistoryInfo remindersWithHistoryInfo;
                if (infoObjectsCache.ContainsKey(pair.Key))
                    remindersWithHistoryInfo = infoObjectsCache[pair.Key] as ReminderWithHistoryInfo;
                else
                {
                    // Building a new info from the flattened entries receives progressView, so
                    // this call can also advance the progress dialog. Cached reminders skip it and
                    // do not advance progress.
                    remindersWithHistoryInfo = SendProviderHelper.GetReminderWithHistoryInfos(Context, pair.Value, progressView);
                    infoObjectsCache.Add(pair.Key, remindersWithHistoryInfo);
                }
                yield return remindersWithHistoryInfo;
            }
        }
    }
}
