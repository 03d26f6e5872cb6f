/*
 * Keeps each company profile's send providers in line with the list reported by the online
 * service, and refreshes the views of the selected profile when its list was rebuilt. The
 * background check fetches every company profile online and compares its send-provider infos with
 * the local collection, first by count and then by key, document types, state, mode and options.
 * Matching lists are updated in place. A mismatch, or a failed in-place update, clears the
 * collection and recreates it through the CreationService. The controllers needed for the refresh
 * come from getters that re-invoke themselves on the view's thread when InvokeRequired is set.
 */
using System;
using Alrato.Data.Exceptions;
using Alrato.Ff.Core.Services;
using Alrato.Ff.Core.Entities;
using Alrato.Data.Entities;
using DataObjects.NET;
using Alrato.Ff.App.Logic.Documents;
using Alrato.Ff.App.Logic.Journal;
using System.Runtime.CompilerServices;

namespace Alrato.Ff.App.Logic
{
    public class SendProvidersLogic
    {
        /// <summary>
        /// Provides the selected company profile, the shell view hierarchy used for the refresh,
        /// and the bootstrapper for error handling.
        /// </summary>
        private readonly ShellController shell;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendProvidersLogic(ShellController shell)
        {
            this.shell = shell;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDoBackgroundOnlineChecks(Session session)
        {
            try
            {
                CompanyProfile localCompanyProfile = this.shell.Context.CompanyProfile;
                Boolean updateView = false;
                CompanyProfile onlineCompanyProfile;
                // Every online profile is synchronised even after updateView turns true, because
                // the sync call sits in the if condition rather than behind the OR.
                foreach(CompanyProfile entity in session.GetService<OnlineService>().GetCompanyProfiles())
                {
                    if(GetSendProvidersForCompanyProfile(session, onlineCompanyProfile = entity))
                    {
                        // Only a rebuilt profile whose Number equals the selected local profile's
                        // asks for a refresh, and once true, updateView stays true.
                        updateView = updateView || onlineCompanyProfile.Number == localCompanyProfile.Number;
                    }
                }
                // An in-place update alone never refreshes the views. The invoice view is always
                // refreshed; the credit note, reminder, turnover and account-entries views are
                // refreshed only where their availability flags are set. The two journal views
                // also need the journals controller to be available.
                if(updateView)
                {
                    //this is the company profile that's currently selected
                    InvoiceController ivc = GetInvoiceController(this.shell.View.DocumentsController.View);
                    ivc.View.UpdateSendProviders();
                    if(this.shell.View.DocumentsController.View.CreditNoteControllerIsAvailableForSendProviders)
                    {
                        CreditNoteController cnc = GetCreditNoteController(this.shell.View.DocumentsController.View);
                        cnc.View.UpdateSendProviders();
                    }
                    if(this.shell.View.DocumentsController.View.ReminderControllerIsAvailableForSendProviders)
                    {
                        ReminderController rc = GetReminderController(this.shell.View.DocumentsController.View);
                        rc.View.UpdateSendProviders();
                    }
                    if(this.shell.View.JournalsControllerIsAvailableForSendProviders)
                    {
                        JournalsController jc = GetJournalsController(this.shell.View);
                        if(jc.View.TurnoverControllerIsAvailableForSendProviders)
                        {
                            TurnoverJournalController trnj = GetTurnoverJournalController(jc.View);
                            trnj.View.UpdateSendProviders();
                        }
                        if(jc.View.AccountEntriesControllerIsAvailableForSendProviders)
                        {
                            AccountEntriesController aej = GetPaymentStatusJournalController(jc.View);
                            aej.View.UpdateSendProviders();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // A failure on one profile skips the remaining profiles and the view refresh; it
                // is logged, converted and passed to the bootstrapper rather than thrown.
                BootStrapper.LogError(ex, true);
                this.shell.BootStrapper.HandleException(this,
                    new ExceptionEventArgs(OnlineService.ConvertException(ex)));
            }
        }

        /// <summary>
        /// This method compares the SendProviders retrieved from the online service against the CompanyProfile's SendProviders.
        /// If they don't match, the local collection is rebuilt, and this method will return true.
        /// If they do match, the local SendProviders are updated and this method returns false.
        /// </summary>
        /// <param name="session">Session used to reach the services.</param>
        /// <param name="companyProfile">Company profile whose send providers are checked.</param>
        /// <returns>true if the local send providers were rebuilt; otherwise, false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Boolean GetSendProvidersForCompanyProfile(Session session, CompanyProfile companyProfile)
        {
            // The online list, fetched by account and number, is the reference the local
            // collection is made to match.
            Alrato.Common.CommonService.SendProviderInfo[] currentSendProviderInfos = session.GetService<OnlineService>().GetSendProviders(companyProfile.FsAccount, companyProfile.Number);
            Boolean needsUpdating = false;

            //did we simply get a different number of send providers?
            if(currentSendProviderInfos.Length != companyProfile.SendProviders.Count)
            {
                // Example: two local providers against three online ones skip the per-key
                // comparison and go straight to the rebuild.
                needsUpdating = true;
            }
            else
            {
                //the numbers match, so check whether any of the constituent SendProviders differ.
                foreach(Alrato.Common.CommonService.SendProviderInfo sendProviderInfo in currentSendProviderInfos)
                {
                    // A provider that IsEqual reports as different forces a rebuild, and so does a
                    // null from the key lookup. The loop stops at the first difference.
                    if(!IsEqual(sendProviderInfo, companyProfile.GetSendProvider(sendProviderInfo.Key)))
                    {
                        needsUpdating = true;
                        break;
                    }
                }
            }

            if(!needsUpdating) // then let's try to update the existing local copy
            {
                foreach(Alrato.Common.CommonService.SendProviderInfo sendProviderInfo in currentSendProviderInfos)
                {
                    try
                    {
                        // Reached only when every provider compared equal, so each key lookup here
                        // finds a provider that IsEqual already checked.
                        companyProfile.GetSendProvider(sendProviderInfo.Key).UpdateSendProvider(sendProviderInfo);
                    }
                    catch(Exception ex)
                    {
                        // the local send provider could not be updated, so the local collection is rebuilt instead.
                        BootStrapper.LogError(ex, true);
                        // A failed in-place update is logged and switches to the rebuild, which
                        // replaces any providers already updated in this loop.
                        needsUpdating = true;
                        break;
                    }
                }
                if(!needsUpdating) // do we still care?
                {
                    // False tells the caller the collection was kept, so this profile never
                    // triggers a view refresh.
                    return false;
                }
            }

            // The rebuild discards all local providers and creates one per online info, in the
            // online order.
            companyProfile.SendProviders.Clear();
            foreach(Alrato.Common.CommonService.SendProviderInfo sendProviderInfo in currentSendProviderInfos)
            {
                CreationService cs = session.GetService<CreationService>();
                SendProvider sendProvider = cs.SendProviderData(companyProfile, sendProviderInfo);                
                companyProfile.SendProviders.Add(sendProvider);
            }

            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Boolean IsEqual(Alrato.Common.CommonService.SendProviderInfo sendProviderInfo, SendProvider sendProvider)
        {
            // Null on either side means unequal. Key, document types (compared regardless of order
            // and case), document state and send mode must all match before options are compared.
            if(sendProviderInfo != null && sendProvider != null &&
                sendProvider.Key == sendProviderInfo.Key &&
                StringArraysMatch(sendProvider.DocumentTypes, sendProviderInfo.DocumentTypeNames) &&
                sendProvider.DocumentState == sendProviderInfo.DocumentState &&
                sendProvider.SendMode == sendProviderInfo.SendMode)
            {
                // Null options count as zero, so a null array and an empty array are equal, while
                // arrays of different lengths are unequal.
                Int32 infoOptionCount = sendProviderInfo.Options != null ? sendProviderInfo.Options.Length : 0;
                Int32 optionCount = sendProvider.Options != null ? sendProvider.Options.Length : 0;
                if(optionCount != infoOptionCount)
                {
                    return false;
                }
                if(optionCount == 0)
                {
                    return true;
                }
                // Options are compared position by position with !=, so their order matters here,
                // unlike for document types.
                for(Int32 i = 0;i < sendProviderInfo.Options.Length;i++)
                {
                    if(sendProvider.Options[i] != sendProviderInfo.Options[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean StringArraysMatch(String[] arr1, String[] arr2)
        {
            // Both null is a match and one null is not. Example: {"B","a"} and {"A","b"} sort to
            // {"a","B"} and {"A","b"}, which match ignoring case.
            if(arr1 == null && arr2 == null)
            {
                return true;
            }
            if(arr1 == null || arr2 == null)
            {
                return false;
            }
            if(arr1.Length != arr2.Length)
            {
                return false;
            }
            // Array.Sort reorders the very arrays it is given, here the provider's DocumentTypes
            // and the info's DocumentTypeNames, so the pairwise loop ignores their original order.
            Array.Sort(arr1, StringComparer.CurrentCultureIgnoreCase);
            Array.Sort(arr2, StringComparer.CurrentCultureIgnoreCase);
            for (int i = 0; i < arr1.Length; i++)
			{
			    if(!arr1[i].Equals(arr2[i], StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
			}
            return true;
        }

        /// <summary>
        /// These delegate types let each getter pass itself to Invoke, so on a worker thread the
        /// same method runs again on the view's thread and takes the direct branch.
        /// </summary>
        private delegate DocumentController GetSalesDocumentControllerCallback(IDocumentsView view);
        private delegate JournalController GetJournalControllerCallback(Journal.IJournalsView view);
        private delegate JournalsController GetJournalsControllerCallback(IShellView view);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private InvoiceController GetInvoiceController(IDocumentsView view)
		{
		    // Invoke returns object, hence the cast to the concrete controller; the other five
		    // getters repeat this pattern.
		    if (view.InvokeRequired)
            {
                GetSalesDocumentControllerCallback c = GetInvoiceController;
                return (InvoiceController)view.Invoke(c, view);
            }
            return view.InvoiceController;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private CreditNoteController GetCreditNoteController(IDocumentsView view)
        {
            if (view.InvokeRequired)
            {
                GetSalesDocumentControllerCallback c = GetCreditNoteController;
                return (CreditNoteController)view.Invoke(c, view);
            }
            return view.CreditNoteController;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private ReminderController GetReminderController(IDocumentsView view)
        {
            if (view.InvokeRequired)
            {
                GetSalesDocumentControllerCallback c = GetReminderController;
                return (ReminderController)view.Invoke(c, view);
            }
            return view.ReminderController;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private TurnoverJournalController GetTurnoverJournalController(Journal.IJournalsView view)
        {
            if (view.InvokeRequired)
            {
                GetJournalControllerCallback c = GetTurnoverJournalController;
                return (TurnoverJournalController)view.Invoke(c, view);
            }
            return view.TurnoverController;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private AccountEntriesController GetPaymentStatusJournalController(Journal.IJournalsView view)
        {
            if (view.InvokeRequired)
            {
                GetJournalControllerCallback c = GetPaymentStatusJournalController;
                return (AccountEntriesController)view.Invoke(c, view);
            }
            return view.AccountEntriesController;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		private JournalsController GetJournalsController(IShellView view)
        {
            if (view.InvokeRequired)
            {
                GetJournalsControllerCallback c = GetJournalsController;
                return (JournalsController)view.Invoke(c, view);
            }
            return view.JournalsController;
        }
    }
}
