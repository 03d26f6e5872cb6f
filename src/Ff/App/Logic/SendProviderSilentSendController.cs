using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataObjects.NET;
using ExceptionEventArgs = Alrato.Data.Exceptions.ExceptionEventArgs;
using CommonService = Alrato.Common.CommonService;
using Document = Alrato.Ff.Core.Entities.Document;
using Localization = Alrato.Ff.Localization;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Journal;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Reporting;
using Alrato.Ff.App.Logic.Documents.Helpers;
using Alrato.Ff.Core.Entities;
using Alrato.Ff.Core;
using Alrato.Data;
using Alrato.Data.Entities;

namespace Alrato.Ff.App.Logic
{
    /// <summary>
    /// Provides the mechanism so that scheduled documents are sent without the user having
    /// to know -- or decide -- which documents are sent out.
    /// </summary>
    public class SendProviderSilentSendController : SendProviderBaseController
    {
        /// <summary>
        /// Constructor to create a new instance.
        /// </summary>
        /// <param name="view">View to notify UI/GUI.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendProviderSilentSendController(ISendProviderSilentProgressView view)
            : base (view)
        {
        }
        
        /// <summary>
        /// Sends out the company's scheduled documents without prompting the user.
        /// </summary>
        /// <param name="companyProfile">Company's settings.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendSilentScheduledDocuments(CompanyProfile companyProfile)
        {
            // A null provider means every send provider of the company is used, and the result is
            // discarded because there is no user to act on it.
            SendDocuments(companyProfile, CommonService.SendMode.Silent, null);
        }

        /// <summary>
        /// Draws on all scheduled documents rather than a user selection, and nested duplicate
        /// reminders are removed before sending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Reminder> GetNonDuplicateReminders(CompanyProfile companyProfile)
        {
            DataObjectCollection<Document> scheduledDocuments = companyProfile.ScheduledDocuments;
            IEnumerable<Reminder> possibleByNumber =
                SendProviderHelper.RetrieveReminders(((IEnumerable<Document>)scheduledDocuments).Select((Document d) => (Voucher)d), true);
            return SendProviderHelper.RemoveDuplicateNestedReminders(possibleByNumber, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Document> GetDocumentsToProcess(CompanyProfile companyProfile)
        {
            DataObjectCollection<Document> scheduledDocuments = companyProfile.ScheduledDocuments;
            // Only invoices, credit notes, cancellation notes and reminders with an Open or Closed
            // account status pass; the cast to IAccountEntry relies on the type filter running first.
            return ((IEnumerable<Document>)scheduledDocuments).Where((Document d) => d is Invoice || d is CreditNote || d is CancellationNote || d is Reminder)
                .Cast<IAccountEntry>()
                .Where(v => v.AccountStatus == AccountEntryStatus.Open || v.AccountStatus == AccountEntryStatus.Closed)
                .Cast<Document>()
                .ToList();
        }

        public new ISendProviderSilentProgressView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ISendProviderSilentProgressView)base.View; }
        }
    }
}
