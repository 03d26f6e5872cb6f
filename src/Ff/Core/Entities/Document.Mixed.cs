/*
 * Holds a document's persistent data and runs its status workflow: links to source and related
 * documents, messages, layout, an address snapshot, and the send-provider actions recorded against
 * it. SetStatus checks a requested change first. The customer must be set, reminders or account
 * transfers must not block a return to draft, a document with a send action cannot leave Sent, and
 * a cancellation note must stay within its original invoice. It then calls OnSetStatus, stores
 * Status, aligns the account status of account entries and calls OnStatusChanged. OnChangeCustomer
 * swaps fields that still hold the old customer's defaults for the new customer's. Static helpers
 * add or remove the document in the company profile's scheduled-sending list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using DataObjects.NET.Attributes;
using DataObjects.NET.ObjectModel;
using Alrato.Common.CommonService;
using Alrato.Data.Entities;
using Alrato.Data.Services;
using Alrato.Ff.Core.Exceptions;
using Alrato.Ff.Core.Services;

namespace Alrato.Ff.Core.Entities
{
    public abstract partial class Document : Voucher
    {
        /// <summary>
        /// Copy sets this after copying content when the source had a customer reference, and
        /// OnPropertyChanged clears it on any CustomerReference assignment; while true,
        /// OnChangeCustomer empties CustomerReference.
        /// </summary>
        private bool _clearCustomerRefOnCustomerChange;

        [ItemType(typeof(Document))]
        public abstract DataObjectCollection<Document> Sources { get; }
        /// <summary>
        /// Paired with Sources, so it holds the documents that list this one as a source.
        /// </summary>
        [PairTo(typeof(Document), "Sources")]
        public abstract DataObjectCollection<Document> RelatedDocuments { get; }     

        /// <summary>
        /// When the document becomes Sent, the Payment entries here are closed together with it; on
        /// Cancelled or Draft the collection is emptied.
        /// </summary>
        [ItemType(typeof(Voucher))]
        public abstract DataObjectCollection<Voucher> RegisteredDeposits { get; }     

        public abstract Language Language { get; set; }

        [SqlType(SqlType.NVarChar, DriverTypes = "Firebird")]
        [SqlType(SqlType.NText, DriverTypes = "MSSQL")]
        public abstract string Message1 { get; set; }
        [SqlType(SqlType.NText, DriverTypes = "MSSQL")]
        [SqlType(SqlType.NVarChar, DriverTypes = "Firebird")]
        public abstract string Message2 { get; set; }
        /// <summary>
        /// IsFieldLocked never reports Message3 as locked, so it stays editable on a non-draft
        /// document.
        /// </summary>
        [SqlType(SqlType.NText, DriverTypes = "MSSQL")]
        [SqlType(SqlType.NVarChar, DriverTypes = "Firebird")]
        public abstract string Message3 { get; set; }

        [Length(70)]
        public abstract string CustomerReference { get; set; }

        /// <summary>
        /// Set by OnSetStatus when the document first leaves Draft and cleared by OnStatusChanged
        /// on return to Draft; its calendar day decides whether a turnover document may be
        /// reopened.
        /// </summary>
        public abstract DateTime? DateLocked { get; set; }

        /// <summary>
        /// OnSetProperty rejects any non-snapshot address, so callers assign a GetSnapshot copy as
        /// OnChangeCustomer does.
        /// </summary>
        [BlockDeletion]
        public abstract Address Address { get; set; }

        /// <summary>
        /// Read-only here; SetStatus writes it through SetProtectedProperty after all checks pass.
        /// </summary>
        public abstract DocumentStatus Status { get; }

        [ItemType(typeof(SendProviderAction))]
        public abstract DataObjectCollection<SendProviderAction> SendProviderActions { get; }

        [BlockDeletion, Nullable(false)]
        public abstract DocumentLayout DocumentLayout { get; set; }

        [ItemType(typeof(DocumentAttachment))]
        public abstract DataObjectCollection<DocumentAttachment> Attachments { get; }

        /// <summary>
        /// Used by OnCreate and by OnChangeCustomer, which compares the old customer's default with
        /// the current layout by reference.
        /// </summary>
        public abstract DocumentLayout GetDefaultDocumentLayout(Customer customer);
        public abstract EmailTemplate GetDefaultEmailTemplate(Customer customer); 

        [NotPersistent]
        public override bool IsLocked
        {
            // Any status other than Draft counts as locked, so OnSetStatus still sees the previous
            // state because it runs before Status is written.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Status != DocumentStatus.Draft; }
        }

        /// <summary>
        /// List of information about document processing by send providers.
        /// </summary>
        [NotPersistent]        
        public virtual string SendProviderActionsNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Builds a comma-separated list with the provider's ActionName, or the raw key
                // when the company profile has no such provider. Duplicate keys are not merged.
                string actionNames = string.Empty;
                // Actions whose ActionTime is still DateTime.MinValue count as not performed and
                // are ignored.
                foreach (SendProviderAction action in SendProviderActions.Where(s => s.ActionTime != DateTime.MinValue))
                {
                    string providerKey = action.SendProvider;
                    if (string.IsNullOrEmpty(providerKey)) continue;

                    SendProvider provider = CompanyProfile.GetSendProvider(providerKey);
                    if (actionNames.Length > 0) actionNames = actionNames + ", ";
                    actionNames = actionNames + ((provider != null) ? provider.ActionName : providerKey);
                }
                return actionNames;
            }
        }

        [NotPersistent]
        public virtual Image SendProviderActionsImages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string actionNames = string.Empty;
                int imageCount = 1;
                Image image = null;
                string lastDesKey = string.Empty;

                // Sorting by provider key puts equal keys next to each other, so the lastDesKey
                // check skips repeats and each provider contributes one icon.
                foreach (SendProviderAction action in SendProviderActions.Where(s => s.ActionTime != DateTime.MinValue).OrderBy(s => s.SendProvider))
                {
                    string providerKey = action.SendProvider;
                    if (string.IsNullOrEmpty(providerKey) || providerKey == lastDesKey) continue;
                    lastDesKey = providerKey;

                    SendProvider provider = CompanyProfile.GetSendProvider(providerKey);
                    if (actionNames.Length > 0) actionNames = actionNames + ", ";
                    actionNames = actionNames + ((provider != null) ? provider.ActionName : providerKey);
                    // A single provider without an icon makes the whole result null rather than a
                    // partial strip.
                    if (provider == null || provider.Icon == null) return null;
                    if (image == null)
                    {
                        // The first icon is cloned so later drawing works on a separate image, not
                        // on the provider's Icon.
                        image = (Image)provider.Icon.Clone();
                    }
                    else
                    {
                        imageCount = imageCount + 1;
                        // Icons are 19 px square with a 2 px gap. For n icons the strip is 21*n-2
                        // wide: with two icons it is 40 px, the old image is scaled into the left
                        // 19 px and the new icon drawn at x=21. With three icons it is 61 px, the
                        // 40 px strip is redrawn at its own width and the new icon drawn at x=42.
                        Bitmap bmp = new Bitmap(21 * imageCount - 2, 19);
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(image, 0, 0, bmp.Width - 19 - 2, 19);
                            g.DrawImage(provider.Icon, bmp.Width - 19, 0, 19, 19);
                            g.Save();
                            image = bmp;
                        }
                    }
                }
                return image;
            }
        }

        [NotPersistent]
        public virtual SendProviderAction LastSendProviderAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when there are no actions, or when every ActionTime is MinValue,
                // because only a strictly greater time replaces the start value.
                if (SendProviderActions == null || SendProviderActions.Count == 0) return null;

                DateTime time = DateTime.MinValue;
                SendProviderAction lastAction = null;

                foreach (SendProviderAction action in SendProviderActions)
                {
                    // The strict comparison keeps the first action found when several share the
                    // latest time.
                    if (action.ActionTime > time)
                    {
                        time = action.ActionTime;
                        lastAction = action;
                    }
                }
                return lastAction;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsFieldLocked(string name)
        {
            // Status and Message3 are never reported locked, whatever the base class decides, so a
            // locked document can still change status and its third message.
            return base.IsFieldLocked(name) &&
                name != "Status" && name != "Message3";                
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnChangeCustomer(Customer newCustomer)
        {
            // Customer is treated as the previous customer and newCustomer as the incoming one.
            // The address is replaced with a snapshot of the new billing address unless the
            // current address already belongs to the new customer, and it becomes null when no
            // billing address exists.
            if (Address == null || !ReferenceEquals(Address.Owner, newCustomer))
                Address = (newCustomer != null && newCustomer.BillingAddress != null) ?
                          newCustomer.BillingAddress.GetSnapshot() : null;

            // The language only follows the new customer when it still equals the old customer's
            // default, by reference, so a language the user chose is kept.
            if (ReferenceEquals(GetDefaultLanguage(Customer), Language))
                Language = GetDefaultLanguage(newCustomer);

            // A message is replaced when empty or still equal to the old default; a null new
            // default becomes an empty string.
            if (GetDefaultMessage1(Customer) == Message1 || string.IsNullOrEmpty(Message1))
                Message1 = GetDefaultMessage1(newCustomer) ?? string.Empty;
            if (GetDefaultMessage2(Customer) == Message2 || string.IsNullOrEmpty(Message2))
                Message2 = GetDefaultMessage2(newCustomer) ?? string.Empty;
            if (GetDefaultMessage3(Customer) == Message3 || string.IsNullOrEmpty(Message3))
                Message3 = GetDefaultMessage3(newCustomer) ?? string.Empty;

            if (ReferenceEquals(GetDefaultDocumentLayout(Customer), DocumentLayout))
                DocumentLayout = GetDefaultDocumentLayout(newCustomer);

            if (_clearCustomerRefOnCustomerChange) CustomerReference = string.Empty;            

            // The stored names are refreshed only for drafts that already had a customer and get a
            // non-null new one.
            if (Status == DocumentStatus.Draft && Customer != null && newCustomer != null) 
            {
                CustomerName = newCustomer.Name;
                CustomerNameWithSalutationBase = newCustomer.NameWithSalutation;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Language GetDefaultLanguage(Customer customer)
        {
            // Resolved through ResolveDocumentSetting with the Language selector.
            return ResolveDocumentSetting(customer, o => o.Language); ;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string GetDefaultMessage1(Customer customer)
        {
            // Derived document types can override these defaults; here every message defaults to
            // empty.
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string GetDefaultMessage2(Customer customer)
        {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual string GetDefaultMessage3(Customer customer)
        {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetStatus(DocumentStatus status)
        {
            // Passes canReopenAccounts as false, so a turnover document locked on an earlier day
            // cannot be reopened this way.
            SetStatus(status, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetStatus(DocumentStatus status, bool canReopenAccounts)
        {
            DocumentStatus oldStatus = Status;
            // Setting the current status again does nothing: no checks, no events.
            if (status == oldStatus) return;

            // Only Draft is allowed without a customer.
            if (status != DocumentStatus.Draft && Customer == null)
                throw new CustomerIsNotSetException();

            // Entering Sent copies the customer's current names onto the document.
            if (status == DocumentStatus.Sent)
            {
                CustomerName = Customer.Name;
                CustomerNameWithSalutationBase = Customer.NameWithSalutation;
            }


            IAccountEntry ae = this as IAccountEntry;
            // Account entries cannot return to Draft once a reminder exists; the exception names
            // that reminder.
            if (ae != null && status == DocumentStatus.Draft && ae.LastReminder != null)
                throw new ObjectIsLockedException(this, ae.LastReminder.Name);
            
            // They also cannot return to Draft while transfers exist; the exception names the
            // other entry of the first transfer.
            if (ae != null && status == DocumentStatus.Draft && ae.AccountEntryTransfers.Count > 0)
            {
                var aeTransfer = ae.AccountEntryTransfers[0];
                throw new ObjectIsLockedException(this, (aeTransfer.ToEntry != ae) ? aeTransfer.ToEntry.Name : aeTransfer.FromEntry.Name);
            }

            // Once any send action with a real ActionTime is recorded, a Sent document cannot move
            // to another status.
            if (LastSendProviderAction != null && oldStatus == DocumentStatus.Sent && status != DocumentStatus.Sent)
            {
                throw new ObjectIsLockedException(this, LastSendProviderAction);
            }


            if (status == DocumentStatus.Sent && this is CancellationNote)
            {
                CancellationNote cancellationNote = (CancellationNote)this;
                // payedAmount is the sum of transfers on the original invoice plus the note's
                // AccountAmount, and amount removes the payment-sourced part. For example, with
                // one payment transfer of -60 and a note amount of -100: payedAmount is -160,
                // amount is -100, and -amount is 100. With an invoice AccountAmount of 100,
                // sending proceeds.
                decimal payedAmount = cancellationNote.OriginalInvoice.AccountEntryTransfers.Sum(i => i.Amount) + cancellationNote.AccountAmount;
                var payments = cancellationNote.OriginalInvoice.AccountEntryTransfers.Where(i => i.FromEntry is Payment);
                decimal amount = payedAmount - payments.Sum(i => i.Amount);
                if (-amount <= cancellationNote.OriginalInvoice.AccountAmount)
                {
                    // payments is a deferred query, so each pass sees the invoice's current
                    // transfers. Payments are reopened one at a time until invoice amount plus
                    // transfers plus note amount is no longer negative; in the example that sum
                    // starts at -60.
                    while (cancellationNote.OriginalInvoice.AccountAmount +
                        cancellationNote.OriginalInvoice.AccountEntryTransfers.Sum(i => i.Amount) + cancellationNote.AccountAmount < 0)
                    {
                        Payment payment = (Payment)payments.First().FromEntry;
                        Session.GetService<AccountService>().ReOpenAccountEntry(payment);
                    }
                }
                else
                {
                    string a = Name;
                    string b = cancellationNote.OriginalInvoice.Name;
                    // The exception reports the invoice's outstanding amount plus the note amount.
                    decimal d = (cancellationNote.OriginalInvoice.OutstandingAmount + cancellationNote.AccountAmount);
                    throw new SumOfCancelledAmountException(a, b, d.ToString());
                }
            }

            // OnSetStatus runs before Status is stored, so it can still throw with nothing changed
            // and still sees the old IsLocked value.
            OnSetStatus(status, oldStatus, canReopenAccounts);
            SetProtectedProperty("Status", status);

            if (ae != null)
            {
                AccountEntryStatus accountStatus = ae.AccountStatus;
                // The branches are tried in order: any status above Draft first raises an account
                // status below Open to Open, and the Cancelled branch applies only when that one
                // does not.
                if (status > DocumentStatus.Draft && accountStatus < AccountEntryStatus.Open)
                    SetProtectedProperty("AccountStatus", AccountEntryStatus.Open);
                else if (status == DocumentStatus.Draft && accountStatus != AccountEntryStatus.Draft)
                    SetProtectedProperty("AccountStatus", AccountEntryStatus.Draft);
                else if (status == DocumentStatus.Cancelled && accountStatus != AccountEntryStatus.Cancelled)
                    SetProtectedProperty("AccountStatus", AccountEntryStatus.Cancelled);
            }

            // Runs after Status and AccountStatus are written.
            OnStatusChanged(status, oldStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnSetStatus(DocumentStatus newStatus, DocumentStatus oldStatus, bool canReopenAccounts)
        {
            // DateLocked is stamped only on the transition out of Draft, since IsLocked still
            // reflects the old status here.
            if (newStatus != DocumentStatus.Draft && !IsLocked) DateLocked = DateTime.Now;

            if (this is ITurnoverDocument)
            {
                bool wasCancelled = oldStatus == DocumentStatus.Cancelled;
                bool wasSent = oldStatus == DocumentStatus.Sent;


                // Reopening a Sent or Cancelled turnover document to Draft is refused when it was
                // locked on an earlier calendar day, unless canReopenAccounts is true. Locked
                // yesterday and reopened today without the flag, it throws.
                if ((wasCancelled || wasSent) &&
                    newStatus == DocumentStatus.Draft &&
                    DateLocked != null &&
                    DateLocked.Value.Date != DateTime.Now.Date &&
                    !canReopenAccounts)
                {
                    throw new ObjectIsLockedException(this, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnStatusChanged(DocumentStatus newStatus, DocumentStatus oldStatus)
        {
            if (newStatus == DocumentStatus.Draft)
                DateLocked = null;

            // Sending with registered deposits refreshes the names and closes this entry partially
            // against the Payment deposits.
            if (newStatus == DocumentStatus.Sent && RegisteredDeposits.Any())
            {
                CustomerName = Customer.Name;
                CustomerNameWithSalutationBase = Customer.NameWithSalutation;

                AccountService accService = Session.GetService<AccountService>();

                var list = new List<IAccountEntry>();
                list.Add((IAccountEntry)this);
                list.AddRange(RegisteredDeposits.OfType<Payment>());
                accService.ClosePartialEntries(list);
            }

            // Cancelling or returning to draft drops all deposit registrations.
            if (newStatus == DocumentStatus.Cancelled || newStatus == DocumentStatus.Draft)
                RegisteredDeposits.Clear();

        }

        /// <summary>
        /// Schedules document for active sending.
        /// </summary>
        /// <remarks>
        /// Document will not be added to template execution queue list <see cref="CompanyProfile.ScheduledDocuments"/>
        /// If all send providers are passive.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static void ScheduleDocumentForSending(Document document)
        {
            // Returns without scheduling when every send provider is manual, which includes a
            // profile with no providers at all.
            if (document.CompanyProfile.SendProviders.All(sp => sp.SendMode == SendMode.Manual)) return;

            // The containment check keeps each document in the list at most once.
            if (!document.CompanyProfile.ScheduledDocuments.Contains(document))
                document.CompanyProfile.ScheduledDocuments.Add(document);
        }

        /// <summary>
        /// Removes scheduling document for active sending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal static void UnscheduleDocumentForSendProvidersOnExit(Document document)
        {
            if (document.CompanyProfile.ScheduledDocuments.Contains(document))
                document.CompanyProfile.ScheduledDocuments.Remove(document);
        }
    }
}
