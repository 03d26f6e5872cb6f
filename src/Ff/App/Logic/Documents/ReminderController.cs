/*
 * Drives the reminder document screen. It loads a Reminder into the view and its item list,
 * applies the reminder's currency formatting and handles toolbar clicks. A key starting with
 * "SendProvider_" builds a progress dialog; its OK handler sends either the reminder alone or the
 * reminder with its nested account entries through SendProviderHelper. Documents are marked sent
 * inside a new transaction, which is rolled back when the send fails. The "RegisterPayment" key
 * opens a payment dialog prefilled with the reminder's customer and outstanding amount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataObjects.NET;
using Alrato.Common.CommonService;
using Alrato.Ff.App.Api;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.App.Logic.Shared;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.TOs;
using Alrato.Ff.Localization;
using Trackerbird;
using ApplicationContext = Alrato.Ff.App.Api.ApplicationContext;
using DataObject = DataObjects.NET.DataObject;

// ReSharper disable once CheckNamespace
namespace Alrato.Ff.App.Logic.Documents
{
    public class ReminderController : DocumentController
    {
        public ReminderController(IReminderView view)
            : base(view)
        {
            // Limits the view's layout choice to reminder layouts as soon as the controller is
            // built.
            view.SetDocumentLayoutType(DocumentLayoutTypes.ReminderLayouts);
        }

        public IReminderView View
        {
            get { return (IReminderView)base.View; }
        }
        
        public override Type ObjectType
        {
            get { return typeof(Reminder); }
        }

        /// <summary>
        /// Gives the reminder to the items list first, even when it is null, so that list follows
        /// the selection. Both the header view and the items grid get the currency format only for
        /// a non-null reminder, and the base load runs last.
        /// </summary>
        protected override void OnLoadObject(DataObject obj)
        {
            var reminder = (Reminder)obj;
            View.Items.LoadReminder(reminder);
            if (reminder != null) 
            { 
                View.SetCurrencyFormat(reminder.Currency.FormatString, reminder.Currency.EditMask);
                View.Items.View.SetCurrencyFormat(reminder.Currency.FormatString, reminder.Currency.EditMask);
            }
            base.OnLoadObject(obj);
        }

        public override string NewObjectCaption
        {
            get 
            {
                return Strings.NewReminderText;
            }
        }

        public override NumberSeriesType NumberSeriesUsage
        {
            get
            {
                return NumberSeriesType.Reminder;
            }
        }

        protected override ApplicationContext CurrentApplicationContext
        {
            get { return ApplicationContext.Reminder; }
        }

        /// <summary>
        /// Always returns null, so no reminder is created from here. When the user confirms the
        /// OK/Cancel prompt, the shell opens the account entries view instead.
        /// </summary>
        public override DataObject CreateObject()
        {
            if (MessageBox.Show(View, Strings.CreateReminderText,
                                Strings.CreateReminderCaption,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                ShellController.ShowAccountEntries();
            }
            return null;
        }

        /// <summary>
        /// Stores a snapshot of the chosen terms rather than the terms object itself. Nothing
        /// happens when either the terms or the selected document is null.
        /// </summary>
        public void ReminderTermsSelected(ReminderTerms terms)
        {
            if (terms != null && SelectedObject != null)
            {
                ((Reminder)SelectedObject).Terms = terms.GetSnapshot();
            }
        }

        public override void OnToolClick(String key)
        {

            // Keys starting with "Action_" are all tracked under the single name "CustomAction";
            // every other key is tracked by its own text.
            if (!key.StartsWith("Action_"))
            {
                TrackerbirdHelper.FeatureTrack("ReminderTool", key.Clone().ToString());
            }
            else
            {
                TrackerbirdHelper.FeatureTrack("ReminderTool", "CustomAction");
            }


            // The provider key is the second underscore-separated segment, so "SendProvider_Mail"
            // looks up "Mail" in the company profile.
            if (key.StartsWith("SendProvider_"))
            {
                var sendProvider = Context.CompanyProfile.GetSendProvider(key.Split('_')[1]);
                // Sending needs a customer. Without one the click stops with an exception before
                // any dialog is built.
                if (SelectedObject.Customer == null)
                {
                    throw new CustomerIsNotSetException();
                }
                if (SendProviderHelper.ValidateOptions(sendProvider, SelectedObject))
                {
                    var progressView = GetProgressView(sendProvider);
                    int maxCount;
                    // Providers whose document types include "Reminder" (case-insensitive) get the
                    // reminder alone. Any other provider gets the reminder together with its
                    // nested account entries and their history.
                    if (sendProvider.DocumentTypes.Contains("Reminder", StringComparer.CurrentCultureIgnoreCase))
                    {
                        // Four steps, matching the four increments below: DTO mapped, PDF
                        // rendered, status set to sent, batch sent and logged.
                        maxCount = 4;
                        // The send work runs only when the progress view raises OnOK, so building
                        // the dialog changes no data.
                        progressView.OnOK += (s, e) =>
                        {
                            var reminderInfos = new List<ReminderInfo>(1);
                            reminderInfos.Add((SelectedObject as Reminder).MapToDTO());
                            progressView.Increment();
                            // The PDF is kept on the DTO, so the bytes that are sent are the same
                            // bytes that may later be backed up.
                            reminderInfos[0].PrintedDocument = SendProviderHelper.GetPdf(Session, SelectedObject);
                            progressView.Increment();
                            // Runs in a new transaction, so the status change can be rolled back
                            // on its own when sending fails.
                            Session.ExecTransactionally(TransactionMode.RequiresNew, () =>
                            {
                                // Captured before the status change, so only a reminder that was
                                // still a draft has its PDF backed up after a successful send.
                                var statusChanged = SelectedObject.Status == DocumentStatus.Draft;
                                SetStatusToSent(SelectedObject);
                                // A send is attempted only when the reminder actually reached Sent
                                // status.
                                if (SelectedObject.Status == DocumentStatus.Sent)
                                {
                                    progressView.Increment();
                                    // On success the action is logged, the last step is counted
                                    // and a success message is shown. On failure the status change
                                    // is rolled back and the progress form is closed.
                                    if (SendBatchWithRetry(reminderInfos, key.Split('_')[1]))
                                    {
                                        if (statusChanged)
                                        {
                                            PdfArchivingHelper
                                                .BackupPdfIfEnabled(SelectedObject, reminderInfos[0].PrintedDocument.Data);
                                        }
                                        SendProviderHelper.LogSendProviderAction(Create, SelectedObject, sendProvider);
                                        progressView.Increment();
                                        MessageBox.Show(Strings.DocumentsSentToProvider, Dialogs.Successful, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    Session.Transaction.Rollback();
                                    progressView.Controller.CloseForm();

                                }
                            });
                        };
                    }
                    else
                    {
                        // The list starts with the reminder and is extended by ref with its nested
                        // entries. For example, a reminder with two nested entries gives 3 entries
                        // and a dialog maximum of 6 + 3 = 9.
                        var accountEntries = new List<IAccountEntry>();
                        accountEntries.Add(SelectedObject as Reminder);
                        SendProviderHelper.GetNestedItemsForReminder(SelectedObject as Reminder, ref accountEntries);
                        maxCount = 6 + accountEntries.Count;
                        progressView.OnOK += (s, e) =>
                        {
                            // GetRemindersWithHistoryInfos yields once, so this list holds a
                            // single info built from all the account entries.
                            var reminderWithHistoryInfos = new List<ReminderWithHistoryInfo>(GetRemindersWithHistoryInfos(accountEntries, progressView));
                            Session.ExecTransactionally(TransactionMode.RequiresNew, () =>
                            {
                                // Only entries that are Documents are marked sent, archived and
                                // logged here. Other account entries travel in the batch without
                                // being modified.
                                foreach (var item in accountEntries)
                                {
                                    if (item is Document)
                                    {
                                        SetStatusToSent(item as Document);
                                        if (SelectedObject.Status == DocumentStatus.Sent)
                                        {
                                            PdfArchivingHelper.ArchivePdfsForReminderWithHistoryLists(reminderWithHistoryInfos, item);
                                            SendProviderHelper.LogSendProviderAction(Create, (Document)item, sendProvider);
                                        }
                                    }
                                }
                                progressView.Increment();
                                // On success the remaining five steps are counted at once. On
                                // failure every status change made in the loop is rolled back and
                                // the progress form is closed.
                                if (SendBatchWithRetry(reminderWithHistoryInfos, sendProvider.Key))
                                {
                                    progressView.Increment(5);
                                    MessageBox.Show(Strings.DocumentsSentToProvider, Dialogs.Successful, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                                Session.Transaction.Rollback();
                                progressView.Controller.CloseForm();
                            });
                        };
                    }
                    // Shows the dialog with the range 1 to maxCount; the OK handler attached above
                    // does the actual work.
                    progressView.ShowDialog(1, maxCount);
                }
            }
            // Runs for every key after the send block, including send-provider keys.
            switch (key)
            {
                case "RegisterPayment":
                    // A payment can be registered only for a reminder whose account status is
                    // Open.
                    if (((Reminder)SelectedObject).AccountStatus != AccountEntryStatus.Open)
                    {
                        throw new AccountStatusIsNotOpenException();
                    }
                    RegisterPayment();
                    TrackerbirdHelper.FeatureTrack("New", "ReminderRegisterPayment");
                    break;
            }
            // After this method's own handling, the base class still receives every key.
            base.OnToolClick(key);
        }

        /// <summary>
        /// Both overloads call the same helper and differ only in the argument slot that carries
        /// the list. Plain reminders go in the last slot, and the other lists are passed as null.
        /// </summary>
        private Boolean SendBatchWithRetry(List<ReminderInfo> reminderInfos, String sendProviderKey)
        {
            return SendProviderHelper.SendBatchWithRetry(this.Session, sendProviderKey, this.Context.CompanyProfile, null, null, null, null, reminderInfos);
        }

        /// <summary>
        /// Reminders with history go in the second-to-last slot, and plain reminders are passed as
        /// null.
        /// </summary>
        private Boolean SendBatchWithRetry(List<ReminderWithHistoryInfo> reminderWithHistoryInfos, String sendProviderKey)
        {
            return SendProviderHelper.SendBatchWithRetry(this.Session, sendProviderKey, this.Context.CompanyProfile, null, null, null, reminderWithHistoryInfos, null);
        }

        /// <summary>
        /// Creates the provider's action view in its own centered window and fills the body, the
        /// acceptance checkbox text and the title from the provider. The caller attaches OnOK and
        /// shows the dialog.
        /// </summary>
        protected internal IProgressView GetProgressView(SendProvider sendProvider)
        {
            var boot = ShellController.BootStrapper;
            ISendProviderActionView actionView;
            IControlFormView formView = boot.CreateViewInWindow(out actionView, sendProvider);
            actionView.Body = sendProvider.Description;
            actionView.CheckboxText = sendProvider.MustAcceptCheckboxText;
            formView.Text = sendProvider.ActionName;
            formView.StartPosition = FormStartPosition.CenterScreen;
            return actionView;
        }

        private IEnumerable<ReminderWithHistoryInfo> GetRemindersWithHistoryInfos(List<IAccountEntry> accountEntries, IProgressView progressView)
        {
            yield return SendProviderHelper.GetReminderWithHistoryInfos(Context, accountEntries, progressView);
        }

        /// <summary>
        /// The list holds only the selected reminder, so the customer check always matches and the
        /// amount equals that reminder's outstanding amount. For example, 120.00 outstanding
        /// prefills 120.00.
        /// </summary>
        public void RegisterPayment()
        {
            var items = new List<IAccountEntry> { ((Reminder)SelectedObject) };
            IRegisterPaymentView view;
            IControlFormView formView = ShellController.BootStrapper.CreateViewInWindow(out view);
            Customer customer = items.Any() ? items[0].Customer : null;
            view.CustomerChooser.SetCustomer(customer);
            decimal amount = 0;
            foreach (IAccountEntry item in items)
            {
                if (item.Customer == customer)
                {
                    amount += item.OutstandingAmount;
                }
            }
            view.Amount = amount;
            // The reminder is selected in the form's account entry list once the form has been
            // shown, cast to Voucher for the selection call.
            formView.Shown += (s, e) => view.AccountEntries.View.SelectItems(items.ConvertAll(i => (Voucher)i));
            // The payment dialog is owned by the reminder view.
            formView.ShowDialog(View);
        }
    }
}
