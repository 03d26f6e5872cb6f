using System;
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
    /// Provides the mechanism so that the user can see what's going on, and has the option to
    /// include or exclude documents before they're actually sent.
    /// </summary>
	public class SendProviderPromptBeforeSendingController : SendProviderBaseController
	{
	    /// <summary>
        /// Constructor to create a new instance.
        /// </summary>
        /// <param name="view">View to notify UI/GUI.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public SendProviderPromptBeforeSendingController(ISendProviderPromptBeforeSendingProgressView view)
			: base (view)
		{
		}

        /// <summary>
        /// Sends out the documents the user selected. When sending succeeded, the documents the
        /// user chose to ignore are excluded from automatic sending for the affected send providers.
        /// </summary>
        /// <param name="companyProfile">Company's settings.</param>
        /// <returns>true if documents sent without any problem; otherwise, false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
	    public Boolean PromptUserToSendChosenScheduledDocuments(CompanyProfile companyProfile)
	    {
	        // Exclusions are recorded only after a successful send; on failure the ignored
	        // documents stay eligible for automatic sending.
	        Boolean result = SendDocuments(companyProfile, CommonService.SendMode.Prompt, View.SendProvider);
	        if (result)
	        {
	            foreach (SendProvider sendProvider in companyProfile.SendProviders)
	            {
	                // A null provider on the view means the prompt covered every provider, so the
	                // ignored documents are excluded for all of them.
	                if (View.SendProvider == null || View.SendProvider == sendProvider)
	                {
	                    foreach (Document d in View.IgnoredDocuments)
	                    {
	                        SendProviderHelper.IgnoreSendProviderForAutoSend(Create, d, sendProvider);
	                    }
                    }
	            }
	        }
	        return result;
	    }

        /// <summary>
        /// Only reminders the user selected are considered, and nested duplicates are removed so
        /// that no reminder is sent twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Reminder> GetNonDuplicateReminders(CompanyProfile companyProfile)
		{
            IEnumerable<Reminder> possibleByNumber =
                SendProviderHelper.RetrieveReminders(View.SelectedReminders.Select((Reminder d) => (Voucher)d), true);
            return SendProviderHelper.RemoveDuplicateNestedReminders(possibleByNumber, true);
		}

        /// <summary>
        /// Returns only what the user selected; unlike the silent path, no type or account-status
        /// filtering is applied here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Document> GetDocumentsToProcess(CompanyProfile companyProfile)
		{
		    return View.SelectedDocuments.ToList();
		}

        public new ISendProviderPromptBeforeSendingProgressView View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ISendProviderPromptBeforeSendingProgressView)base.View; }
        }
	}
}
