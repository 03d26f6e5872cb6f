/*
 * Base controller for journal views that list vouchers, filter them by customer, date range and
 * search text, and act on the selected rows by deleting, printing, previewing or sending them
 * through a send provider. Any voucher change saved through the event service reaches every live
 * controller through one static event, and each one reloads at once when visible or marks itself
 * for a reload on its next show. Subclasses supply the query text, the search filter, the journal
 * report and the Excel export; the base class pushes the query to the view. Sending and printing
 * move draft documents to sent and archive PDFs, doing their data changes inside
 * ExecTransactionally.
 */
namespace Alrato.Ff.App.Logic.Journal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using DataObjects.NET;
    using Alrato.Data;
    using Alrato.Data.Services;
    using Alrato.Ff.App.Logic.Documents.Helpers;
    using Alrato.Ff.App.Logic.MarketResearch;
    using Alrato.Ff.App.Logic.Shared;
    using Alrato.Ff.Core.Entities;
    using Alrato.Ff.Core.Exceptions;
    using Alrato.Ff.Core.Reporting;
    using Alrato.Ff.Core.Services;
    using Alrato.Ff.Core.TOs;
    using Alrato.Ff.Localization;
    using Alrato.Common.CommonService;

    using Infragistics.Win.UltraWinToolbars;

    using CreditNote = Alrato.Ff.Core.Entities.CreditNote;
    using ReportDocument = PerpetuumSoft.Reporting.DOM.Document;

    public abstract class JournalController : ControlControllerBase
    {
        /// <summary>
        /// Chosen from the customer filter: a set customer gives Customer, a null customer gives
        /// All.
        /// </summary>
        public enum ColumnsMode
        {
            Customer = 0,
            All = 1
        }

        /// <summary>
        /// Backing delegate for the static VoucherChanged event, shared by every controller
        /// instance; null while nobody is subscribed.
        /// </summary>
        private static EventHandler voucherChanged;

        protected long[] filteredIDs;

        private string search;

        /// <summary>
        /// One-shot timer that debounces typed search text; its callback runs on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private readonly System.Threading.Timer delayedReloadTimer;

        protected Customer customer;

        /// <summary>
        /// Set when a reload was requested while the view was hidden; OnVisibleChanged runs the
        /// query and clears it.
        /// </summary>
        private bool needsReload;

        /// <summary>
        /// Inclusive lower date bound for the query; null means no lower bound. The constructor
        /// sets it to January 1st of the current year.
        /// </summary>
        protected DateTime? from;

        /// <summary>
        /// Inclusive upper date bound; null, the starting value, means no upper bound.
        /// </summary>
        protected DateTime? to;

        /// <summary>
        /// Event accessors that add and remove handlers without a lock: each reads the current
        /// delegate, builds the combined or reduced one and publishes it with CompareExchange,
        /// retrying when another thread changed the field in between, so concurrent subscriptions
        /// are not lost.
        /// </summary>
        private static event EventHandler VoucherChanged
        {
            add
            {
                var handler = voucherChanged;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    var desired = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref voucherChanged, desired, assumed);
                }
                while (handler != assumed);
            }

            remove
            {
                var handler = voucherChanged;
                EventHandler assumed;

                do
                {
                    assumed = handler;
                    var desired = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref voucherChanged, desired, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Runs once for the type, so a single AfterChanges subscription serves all controllers of
        /// every subclass.
        /// </summary>
        static JournalController()
        {
            EventService.AfterChanges += EventService_OnAfterChanges;
        }

        /// <summary>
        /// Raises VoucherChanged at most once per batch, no matter how many voucher rows changed;
        /// returns at once when no controller is subscribed. IsSubclassOf is false for Voucher
        /// itself, so only derived voucher types count.
        /// </summary>
        static void EventService_OnAfterChanges(BatchEventsArgs e)
        {
            if (voucherChanged == null)
            {
                return;
            }

            foreach (ChangeEventArgs args in e.Events)
            {
                if (args.DataObjectType.SourceType.IsSubclassOf(typeof(Voucher)))
                {
                    voucherChanged(null, EventArgs.Empty);
                    break;
                }
            }
        }

        /// <summary>
        /// Starts the journal at the current year's first day in both the view and the field,
        /// subscribes to the shared change event, and registers the unsubscription with the
        /// disposer so the static event does not keep a disposed controller referenced.
        /// </summary>
        protected JournalController(IJournalView view) : base(view)
        {
            View.From = from = new DateTime(DateTime.Today.Year, 1, 1);
            VoucherChanged += OnVoucherChanged;
            Disposer.Register(() => VoucherChanged -= OnVoucherChanged);
            // Created without a due time, so it stays idle until OnSearchChanged arms it.
            delayedReloadTimer = new System.Threading.Timer(DelayedReloadCallback);
        }

        /// <summary>
        /// Any voucher change anywhere reloads this journal, whatever the change touched.
        /// </summary>
        private void OnVoucherChanged(object sender, EventArgs e)
        {
            LoadItems();
        }

        /// <summary>
        /// Goes through ReloadIfVisible with needsReload passed by reference, so a hidden view is
        /// marked for a reload on its next show rather than queried.
        /// </summary>
        protected void LoadItems()
        {
            ReloadIfVisible(RunQuery, ref needsReload);
        }

        /// <summary>
        /// Runs a pending reload before the base handler when the view becomes visible, then clears
        /// the flag so the next show does not query again.
        /// </summary>
        public override void OnVisibleChanged(EventArgs e)
        {
            if (View.Visible && needsReload)
            {
                RunQuery();
                needsReload = false;
            }

            base.OnVisibleChanged(e);
        }

        public new IJournalView View
        {
            get
            {
                return (IJournalView)base.View;
            }
        }

        /// <summary>
        /// Setting the customer reloads the list and switches the columns: null shows all columns,
        /// a customer shows the customer layout.
        /// </summary>
        public Customer Customer
        {
            get
            {
                return customer;
            }

            set
            {
                customer = value;
                LoadItems();
                View.SetColumnsMode(customer == null ? ColumnsMode.All : ColumnsMode.Customer);
            }
        }

        /// <summary>
        /// Each assignment reloads at once through LoadItems, even when the value did not change.
        /// </summary>
        public DateTime? From
        {
            get
            {
                return from;
            }

            set
            {
                from = value;
                LoadItems();
            }
        }

        public DateTime? To
        {
            get
            {
                return to;
            }

            set
            {
                to = value;
                LoadItems();
            }
        }

        /// <summary>
        /// Supplied by subclasses; builds the report used by the PrintJournal and
        /// PrintPreviewJournal tools.
        /// </summary>
        protected abstract ReportDocument RenderReport();

        /// <summary>
        /// Supplied by subclasses; RunQuery hands the text to the view, and GetDateFilter can
        /// supply the date part.
        /// </summary>
        protected abstract string GetQueryString();

        /// <summary>
        /// Opens the double-clicked voucher through the shell after recording feature usage.
        /// </summary>
        public virtual void OnDoubleClick(Voucher voucher)
        {
            TrackerbirdHelper.FeatureTrack("Journal", "DoubleClickVoucher");
            ShellController.OpenVoucher(voucher);
        }

        /// <summary>
        /// Refreshes send-provider tools only for the two journal subclasses named here, shows the
        /// market research dialog once per profile, stores its answers, sets the shown flag so it
        /// is not offered again, and reloads.
        /// </summary>
        protected override void OnLoadCompanyProfile(CompanyProfile companyProfile)
        {
            base.OnLoadCompanyProfile(companyProfile);

            if (this is AccountEntriesController || this is TurnoverJournalController)
            {
                View.UpdateSendProviders();
            }

            if (!companyProfile.MarketResearchShown)
            {
                var marketResearchDialog = ShellController.BootStrapper.ShowMarketResearch(ShellController.View);
                UpdateAdditionalCompanyInfo(marketResearchDialog, companyProfile);
                companyProfile.MarketResearchShown = true;
            }

            LoadItems();
        }

        /// <summary>
        /// Does nothing while the controller is inactive; otherwise rebuilds the query text and
        /// gives it to the view.
        /// </summary>
        public void RunQuery()
        {
            if (!IsActive)
            {
                return;
            }

            View.SetQueryString(GetQueryString());
        }

        /// <summary>
        /// Supplied by subclasses; receives the current search text, which may be null before
        /// anything was typed.
        /// </summary>
        protected internal abstract void Filter(string text);

        /// <summary>
        /// Send-provider keys go through the block below; the switch after it still runs, but such
        /// keys match none of its cases.
        /// </summary>
        public virtual void OnToolClick(string key)
        {
            TrackerbirdHelper.FeatureTrack("Journal", key);
            // A key like "SendProvider_Abc" selects the provider keyed "Abc", the text after the
            // first underscore and before any second one.
            if (key.StartsWith("SendProvider_"))
            {
                TrackerbirdHelper.FeatureTrack("Journal", "Sendprovider");
                // The warning is asked with Draft when at least one selected account entry is
                // still a draft and with Sent otherwise; declining it ends the send.
                var previousStatus = DocumentStatus.Draft;
                // A selected voucher that is not an IAccountEntry becomes null here and is
                // skipped.
                var containsDraftDocument = View.SelectedItems.Select(x => x as IAccountEntry).Any(x => x != null && x.AccountStatus == AccountEntryStatus.Draft);
                if (!containsDraftDocument)
                {
                    previousStatus = DocumentStatus.Sent;
                }

                if (ShellController.ShowFinalisedWarningMessage(previousStatus, true))
                {
                    // An unknown provider key gives null, and the click is then ignored.
                    var sendProvider = Context.CompanyProfile.GetSendProvider(key.Split('_')[1]);
                    if (sendProvider != null)
                    {
                        HandleSendProviderClick(sendProvider);
                    }
                }
            }

            switch (key)
            {
                case "Delete":
                    DeleteSelectedVouchers();
                    break;
                case "PrintJournal":
                    PrinterSettings printerSettings;
                    if (ShellController.ShowPrintDialog(out printerSettings))
                    {
                        ReportingUtils.PrintDocument(RenderReport(), printerSettings);
                    }

                    break;
                case "PrintPreviewJournal":
                    ShellController.ShowPrintPreview(target => RenderReport(), null);
                    break;
                case "ExportToExcel":
                    ExportToExcel();
                    break;
                case "PrintPreview":
                    ShowPrintPreview();
                    break;
                case "Print":
                    Print();
                    break;
            }
        }

        /// <summary>
        /// Builds the send window for a provider: body text, the checkbox text the user must tick,
        /// the action name as title, centered on screen. Only the inner progress view is returned.
        /// </summary>
        private ISendProviderActionView GetProgressView(SendProvider sendProvider)
        {
            ISendProviderActionView progressView;

            var sendProviderActionView = ShellController.BootStrapper.CreateViewInWindow(out progressView, sendProvider);
            progressView.Body = sendProvider.Description;
            progressView.CheckboxText = sendProvider.MustAcceptCheckboxText;
            
            sendProviderActionView.Text = sendProvider.ActionName;
            sendProviderActionView.StartPosition = FormStartPosition.CenterScreen;

            return progressView;
        }

        /// <summary>
        /// The confirmation is asked inside the transactional call; answering No leaves it with
        /// nothing to do. Account-entry transfers are deleted before each voucher is removed.
        /// </summary>
        public virtual void DeleteSelectedVouchers()
        {
            TrackerbirdHelper.FeatureTrack("Journal", "DeleteSelectedVouchers");
            ExecTransactionally(
                () =>
                {
                    if (MessageBox.Show(
                        Strings.DeleteJournalItemsMessage,
                        Strings.Warning,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        foreach (var voucher in View.SelectedItems)
                        {
                            var accountEntry = voucher as IAccountEntry;
                            if (accountEntry != null)
                            {
                                AccountService.DeleteAccountEntryTransfers(accountEntry);
                            }
                            
                            if (voucher is Payment)
                            {
                                TrackerbirdHelper.FeatureTrack("Pay", "PaymentDeleted");
                            }

                            voucher.Remove();
                        }
                    }
                });
        }

        /// <summary>
        /// Builds clauses that are appended to an existing condition, each starting with " And ",
        /// and is empty when both bounds are null. The escaped slash in the format keeps "/"
        /// literal, so the culture's date separator never replaces it.
        /// </summary>
        protected string GetDateFilter()
        {
            var fromFilterBuilder = from == null ? string.Empty : " And {Date} >= '" + from.Value.ToString("yyyy\\/MM\\/dd") + "'";
            var toFilterBuilder = to == null ? string.Empty : " And {Date} <= '" + to.Value.ToString("yyyy\\/MM\\/dd") + "'";
            return fromFilterBuilder + toFilterBuilder;
        }

        /// <summary>
        /// Reapplies the last stored search text through the subclass filter.
        /// </summary>
        private void UpdateQueryString()
        {
            Filter(search);
        }

        /// <summary>
        /// Stores the text first, so a delayed run always filters with the latest value. Each
        /// delayed call restarts the 500 ms one-shot wait, so typing quickly filters once after the
        /// pause.
        /// </summary>
        public void OnSearchChanged(string text, bool delayed)
        {
            search = text;
            if (delayed)
            {
                delayedReloadTimer.Change(500, -1);
            }
            else
            {
                UpdateQueryString();
            }
        }

        /// <summary>
        /// Timer callbacks arrive off the UI thread, so the filter is posted to the view's thread
        /// with BeginInvoke when needed.
        /// </summary>
        private void DelayedReloadCallback(object state)
        {
            if (View.InvokeRequired)
            {
                View.BeginInvoke((ThreadStart)UpdateQueryString);
            }
            else
            {
                UpdateQueryString();
            }
        }

        /// <summary>
        /// Decimal can carry a negative zero such as -0.00m, which still equals 0; returning the
        /// literal 0 drops that sign so it does not show as "-0".
        /// </summary>
        protected static decimal PreventNegative0(decimal value)
        {
            if (value == 0)
            {
                return 0;
            }

            return value;
        }

        /// <summary>
        /// A Cancelled status filter always disables the provider, and a Draft filter disables it
        /// unless the provider has the Original flag.
        /// </summary>
        public virtual bool IsSendProviderEnabledInJournal(SendProvider sendProvider, QueryResult selectedAccountEntries, AccountEntryStatus? entryStatusFilter)
        {
            if (entryStatusFilter != null)
            {
                if (entryStatusFilter.Value == AccountEntryStatus.Cancelled)
                {
                    return false;
                }

                if (entryStatusFilter.Value == AccountEntryStatus.Draft && (sendProvider.DocumentState & DocumentState.Original) != DocumentState.Original)
                {
                    return false;
                }
            }

            // Enabled as soon as one selected entry is not cancelled, is a Document the provider
            // applies to, and either the provider has the Original flag or the entry is Open or
            // Closed. An empty selection gives false.
            foreach (IAccountEntry accountEntry in selectedAccountEntries)
            {
                if (accountEntry.AccountStatus != AccountEntryStatus.Cancelled)
                {
                    if ((sendProvider.DocumentState & DocumentState.Original) == DocumentState.Original || accountEntry.AccountStatus == AccountEntryStatus.Open || accountEntry.AccountStatus == AccountEntryStatus.Closed)
                    {
                        var document = accountEntry as Document;
                        if (document != null && SendProviderHelper.SendProviderAppliesToDocument(sendProvider, document))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Providers whose document types include "ReminderWithHistory", compared
        /// case-insensitively, send reminders with their history; every other provider sends
        /// invoices, cancellation notes, credit notes and plain reminders in one batch.
        /// </summary>
        void HandleSendProviderClick(SendProvider sendProvider)
        {
            var progressView = GetProgressView(sendProvider);
            
            // A copy provider only sends entries already Open or Closed; this flag is passed as
            // the sent-only filter below.
            var isCopy = sendProvider.DocumentState == DocumentState.Copy;
            
            if (sendProvider.DocumentTypes.Contains("ReminderWithHistory", StringComparer.CurrentCultureIgnoreCase))
            {
                ExecTransactionally(
                    () =>
                        {
                            // Null when the user declined the prompt about selections that cannot
                            // be sent.
                            var reminders = GetRemindersFromSelectedItems(isCopy);
                            if (reminders != null && reminders.Any() && SendProviderHelper.ValidateOptions(sendProvider, reminders.ConvertAll(r => (Document)r)))
                            {
                                progressView.Items = reminders.ConvertAll(r => (Voucher)r);

                                // Maps each reminder to its list of account entries; the progress
                                // maximum counts every entry in these lists.
                                var flatReminderInfoLists = SendProviderHelper.FillAndFlattenReminderInfoLists(reminders);
                                
                                EventHandler okHandler = (s, e) =>
                                    {
                                        // GetRemindersWithHistoryInfos is a lazy iterator; copying
                                        // it into a list runs all the work here, before
                                        // cancellation and the count are checked.
                                        var reminderWithHistoryInfos = new List<ReminderWithHistoryInfo>(GetRemindersWithHistoryInfos(flatReminderInfoLists, progressView));

                                        if (reminderWithHistoryInfos.Count > 0 && !progressView.IsCancelled)
                                        {
                                            if (SendBatchWithRetry(sendProvider, reminderWithHistoryInfos))
                                            {
                                                // Set status to sent for reminders
                                                foreach (var invoiceList in flatReminderInfoLists.Values)
                                                {
                                                    foreach (var accountEntry in invoiceList)
                                                    {
                                                        SetStatusToSent(accountEntry as Document);
                                                        PdfArchivingHelper.ArchivePdfsForReminderWithHistoryLists(reminderWithHistoryInfos, accountEntry);
                                                        if (accountEntry is Document)
                                                            SendProviderHelper.LogSendProviderAction(Create, (Document)accountEntry, sendProvider);
                                                        TrackerbirdHelper.FeatureTrack("SendProvider", "ReminderWithHistory");
                                                    }
                                                }

                                                progressView.Increment(5);
                                                
                                                MessageBox.Show(Strings.DocumentsSentToProvider, Dialogs.Successful, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }
                                            else
                                            {
                                                // A failed batch only closes the window; statuses
                                                // and logs are changed solely on success.
                                                progressView.Controller.CloseForm();
                                            }
                                        }
                                    };

                                progressView.OnOK += okHandler;
                                // Shows progress from 1 to 5 plus the total entry count. Example:
                                // two reminders with three entries each give a maximum of 5 + 6 =
                                // 11; the final Increment(5) covers the fixed part.
                                progressView.ShowDialog(1, 5 + flatReminderInfoLists.Sum(flatReminderInfoList => flatReminderInfoList.Value.Count));
                            }
                        });
            }
            else
            {
                ExecTransactionally(
                    () =>
                        {
                            // Null when the user declined the prompt, an empty list when nothing
                            // applicable was selected; both end the send without a window.
                            var accountEntries = GetAccountEntriesFromSelectedItems(isCopy);
                            if (accountEntries != null && accountEntries.Any())
                            {
                                var invoices = accountEntries.FindAll(doc => doc is Invoice);
                                var cancellationNotes = accountEntries.FindAll(doc => doc is CancellationNote);
                                var creditNotes = accountEntries.FindAll(doc => doc is CreditNote);
                                var reminders = accountEntries.FindAll(doc => doc is Reminder);

                                // The window lists documents grouped by kind, in this order, not
                                // in selection order.
                                var toIssue = invoices.ConvertAll(i => i as Voucher);
                                toIssue.AddRange(cancellationNotes.ConvertAll(c => c as Voucher));
                                toIssue.AddRange(creditNotes.ConvertAll(c => c as Voucher));
                                toIssue.AddRange(reminders.ConvertAll(r => r as Voucher));

                                // Thrown before the window opens, so one voucher without a
                                // customer stops the whole send.
                                if (toIssue.Any(v => v.Customer == null))
                                {
                                    throw new CustomerIsNotSetException();
                                }

                                if (SendProviderHelper.ValidateOptions(sendProvider, toIssue.ConvertAll(v => (Document)v)))
                                {
                                    progressView.Items = toIssue;
                                    
                                    EventHandler okHandler = (s, e) =>
                                        {
                                            var invoiceList = new List<InvoiceInfo>(invoices.Count);
                                            var cancellationNoteList = new List<CancellationNoteInfo>(cancellationNotes.Count);
                                            var creditNoteList = new List<CreditNoteInfo>(creditNotes.Count);
                                            var reminderList = new List<ReminderInfo>(reminders.Count);

                                            foreach (Invoice invoice in invoices)
                                            {
                                                // Cancellation is checked before each document, so a
                                                // cancel stops the current loop; the check at the
                                                // start of each later loop then skips them too.
                                                if (progressView.IsCancelled)
                                                {
                                                    break;
                                                }
                                                    
                                                // The status is changed before the PDF is rendered,
                                                // so the printed document shows the sent state.
                                                SetStatusToSent(invoice);
                                                var invoiceInfo = invoice.MapToDTO();
                                                // Each document takes two progress steps, one after
                                                // mapping and one after the PDF and attachments.
                                                progressView.Increment(1);
                                                invoiceInfo.PrintedDocument = SendProviderHelper.GetPdf(Session, invoice);
                                                invoiceInfo.Attachments = SendProviderHelper.GetOfflineAttachments(Context, invoice);
                                                invoiceInfo.OnlineAttachments = SendProviderHelper.GetOnlineAttachments(invoice);
                                                progressView.Increment(1);
                                                invoiceList.Add(invoiceInfo);
                                                TrackerbirdHelper.FeatureTrack("SendProvider", "Invoice");
                                            }

                                            foreach (CancellationNote cancellationNote in cancellationNotes)
                                            {
                                                if (progressView.IsCancelled)
                                                {
                                                    break;
                                                }

                                                SetStatusToSent(cancellationNote);
                                                var cancellationNoteInfo = cancellationNote.MapToDTO();
                                                progressView.Increment(1);
                                                cancellationNoteInfo.PrintedDocument = SendProviderHelper.GetPdf(Session, cancellationNote);
                                                cancellationNoteInfo.Attachments = SendProviderHelper.GetOfflineAttachments(Context, cancellationNote);
                                                cancellationNoteInfo.OnlineAttachments = SendProviderHelper.GetOnlineAttachments(cancellationNote);
                                                progressView.Increment(1);
                                                cancellationNoteList.Add(cancellationNoteInfo);
                                                TrackerbirdHelper.FeatureTrack("SendProvider", "CancellationNote");
                                            }

                                            foreach (CreditNote creditNote in creditNotes)
                                            {
                                                if (progressView.IsCancelled)
                                                {
                                                    break;
                                                }

                                                SetStatusToSent(creditNote);
                                                var creditNoteInfo = creditNote.MapToDTO();
                                                progressView.Increment(1);
                                                // Credit notes get only the PDF, with no offline or
                                                // online attachments.
                                                creditNoteInfo.PrintedDocument = SendProviderHelper.GetPdf(Session, creditNote);
                                                progressView.Increment(1);
                                                creditNoteList.Add(creditNoteInfo);
                                                TrackerbirdHelper.FeatureTrack("SendProvider", "CreditNote");
                                            }

                                            foreach (Reminder reminder in reminders)
                                            {
                                                if (progressView.IsCancelled)
                                                {
                                                    break;
                                                }

                                                // Plain reminders are mapped and rendered here
                                                // without a status change.
                                                var reminderInfo = reminder.MapToDTO();
                                                progressView.Increment(1);
                                                reminderInfo.PrintedDocument = SendProviderHelper.GetPdf(Session, reminder);
                                                progressView.Increment(1);
                                                reminderList.Add(reminderInfo);
                                                TrackerbirdHelper.FeatureTrack("SendProvider", "ReminderWithoutHistory");
                                            }

                                            // Actions are logged before the send, and only when
                                            // nothing was cancelled; a failed send rolls them back.
                                            if (!progressView.IsCancelled)
                                            {
                                                foreach (var x in invoices)
                                                {
                                                    SendProviderHelper.LogSendProviderAction(Create, x as Invoice, sendProvider);
                                                }

                                                foreach (var y in cancellationNotes)
                                                {
                                                    SendProviderHelper.LogSendProviderAction(Create, y as CancellationNote, sendProvider);
                                                }

                                                foreach (var z in creditNotes)
                                                {
                                                    SendProviderHelper.LogSendProviderAction(Create, z as CreditNote, sendProvider);
                                                }

                                                foreach (var r in reminders)
                                                {
                                                    SendProviderHelper.LogSendProviderAction(Create, r as Reminder, sendProvider);
                                                }

                                                // A failed send rolls back the transaction, undoing
                                                // the status changes and logged actions made in this
                                                // handler.
                                                if (SendBatchWithRetry(sendProvider, creditNoteList, invoiceList, cancellationNoteList, reminderList))
                                                {
                                                    progressView.Increment(5);
                                                    MessageBox.Show(Strings.DocumentsSentToProvider, Dialogs.Successful, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                }
                                                else
                                                {
                                                    Session.Transaction.Rollback();
                                                    progressView.Controller.CloseForm();
                                                }
                                            }
                                        };

                                    progressView.OnOK += okHandler;
                                    // Example: 2 invoices, 1 credit note and no cancellation notes
                                    // give a maximum of 5 + 2 × 3 = 11, with the last 5 steps
                                    // added after a successful send.
                                    progressView.ShowDialog(0, 5 + (2 * (invoices.Count + creditNotes.Count + cancellationNotes.Count)));
                                }
                            }
                        });
            }
        }

        /// <summary>
        /// Works on the view's current selection; subclasses can override what counts as selected.
        /// </summary>
        protected virtual List<IAccountEntry> GetAccountEntriesFromSelectedItems(bool includeSentEntriesOnly)
        {
            return GetAccountEntries(View.SelectedItems, includeSentEntriesOnly);
        }

        protected virtual List<Reminder> GetRemindersFromSelectedItems(bool includeSentRemindersOnly)
        {
            return GetReminders(View.SelectedItems, includeSentRemindersOnly);
        }

        /// <summary>
        /// Keeps only invoices, credit notes, reminders and cancellation notes that are not
        /// cancelled, and with the sent-only flag only Open or Closed ones.
        /// </summary>
        protected virtual List<IAccountEntry> GetAccountEntries(List<Voucher> vouchers, bool includeSentEntriesOnly)
        {
            var accountEntries = vouchers.FindAll(v => v is Invoice || v is CreditNote || v is Reminder || v is CancellationNote).ConvertAll(a => a as IAccountEntry).FindAll(v => v.AccountStatus != AccountEntryStatus.Cancelled);

            if (includeSentEntriesOnly)
            {
                accountEntries = accountEntries.FindAll(v => v.AccountStatus == AccountEntryStatus.Open || v.AccountStatus == AccountEntryStatus.Closed);
            }

            // Example: five selected vouchers with one payment and one cancelled invoice leave
            // three entries; since 3 < 5 the user sees those three names and must confirm, and No
            // returns null.
            if (accountEntries.Count < vouchers.Count)
            {
                var toString = string.Join(",", accountEntries.ConvertAll(r => r.Name).ToArray());

                var msg = string.Format(
                    includeSentEntriesOnly
                        ? Strings.ConfirmSendingSentDocumentsFromJournal
                        : Strings.ConfirmSendingApplicableDocumentsFromJournal,
                    toString);

                var dlgResult = MessageBox.Show(
                    msg,
                    Strings.Warning,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk);
                if (dlgResult == DialogResult.No)
                {
                    accountEntries = null;
                }
            }

            return accountEntries;
        }

        /// <summary>
        /// Same prompt rule as GetAccountEntries, but on reminders from the helper; a confirmed
        /// list is then stripped of reminders already nested in others, as the helper decides.
        /// </summary>
        protected virtual List<Reminder> GetReminders(List<Voucher> vouchers, bool includeSentRemindersOnly)
        {
            var reminders =
                SendProviderHelper.RetrieveReminders(vouchers, includeSentRemindersOnly)
                    .Where(r => r.AccountStatus != AccountEntryStatus.Cancelled)
                    .ToList();

            if (reminders.Count < vouchers.Count)
            {
                var toString = string.Join(",", reminders.ConvertAll(r => r.Name).ToArray());
                var msg = string.Format(
                    includeSentRemindersOnly
                        ? Strings.RemindersJournalActionContainsUnapplicableDocuments_Copy
                        : Strings.RemindersJournalActionContainsUnapplicableDocuments,
                    toString);

                var dlgResult = MessageBox.Show(msg, Strings.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dlgResult == DialogResult.No)
                {
                    return null;
                }
            }

            return SendProviderHelper.RemoveDuplicateNestedReminders(reminders, includeSentRemindersOnly);
        }

        /// <summary>
        /// Batch of ordinary documents; the reminder-with-history slot is passed as null.
        /// </summary>
        protected virtual bool SendBatchWithRetry(SendProvider sendProvider, List<CreditNoteInfo> creditNoteInfos, List<InvoiceInfo> invoiceInfos, List<CancellationNoteInfo> cancellationNoteInfos, List<ReminderInfo> reminderInfos)
        {
            return SendProviderHelper.SendBatchWithRetry(Session, sendProvider.Key, Context.CompanyProfile, invoiceInfos, creditNoteInfos, cancellationNoteInfos, null, reminderInfos);
        }

        /// <summary>
        /// Batch of reminders with history only; every other list is passed as null.
        /// </summary>
        protected virtual bool SendBatchWithRetry(SendProvider sendProvider, List<ReminderWithHistoryInfo> reminderWithHistoryInfos)
        {
            return SendProviderHelper.SendBatchWithRetry(Session, sendProvider.Key, Context.CompanyProfile, null, null, null, reminderWithHistoryInfos, null);
        }

        /// <summary>
        /// Only a Draft moves to Sent; null and documents in any other status are left unchanged.
        /// </summary>
        protected static void SetStatusToSent(Document document)
        {
            if (document == null)
            {
                return;
            }

            if (document.Status == DocumentStatus.Draft)
            {
                document.SetStatus(DocumentStatus.Sent);
            }
        }

        /// <summary>
        /// Invoice transfers are deleted whatever the previous status was, but the status is set
        /// back only when it was Draft.
        /// </summary>
        protected static void RevertStatus(Document document, DocumentStatus previousStatus)
        {
            if (document == null)
            {
                return;
            }

            if (document is Invoice)
            {
                var invoice = (Invoice)document;
                AccountService.DeleteAccountEntryTransfers(invoice);
            }

            if (previousStatus == DocumentStatus.Draft)
            {
                document.SetStatus(DocumentStatus.Draft);
            }
        }

        /// <summary>
        /// Deferred iterator: nothing runs until it is enumerated, and each dictionary entry yields
        /// one info built from its entry list.
        /// </summary>
        protected virtual IEnumerable<ReminderWithHistoryInfo> GetRemindersWithHistoryInfos(Dictionary<Reminder, List<IAccountEntry>> reminders, IProgressView progressView)
        {
            foreach (var r in reminders)
            {
                yield return SendProviderHelper.GetReminderWithHistoryInfos(Context, r.Value, progressView);
            }
        }

        /// <summary>
        /// Answers without a query for an empty selection, then counts the whole action table first
        /// so an empty table returns false early.
        /// </summary>
        public bool ExistsAtLeastOneDocumentWithSendProviderActions(QueryResult documents)
        {
            if (documents.Count == 0)
            {
                return false;
            }
            
            var sql1 = @"SELECT count(*) FROM ""ffDocument-SendProviderActions"" a";
            
            // The connection is opened only when it is not already open; the same command is
            // reused for both counts.
            var cmd = Session.CreateRealCommand();
            if (cmd.Connection.State != System.Data.ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            cmd.CommandText = sql1;
            var r1 = Convert.ToInt64(cmd.ExecuteScalar());
            if (r1 == 0)
            {
                return false;
            }

            // Above 1500 IDs, a non-empty table is enough to answer true.
            if (documents.Count > 1500)
            {
                // large selections are not checked individually
                return true;
            }
            else
            {
                // Builds an IN list from the selected IDs. Example: IDs 7 and 9 give "... WHERE
                // a."ID-1" in (7,9)" once the trailing comma is trimmed.
                sql1 = sql1 + " WHERE a.\"ID-1\" in (";

                long item;
                foreach (var id in documents.GetIDs())
                {
                    item = id;
                    sql1 = sql1 + item + ",";
                }

                sql1 = sql1.TrimEnd(',') + ")";

                cmd.CommandText = sql1;

                var r2 = Convert.ToInt64(cmd.ExecuteScalar());

                return r2 > 0;
            }
        }

        /// <summary>
        /// Records each selected document's status before anything changes, so a cancelled print
        /// dialog can restore the drafts.
        /// </summary>
        public void Print()
        {
            var documents = GetPrintableDocuments();

            var statuses = new Dictionary<Document, DocumentStatus>();

            foreach (var document in documents)
            {
                if (document is Document)
                {
                    statuses.Add((Document)document, ((Document)document).Status);
                }
            }

            // The warning uses Draft when any selected document is a draft and Sent otherwise;
            // declining it prints nothing.
            if (ShellController.ShowFinalisedWarningMessage(statuses.ContainsValue(DocumentStatus.Draft) ? DocumentStatus.Draft : DocumentStatus.Sent, true))
            {
                PrinterSettings printerSettings;

                if (ShellController.ShowPrintDialog(out printerSettings))
                {
                    // Drafts become sent and get their PDF archived before rendering, so the
                    // printed pages show the sent state.
                    ExecTransactionally(() => UpdateDocumentStatus(documents));
                    var document = RenderSelectedDocuments(documents, RenderTarget.Printer);

                    ReportingUtils.PrintDocument(document, printerSettings);
                }
                else
                {
                    // Cancelling the printer dialog runs RevertDocument, which resets every
                    // recorded draft and deletes its invoice transfers.
                    ExecTransactionally(() => RevertDocument(statuses));
                }
            }
        }

        public abstract void ExportToExcel();

        /// <summary>
        /// Documents are rendered on demand for whatever target the preview asks for; drafts turn
        /// to sent only when the preview prints or exports.
        /// </summary>
        public void ShowPrintPreview()
        {
            var documents = GetPrintableDocuments();
            var printPreviewController = ShellController.ShowPrintPreview(target => RenderSelectedDocuments(documents, target), null);
            
            printPreviewController.Printed += (param0, param1) =>
                        {
                            UpdateDocumentStatus(documents);
                        };
            printPreviewController.Exported += (param0, param1) =>
                        {
                            UpdateDocumentStatus(documents);
                        };
        }

        /// <summary>
        /// Returns documents first and then payments, each group in selection order; every other
        /// voucher type is left out.
        /// </summary>
        private List<Voucher> GetPrintableDocuments()
        {
            var documents = View.SelectedItems.FindAll(v => v is Document);
            documents.AddRange(View.SelectedItems.FindAll(v => v is Payment));

            return documents;
        }

        /// <summary>
        /// Only drafts change: each becomes sent and its PDF, rendered after the change, goes to
        /// the archive helper.
        /// </summary>
        private void UpdateDocumentStatus(IEnumerable<Voucher> documents)
        {
            var reportingService = Session.GetService<ReportingService>();
            
            foreach (var voucher in documents)
            {
                var document = voucher as Document;
                if (document != null && document.Status == DocumentStatus.Draft)
                {
                    document.SetStatus(DocumentStatus.Sent);
                    PdfArchivingHelper.BackupPdfIfEnabled(document, ReportingUtils.GetPdf(reportingService.RenderDocument(document, RenderTarget.Pdf)));
                }
            }
        }

        /// <summary>
        /// Acts only on documents recorded as Draft: invoice transfers are deleted, the status is
        /// set back to Draft and a fresh PDF is passed to the archive helper.
        /// </summary>
        private void RevertDocument(Dictionary<Document, DocumentStatus> previousStatuses)
        {
            var reportingService = Session.GetService<ReportingService>();
            
            foreach (var document in previousStatuses.Keys)
            {
                if (previousStatuses[document] == DocumentStatus.Draft)
                {
                    if (document is Invoice)
                    {
                        var invoice = (Invoice)document;
                        AccountService.DeleteAccountEntryTransfers(invoice);
                    }

                    document.SetStatus(DocumentStatus.Draft);
                    PdfArchivingHelper.BackupPdfIfEnabled(document, ReportingUtils.GetPdf(reportingService.RenderDocument(document, RenderTarget.Pdf)));
                }
            }
        }

        /// <summary>
        /// Payments render their receipt and everything else is cast to Document, which matches
        /// what GetPrintableDocuments returns; all pages are merged into one report.
        /// </summary>
        private ReportDocument RenderSelectedDocuments(IEnumerable<Voucher> documentsToRender, RenderTarget target)
        {
            var service = Session.GetService<ReportingService>();
            var mergedDocument = (ReportDocument)null;

            ExecTransactionally(
                () =>
                    {
                        var documents = new List<ReportDocument>();

                        foreach (var voucher in documentsToRender)
                        {
                            var payment = voucher as Payment;
                            if (payment != null)
                            {
                                documents.Add(service.RenderDocument(payment.PaymentReceipt, target));
                            }
                            else
                            {
                                documents.Add(service.RenderDocument((Document)voucher, target));
                            }
                        }

                        mergedDocument = ReportingUtils.MergeDocuments(documents);
                    });

            return mergedDocument;
        }

        /// <summary>
        /// Stores the market research and consent answers; a null profile does nothing.
        /// </summary>
        public void UpdateAdditionalCompanyInfo(IMarketResearchRegistrationViewWithSubmit view, CompanyProfile companyProfile)
        {
            if (companyProfile == null)
            {
                return;
            }

            var industry = view.MarketResearchQuestions.View.CompanyIndustry;
            var employees = view.MarketResearchQuestions.View.EmployeesUsingProgram;
            var invoices = view.MarketResearchQuestions.View.ExpectedMonthlyInvoices;

            var consent = view.GdprConsent.View.ConsentGiven;
            var consentDate = view.GdprConsent.View.ConsentDate;

            var addInfo = Session.GetService<LookupService>().AdditionalCompanyProfile(companyProfile);

            // With no local record the answers are registered online first and then created
            // locally; the online registration does not receive the consent values.
            if (addInfo == null)
            {
                OnlineService.RegisterAdditionalCompanyProfileInfo(
                    companyProfile.FsAccount,
                    companyProfile,
                    industry,
                    employees,
                    invoices);

                Create.AdditionalCompanyProfileInfo(
                companyProfile,
                industry,
                employees,
                invoices,
                consent,
                consentDate);
            }
            else
            {
                // Null answers are stored locally as empty strings, while the online update gets
                // the raw values.
                addInfo.Industry = industry ?? "";
                addInfo.ExpectedAmountOfInvoices = invoices ?? "";
                addInfo.NumberOfEmployees = employees ?? "";

                addInfo.Consent = consent;
                addInfo.ConsentDate = consentDate;

                OnlineService.UpdateAdditionalCompanyProfileInfo(
                    companyProfile.FsAccount,
                    companyProfile,
                    industry,
                    employees,
                    invoices,
                    consent,
                    consentDate);
            }
        }
    }
}
